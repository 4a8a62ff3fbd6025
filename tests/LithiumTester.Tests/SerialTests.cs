/*
 * Drives the main form through a harness joined to a device port and checks opening and closing
 * the serial port, the frames sent for presets and tab changes, and how replies in hex and text
 * form set the device id. Each test connects the port to the form before using it. Replies arrive
 * through the form's message loop, so the tests pump events until a condition holds or time runs
 * out.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using DiagTool;
using Xunit;

[Collection("Form")]
public class SerialTests
{
    /// <summary>
    /// Runs the message loop in 20 ms steps until done returns true or 3 seconds pass; a timeout
    /// returns silently, so the assertion that follows reports the failure.
    /// </summary>
    static void PumpUntil(Func<bool> done)
    {
        for (var clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < 3000; )
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    [Fact]
    public void PortOpensClosesAndReportsOneThatCannotOpen()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            Assert.True(h.Get<System.IO.Ports.SerialPort>("serialPort1").IsOpen);
            Assert.EndsWith(" - " + port.Name, h.Form.Text);

            // The click handler is raised directly, so the port closes and the title ends in
            // "Idle".
            h.Raise("cmdDisconnect_Click", h.Get<Button>("cmdDisconnect"));
            Assert.False(h.Get<System.IO.Ports.SerialPort>("serialPort1").IsOpen);
            Assert.EndsWith(" - Idle", h.Form.Text);

            ComboBox ports = h.Get<ComboBox>("comboBox1");
            // Choosing a port name that cannot be opened must put an error in the title instead of
            // throwing.
            ports.Items.Add("/dev/ttyUSB99");
            ports.SelectedItem = "/dev/ttyUSB99";
            Assert.EndsWith(" - Unable to open /dev/ttyUSB99", h.Form.Text);
        }
    }

    [Fact]
    public void PresetFrameArrivesWithItsCrc()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            // Picking preset 6 makes the form send a 22-byte frame, compared below byte by byte.
            h.Get<ComboBox>("cbBatteryPresets").SelectedIndex = 6;
            byte[] frame = port.BmsFrame(22);
            Assert.Equal(new byte[] { 0xAA, 0x31, 0x01, 0x10, 0xa3, 0xE4, 0x00, 0x00, 0x48, 0x51, 0x32, 0x30, 0x32, 0x33, 0x54, 0x45, 0x53, 0x54, 0x52, 0x00, 0x33, 0x00 }, frame);
        }
    }

    [Fact]
    public void BatteryTesterTabEndsTestModeButNothingChangesWhileRecording()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            TabControl tabs = h.Get<TabControl>("tabControl1");
            tabs.SelectedTab = h.Get<TabPage>("tabBMS");
            byte[] end = { 170, 16, 1, 16, (byte)'E', (byte)'N', (byte)'D', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0xF9, 204 };
            Assert.Equal(end, port.BmsFrame(22));
            // Opening the battery tester tab also sets its timer to 1000 ms.
            Assert.Equal(1000, h.Get<Timer>("timerBMS").Interval);

            // While recording, leaving the tab must not activate the sniffer or send anything, so
            // no bytes wait on the port.
            Module1.recording = true;
            tabs.SelectedTab = h.Get<TabPage>("tabSniffer");
            Assert.False(Module1.snifferTabActive);
            Assert.Equal(0, port.Pending);
        }
    }

    [Fact]
    public void HexPingReplySetsTheDeviceIdAndABadChecksumIsRefused()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            h.Call("SendHex", '\u0004', null);
            // The form writes four zero bytes and then the hex frame with a newline, nine bytes in
            // all.
            Assert.Equal(Encoding.ASCII.GetBytes("\0\0\0\0:451\n"), port.Read(9));
            // readerHex returns true for a ping reply that has no data byte.
            Assert.True((bool)h.Call("readerHex", ":154"));   // a ping reply with no data byte

            // This frame differs from the accepted one only in its last character, so the checksum
            // fails and the id keeps 65535.
            port.Send(":189A329");
            // With a condition that never holds, the loop runs the full 3 seconds to give the
            // refused frame time to be handled.
            PumpUntil(() => false);
            Assert.Equal((ushort)65535, h.Get<ushort>("deviceId"));

            port.Send(":189A328");
            PumpUntil(() => h.Get<ushort>("deviceId") != 65535);
            // The payload 89A3 gives the id 0xA389, low byte first.
            Assert.Equal((ushort)0xA389, h.Get<ushort>("deviceId"));
        }
    }

    [Fact]
    public void TextLinesSetTheDeviceIdFromPidAndFromBmvName()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            port.Send("PID\t0xA389");
            PumpUntil(() => h.Get<ushort>("deviceId") == 0xA389);
            Assert.Equal((ushort)0xA389, h.Get<ushort>("deviceId"));

            port.Send("BMV\t700");
            // A BMV line with model 700 must set the id to 515.
            PumpUntil(() => h.Get<ushort>("deviceId") == 515);
            Assert.Equal((ushort)515, h.Get<ushort>("deviceId"));
        }
    }
}
