using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The serial device stand-in for one test: a socat pseudo-terminal pair whose program end is
/// /dev/ttyUSB&lt;n&gt;. The test reads the program's bytes and writes lines at the other end.
/// </summary>
public sealed class DevicePort : IDisposable
{
    public readonly string Name;
    readonly Process socat;
    readonly SerialPort device;

    public DevicePort(int n = 7)
    {
        Name = "/dev/ttyUSB" + n;
        string end = Path.Combine(Path.GetTempPath(), "device" + n);
        socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Name + " pty,raw,echo=0,link=" + end) { UseShellExecute = false });
        for (int i = 0; i < 50 && !(File.Exists(Name) && File.Exists(end)); i++)
            Thread.Sleep(100);
        device = new SerialPort(end) { ReadTimeout = 3000 };
        device.Open();
    }

    /// <summary>Picks the port on the Connection tab, as a user does.</summary>
    public void Connect(FormHarness h)
    {
        h.Raise("diag_form_Activated", h.Form);
        h.Get<ComboBox>("comboBox1").SelectedItem = Name;
    }

    /// <summary>The next count bytes the program sent.</summary>
    public byte[] Read(int count)
    {
        byte[] data = new byte[count];
        for (int got = 0; got < count; )
            got += device.Read(data, got, count - got);
        return data;
    }

    /// <summary>The next frame of sendHexBmsCmd: ten wakeup bytes, then the frame.</summary>
    public byte[] BmsFrame(int length)
    {
        byte[] data = Read(10 + length);
        return data.Skip(10).ToArray();
    }

    public int Pending { get { Thread.Sleep(300); return device.BytesToRead; } }

    public void Send(string line) => device.Write(line + "\r\n");

    public void Dispose()
    {
        device.Close();
        Process.Start("kill", socat.Id.ToString()).WaitForExit();
        socat.WaitForExit();
    }
}
