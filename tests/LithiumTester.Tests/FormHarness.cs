using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DiagTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Form")]
public class FormCollection { }

/// <summary>
/// Shows the main window as the program does, in a fresh working directory, and reaches its
/// private controls and handlers.
/// </summary>
public sealed class FormHarness : IDisposable
{
    public readonly diag_form Form;
    public readonly string Dir;
    readonly string oldDir = Directory.GetCurrentDirectory();
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public FormHarness()
    {
        Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Dir);
        Directory.SetCurrentDirectory(Dir);
        Module1.recording = false;
        Module1.recordingDataSniffer = false;
        Module1.editAllCells = false;
        Form = new diag_form();
        Form.Show();
        Application.DoEvents();
    }

    public T Get<T>(string field) => (T)typeof(diag_form).GetField(field, Members).GetValue(Form);

    public object Call(string method, params object[] args)
    {
        try { return typeof(diag_form).GetMethod(method, Members).Invoke(Form, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>Calls a designer handler as its event would.</summary>
    public void Raise(string handler, object sender, EventArgs e = null) => Call(handler, sender, e ?? EventArgs.Empty);

    /// <summary>Types text into a box and presses Enter through its KeyPress handler.</summary>
    public void Enter(string box, string text, string handler)
    {
        TextBox tb = Get<TextBox>(box);
        tb.Text = text;
        Call(handler, tb, new KeyPressEventArgs('\r'));
    }

    public void Dispose()
    {
        Module1.recording = false;
        Module1.recordingDataSniffer = false;
        Form.Close();
        Call("releaseResources");
        Form.Dispose();
        Directory.SetCurrentDirectory(oldDir);
    }
}
