/*
 * Drives the hidden tool handlers of diag_form through a simulated serial device, DevicePort, and
 * checks the exact bytes each action sends. OnPort creates the port, shows the form in a fresh
 * directory and connects them before running a test body. Fire calls Control's protected OnClick
 * or OnDragDrop so the hidden controls raise their events. Frame and TesterFrame rebuild the
 * expected command frames around a fixed serial. The metrics test writes a file with Instance and
 * checks each page with Shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DiagTool;
using Xunit;

/// <summary>The tools that hideBatteryRiskyTools hides (calibration, current gain, firmware update, actions,
/// metrics): their controls stay off screen, so each is driven through its own event (Control.OnClick,
/// OnDragDrop) on the form the program builds.</summary>
[Collection("Form")]
public class HiddenToolsTests
{
    /// <summary>
    /// Placed in every Frame and TesterFrame, so frames from the form must carry exactly these
    /// eleven ASCII bytes.
    /// </summary>
    static readonly byte[] Serial = Encoding.ASCII.GetBytes("HQ2023TESTR");

    /// <summary>
    /// Reflection is needed because OnClick and OnDragDrop are protected members of Control;
    /// calling them raises Click or DragDrop whether or not the control is on screen.
    /// </summary>
    static void Fire(FormHarness h, string control, string on, EventArgs e) =>
        typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.Get<Control>(control), new object[] { e });

    static void Click(FormHarness h, string control) => Fire(h, control, "OnClick", EventArgs.Empty);

    /// <summary>
    /// Nested using blocks dispose the form before the port, so the form's cleanup runs while the
    /// port still exists.
    /// </summary>
    static void OnPort(Action<FormHarness, DevicePort> test)
    {
        using (var port = new DevicePort(13))
        using (var h = new FormHarness())
        {
            port.Connect(h);
            test(h, port);
        }
    }

    /// <summary>
    /// Layout: 0xAA start, command, 0x01, then length 0x14 (20) for b4, a zero, b6 to b8, three
    /// zeros, the serial and a zero. The checksum byte and 0xCC end follow, 26 bytes in all. The
    /// checksum is passed in as a constant, not computed.
    /// </summary>
    static byte[] Frame(byte cmd, byte b4, byte b6, byte b7, byte b8, byte crc) =>
        new byte[] { 0xAA, cmd, 0x01, 0x14, b4, 0, b6, b7, b8, 0, 0, 0 }.Concat(Serial).Concat(new byte[] { 0, crc, 0xCC }).ToArray();

    /// <summary>
    /// The length 0x10 (16) covers the four-letter word, the serial and a zero, making 22 bytes
    /// with checksum and end.
    /// </summary>
    static byte[] TesterFrame(byte cmd, string word, byte crc) =>
        new byte[] { 0xAA, cmd, 0x01, 0x10 }.Concat(Encoding.ASCII.GetBytes(word)).Concat(Serial).Concat(new byte[] { 0, crc, 0xCC }).ToArray();

    [Fact]
    public void CalibrationFramesCarryTheSelectedUnit()
    {
        OnPort((h, port) =>
        {
            DataGridView grid = h.Get<DataGridView>("calibrationGridView");
            // Selecting row 2 makes unit 3 the target, so b4 is 3 in every frame below.
            grid.CurrentCell = grid.Rows[2].Cells[1];
            Assert.Equal(2, Module1.selectedCalibrationRow);
            h.Get<TextBox>("txtVoltageMeas").Text = "12.345";
            Click(h, "cmdCalVoltage");
            // Bytes 0x39, 0x30 are 12345 low byte first; b8 is 1 for voltage, 2 for high current
            // and 3 for offset.
            Assert.Equal(Frame(17, 3, 0x39, 0x30, 1, 0xF1), port.BmsFrame(26));   // 12345 mV
            h.Get<TextBox>("txtVoltageMeas").Text = "12,345";   // a decimal comma reads the same
            Click(h, "cmdCalVoltage");
            Assert.Equal(Frame(17, 3, 0x39, 0x30, 1, 0xF1), port.BmsFrame(26));
            TextBox current = h.Get<TextBox>("txtCurrentHighMeas");
            current.Text = "12.34";   // cut to tenths of an ampere
            Click(h, "cmdCalHighCurrent");
            // 12.34 A is cut to 123 tenths, 0x7B.
            Assert.Equal(Frame(17, 3, 0x7B, 0, 2, 0xB6), port.BmsFrame(26));
            current.Text = "7";   // no separator: whole amperes, in tenths
            Click(h, "cmdCalHighCurrent");
            // 7 A is 70 tenths, 0x46.
            Assert.Equal(Frame(17, 3, 0x46, 0, 2, 0x56), port.BmsFrame(26));
            Click(h, "cmdCalOffset");
            Assert.Equal(Frame(17, 3, 0, 0, 3, 0xA9), port.BmsFrame(26));
            Click(h, "cmdSaveCal");
            // Saving uses command 18 with no value.
            Assert.Equal(Frame(18, 3, 0, 0, 0, 0xD1), port.BmsFrame(26));
            Click(h, "button1");
            Assert.Equal(TesterFrame(16, "VTST", 0x5C), port.BmsFrame(22));
            Click(h, "button8");
            Assert.Equal(TesterFrame(16, "ENDT", 0xF9), port.BmsFrame(22));
            // The flag is cleared first so the assert proves button6 set it.
            Module1.calibrationDataRequested = false;
            Click(h, "button6");
            Assert.True(Module1.calibrationDataRequested);
            grid.ClearSelection();
            h.Raise("cmdBmsListChanged", grid);   // Mono's ClearSelection does not raise SelectionChanged
            Assert.Equal(-1, Module1.selectedCalibrationRow);
        });
    }

    [Fact]
    public void CalibrationRefusesBadInputAndNoUnit()
    {
        OnPort((h, port) =>
        {
            DataGridView grid = h.Get<DataGridView>("calibrationGridView");
            TextBox voltage = h.Get<TextBox>("txtVoltageMeas"), current = h.Get<TextBox>("txtCurrentHighMeas");
            grid.ClearSelection();
            h.Raise("cmdBmsListChanged", grid);   // Mono's ClearSelection does not raise SelectionChanged
            Assert.Equal(-1, Module1.selectedCalibrationRow);
            voltage.Text = "12.345";
            Click(h, "cmdCalVoltage");
            // With no unit selected the voltage box is reset to its prompt text and nothing is
            // sent.
            Assert.Equal("measured voltage", voltage.Text);
            Click(h, "cmdCalOffset");
            Click(h, "cmdSaveCal");
            // A unit is selected from here on, so the refusals below come from the text itself: a
            // letter, two separators, and a separator with no digits after it.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            voltage.Text = "12a";
            Click(h, "cmdCalVoltage");
            voltage.Text = "1.2.3";
            Click(h, "cmdCalVoltage");
            current.Text = "12.";
            Click(h, "cmdCalHighCurrent");
            Assert.Equal(0, port.Pending);   // none of them sent a frame
        });
    }

    /// <summary>
    /// Each button sends command 0x30 with the same four leading payload bytes, its own sub-command
    /// (3 to 6) and step byte; the unit becomes the selected row + 1. When the row's Serial cell is
    /// null, the frame carries HQ2425TY7KD instead.
    /// </summary>
    [Theory]
    [InlineData("ZeroCurrentCalibration", 1, "HQ2111ABCDE", 3, 0, 0x65)]
    [InlineData("DefaultCurrentGain", 1, "HQ2111ABCDE", 4, 0, 0x4F)]
    [InlineData("IncCurrentGain", 0, null, 5, 2, 0x5F)]   // no serial in the row: the frame keeps its own
    [InlineData("DecCurrentGain", 1, "HQ2111ABCDE", 6, 2, 0x3E)]
    public void CurrentGainFrameCarriesTheUnitsSerial(string button, int row, string serial, byte command, byte step, byte crc)
    {
        OnPort((h, port) =>
        {
            DataGridView grid = h.Get<DataGridView>("batteryTesterGridView");
            // The frame carries the row's Serial cell, so it is set before the row is selected and
            // clicked.
            grid.Rows[row].Cells["Serial"].Value = serial;
            grid.CurrentCell = grid.Rows[row].Cells[1];
            Click(h, button);
            Assert.Equal(row + 1, Module1.batteryTesterUnit);
            byte[] expected = new byte[] { 0xAA, 0x30, 0x01, 0x14, 0x55, 0x43, 0x41, 0x4C, command, 0, step, 0 }
                .Concat(Encoding.ASCII.GetBytes(serial ?? "HQ2425TY7KD")).Concat(new byte[] { 0, crc, 0xCC }).ToArray();
            Assert.Equal(expected, port.BmsFrame(26));
        });
    }

    [Fact]
    public void FirmwareImageIsSentBlockByBlockWithProgress()
    {
        OnPort((h, port) =>
        {
            // 200 distinct bytes split into a 128-byte block and a 72-byte block, so a shifted or
            // swapped block fails the byte checks.
            byte[] image = Enumerable.Range(0, 200).Select(i => (byte)(i * 7 + 3)).ToArray();
            Directory.CreateDirectory("Firmware");
            File.WriteAllBytes("Firmware/v01.01.bin", image);
            // Selecting index 1 loads the image just written; imageBlocks is 200 / 128 rounded up,
            // 2.
            h.Get<ComboBox>("cbFwVersion").SelectedIndex = 1;
            Assert.Equal((200, 2), (Module1.imageLength, Module1.imageBlocks));
            Timer fwtimer = h.Get<Timer>("fwtimer");
            // These flags are statics on Module1, shared across forms, so they are reset before
            // the sequence.
            Module1.updateStarted = Module1.transferDone = Module1.transferPaused = false;
            Click(h, "buttonSendFw");
            Assert.False(fwtimer.Enabled);   // no transfer before the update is started
            Click(h, "buttonEnterBoot");
            Assert.Equal(TesterFrame(32, "BOOT", 0xEF), port.BmsFrame(22));
            Assert.True(Module1.bootloaderMode);
            Click(h, "buttonStartUpdate");
            // Starting the update sends command 0x21 with length 0x0A and the ten letters
            // STTUPDATER, 16 bytes in all.
            Assert.Equal(new byte[] { 0xAA, 0x21, 0x01, 0x0A }.Concat(Encoding.ASCII.GetBytes("STTUPDATER")).Concat(new byte[] { 0x56, 0xCC }), port.Read(16));
            Assert.True(Module1.updateStarted);
            Click(h, "buttonSendFw");
            Assert.True(fwtimer.Enabled);
            // The timer is stopped so that blocks go out only on the explicit ticks below, one
            // block per tick.
            fwtimer.Stop();
            ListBox log = h.Get<ListBox>("listBox1");
            log.Items.Clear();
            h.Raise("timerFw_Tick", fwtimer);
            // A block frame has command 0x23 and length 0x82 (130), covering a two-byte block
            // index 0 and 128 data bytes, 136 bytes in all. After the first of two blocks the log
            // shows 50%.
            Assert.Equal(new byte[] { 0xAA, 0x23, 0x01, 0x82, 0, 0 }.Concat(image.Take(128)).Concat(new byte[] { 0xB8, 0xCC }), port.Read(136));
            Assert.Equal(new object[] { "Start Update...50%" }, log.Items.Cast<object>());
            h.Raise("timerFw_Tick", fwtimer);
            // The last block is shorter: length 0x4A (74) for index 1 and the 72 remaining bytes.
            Assert.Equal(new byte[] { 0xAA, 0x23, 0x01, 0x4A, 1, 0 }.Concat(image.Skip(128)).Concat(new byte[] { 0x83, 0xCC }), port.Read(80));
            // A third tick sends nothing but marks the transfer done and logs 100%.
            h.Raise("timerFw_Tick", fwtimer);
            Assert.True(Module1.transferDone);
            Assert.Equal(new object[] { "Start Update...100%" }, log.Items.Cast<object>());
            Assert.Equal(0, port.Pending);
            Click(h, "buttonEndUpdate");
            // Ending sends command 0x22 with UPDATEREND and clears updateStarted.
            Assert.Equal(new byte[] { 0xAA, 0x22, 0x01, 0x0A }.Concat(Encoding.ASCII.GetBytes("UPDATEREND")).Concat(new byte[] { 0x19, 0xCC }), port.Read(16));
            Assert.False(Module1.updateStarted);
        });
    }

    /// <summary>
    /// Each action writes four zero bytes, then an ASCII line starting with ':' and ending in a
    /// newline; the inline notes give the register and value each line sets.
    /// </summary>
    [Theory]
    [InlineData("cmdResetMicro", ":64F")]
    [InlineData("cmdBootloader", ":051FA51FA51FA51FA51FADE")]
    [InlineData("button2", ":8000200014A")]          // switch on: register 512 = 1
    [InlineData("button3", ":80002000447")]          // switch off: register 512 = 4
    [InlineData("button4", ":80202000200000047")]    // remote: 32-bit register 514 = 2
    [InlineData("button5", ":890000001BC")]          // enable BLE: register 144 = 1
    public void ActionsSendTheirHexLines(string button, string line)
    {
        OnPort((h, port) =>
        {
            Click(h, button);
            // Reading exactly the four bytes, the line and the newline, then finding nothing
            // pending, shows no other bytes were sent.
            Assert.Equal(new byte[4].Concat(Encoding.ASCII.GetBytes(line + "\n")), port.Read(4 + line.Length + 1));
            Assert.Equal(0, port.Pending);
        });
    }

    [Fact]
    public void UnansweredWriteTimesOut()
    {
        OnPort((h, port) =>
        {
            Timer timer2 = h.Get<Timer>("timer2");
            Click(h, "button2");
            Assert.True(timer2.Enabled);
            // button2 waits on timer2 for a reply that never comes; the loop pumps messages for up
            // to about a second (50 × 20 ms) so the timer can fire and stop itself.
            for (int i = 0; i < 50 && timer2.Enabled; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.False(timer2.Enabled);
            // After the timeout vregSequence holds 255.
            Assert.Equal(255, h.Get<int>("vregSequence"));
        });
    }

    /// <summary>One instance of a metrics file: 13 "name: value" lines, then 20 matrix lines of five
    /// rows each (blank lines between), 40 lines in all. Matrix row r, band j holds n * 90061 + 4r + j.</summary>
    static string[] Instance(int n) =>
        Enumerable.Range(0, 13).Select(i => "Field " + i + ": " + (n * 100 + i)).Concat(new[] { "" })
            .Concat(Enumerable.Range(0, 5).SelectMany(k => Enumerable.Range(0, 4)
                .Select(j => string.Join("  ", Enumerable.Range(0, 5).Select(y => n * 90061 + 4 * (k + 5 * y) + j))).Concat(new[] { "" })))
            .Concat(new[] { "" }).ToArray();

    /// <summary>
    /// Checks the page for instance n: the label, field 0 (n * 100) in tbLifeSpan and field 12 in
    /// tbSecsInSub01C. Flattening MatrixData row by row must give n * 90061 + 0..99 in order, so
    /// the reader rebuilds rows that the file spreads five to a line.
    /// </summary>
    static void Shows(FormHarness h, int n)
    {
        Assert.Equal("Instance: " + n, h.Get<Label>("label143").Text);
        Assert.Equal(Convert.ToString(n * 100), h.Get<TextBox>("tbLifeSpan").Text);
        Assert.Equal(Convert.ToString(n * 100 + 12), h.Get<TextBox>("tbSecsInSub01C").Text);
        Assert.Equal(Enumerable.Range(0, 100).Select(i => n * 90061 + i), Globals.MatrixData.SelectMany(row => row));
    }

    [Fact]
    public void MetricsAreFetchedAndAFileIsSteppedInBothFormats()
    {
        OnPort((h, port) =>
        {
            DataGridView grid = h.Get<DataGridView>("batteryTesterGridView");
            // Column 1 holds unit addresses 1 and 2; button14 counts two instances and starts
            // fetching the first with a 19-byte frame.
            grid.Rows[0].Cells[1].Value = "1";
            grid.Rows[1].Cells[1].Value = "2";
            Click(h, "button14");
            Assert.Equal(2, Globals.nrOfInstances);
            Assert.Equal(new byte[] { 0xAA, 0x50, 0x01, 0x0D, 0x01, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 4, 0, 0xF1, 0xCC }, port.BmsFrame(19));
            Assert.Equal("Fetching instance 1", h.Get<ListBox>("listBox4").Items.Cast<object>().Last());
            string file = Path.Combine(h.Dir, "metrics.txt");
            File.WriteAllLines(file, new[] { "Instances: 2", "" }.Concat(Instance(1)).Concat(Instance(2)));
            // The dropped list starts with another file name, and the metrics file is still
            // loaded: instance 1 shows at once.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "notes.csv", file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Fire(h, "listBox2", "OnDragDrop", drop);
            Assert.Equal("100", h.Get<TextBox>("tbLifeSpan").Text);
            // From instance 1 the first click moves to 2 and the second finds no third, so the
            // page stays on 2.
            Click(h, "button12");
            Click(h, "button12");
            Shows(h, 2);
            Click(h, "button12");   // no third instance
            Shows(h, 2);
            Module1.metricsFormattingToggle = 0;
            // For instance 2, MatrixData[0][0] is 180122 seconds; since 90061 s is 1 day 1 hour 1
            // minute 1 second, toggle 0 prints 2d2h2m2s.
            Assert.Equal("2d2h2m2s", h.Call("metricsSecondsFormatting", Globals.MatrixData[0][0]));
            Click(h, "btnToggleFormattingMetrics");
            Assert.Equal(1, Module1.metricsFormattingToggle);
            // button13 steps back from 2 to 1 and, at instance 1, stays there.
            Click(h, "button13");
            Shows(h, 1);
            Click(h, "button13");   // no instance 0
            Shows(h, 1);
            Click(h, "btnToggleFormattingMetrics");
            Assert.Equal(0, Module1.metricsFormattingToggle);
        });
    }
}
