/*
 * Starts the whole program through its entry point and, once its window appears, checks its title,
 * its tab names, an image and the recording metadata files that startup writes. The test changes
 * the working folder to a new temporary one so those files land there, and restores it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DiagTool;
using Xunit;

[Collection("Form")]
public class StartTests
{
    [Fact]
    public void MainShowsTheWindowWithItsFourTabsAndRecordings()
    {
        string oldDir = Directory.GetCurrentDirectory();
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        // The Recordings files read below are relative paths, so they resolve inside this
        // temporary folder.
        Directory.SetCurrentDirectory(dir);
        string title = null;
        string[] tabs = null;
        bool pictures = false;
        EventHandler idle = null;
        // Runs on each idle event until the main window shows, then detaches itself so it acts
        // only once, records what the test checks and closes the window.
        idle = (s, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is diag_form && f.Text == "Lithium NG Tester");
            if (form == null)
                return;
            Application.Idle -= idle;
            title = form.Text;
            TabControl tabControl = (TabControl)form.Controls.Find("tabControl1", true)[0];
            tabs = tabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
            pictures = ((PictureBox)form.Controls.Find("pictureBox5", true)[0]).Image != null;
            // Closing the window ends the program's message loop, so the Invoke below returns.
            form.Close();
        };
        Application.Idle += idle;
        try
        {
            // The entry point is called with the argument "no-key" and must return 0.
            int rc = (int)typeof(diag_form).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { "no-key" } });
            Assert.Equal(0, rc);
            Assert.Equal("Lithium NG Tester", title);
            Assert.Equal(new[] { "Connection", "Battery simulator", "Battery tester", "Data sniffer" }, tabs);
            Assert.True(pictures);
            // Each recording metadata file must hold "0" after a fresh start.
            Assert.Equal("0", File.ReadAllText("Recordings/recordingBatteryTesterIDMetadata.txt"));
            Assert.Equal("0", File.ReadAllText("Recordings/recordingDataSnifferIDMetadata.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(oldDir);
        }
    }
}
