/*
 * Tests how diag_form records the battery-tester and data-sniffer grids to text files under
 * Recordings. The record button toggles recording, takes the next ID from a per-grid ID file and
 * names the output file after it. Each timer tick appends one line of the selected rows' ticked
 * fields. Open stops both recording timers so ticks happen only through explicit Raise calls.
 * Presets, interval rounding and select-all are checked on both grids through the shared Field and
 * Fill helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DiagTool;
using Xunit;

[Collection("Form")]
public class RecordingTests
{
    /// <summary>
    /// The order matches the digits of the preset strings in PresetsTickTheFieldBoxes, one digit
    /// per field.
    /// </summary>
    static readonly string[] Fields = { "RecordID", "Voltage", "Current", "Temp", "Bal", "Status", "Serial", "Firmware", "ProdID", "BootLoader" };

    static FormHarness Open()
    {
        var h = new FormHarness();
        h.Get<Timer>("RecordingTimer").Stop();
        h.Get<Timer>("RecordingTimerDataSniffer").Stop();
        return h;
    }

    /// <summary>
    /// The BootLoader box is spelled Bootloader in its control name; twin is empty for
    /// battery-tester boxes and "DataSniffer" for sniffer ones.
    /// </summary>
    static CheckBox Field(FormHarness h, string field, string twin) =>
        h.Get<CheckBox>("cbBatteryTester" + (field == "BootLoader" ? "Bootloader" : field) + twin);

    /// <summary>Fills row r with "r.c" in columns 1..11 and puts select in column 0.</summary>
    static void Fill(DataGridView grid, int r, object select)
    {
        grid.Rows[r].Cells[0].Value = select;
        for (int c = 1; c <= 11; c++)
            grid.Rows[r].Cells[c].Value = r + "." + c;
    }

    [Fact]
    public void RecordStartsANewIdFileTickWritesSelectedRowsChosenFieldsStopEnds()
    {
        using (var h = Open())
        {
            Button record = h.Get<Button>("btnRecord");
            h.Raise("btnRecord_Click", record);
            // In a fresh directory the first recording writes ID 1 to the ID file.
            Assert.Equal("1", File.ReadAllText("Recordings/recordingBatteryTesterIDMetadata.txt"));
            Assert.Equal("Stop", record.Text);
            Assert.Equal("Recording", h.Get<Label>("RecordingActiveLabel").Text);
            Assert.Equal("Recording ID: 1", h.Get<Label>("RecordingLabel").Text);
            Assert.Equal("Saved to: Recordings/BatteryTester_1.txt", h.Get<Label>("SavedToLabel").Text);

            // Cell ID, Voltage, Serial and BootLoader ticked; Current, Temp, Firmware, ProdID not.
            foreach (string f in new[] { "RecordID", "Voltage", "Serial", "BootLoader" })
                Field(h, f, "").Checked = true;
            var grid = h.Get<DataGridView>("batteryTesterGridView");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // BeginEdit returning true shows column 0 is editable; the edit is cancelled before
            // the cells are set directly.
            Assert.True(grid.BeginEdit(false));   // the user can tick the row's box
            grid.CancelEdit();
            Fill(grid, 0, true);
            Fill(grid, 1, false);    // not selected
            Fill(grid, 2, "maybe");  // not a bool: counts as not selected
            Fill(grid, 3, true);
            Fill(grid, 5, true);     // after the first row with an empty column 1: not reached
            Timer timer = h.Get<Timer>("RecordingTimer");
            // Each tick appends one line that holds, for every selected row in grid order, the
            // ticked fields each preceded by a space; rows 0 and 3 here, so two ticks give two
            // identical lines.
            h.Raise("RecordingTimer_Tick", timer);
            h.Raise("RecordingTimer_Tick", timer);
            // Serial and BootLoader write grid columns 5 and 8 (cases 6 and 9 read two to the left).
            string line = " 0.1 0.2 0.5 0.8 3.1 3.2 3.5 3.8" + Environment.NewLine;
            Assert.Equal(line + line, File.ReadAllText("Recordings/BatteryTester_1.txt"));

            // Stopping resets the button and label, and the tick after it adds nothing to the
            // file.
            h.Raise("btnRecord_Click", record);
            Assert.Equal("Record", record.Text);
            Assert.Equal("Not recording", h.Get<Label>("RecordingActiveLabel").Text);
            h.Raise("RecordingTimer_Tick", timer);
            Assert.Equal(line + line, File.ReadAllText("Recordings/BatteryTester_1.txt"));

            // Starting again takes ID 2 and a new file.
            h.Raise("btnRecord_Click", record);
            Assert.Equal("2", File.ReadAllText("Recordings/recordingBatteryTesterIDMetadata.txt"));
            Assert.Equal("Saved to: Recordings/BatteryTester_2.txt", h.Get<Label>("SavedToLabel").Text);
        }
    }

    [Fact]
    public void ANewWindowTakesTheNextIdFromTheIdFile()
    {
        using (var h = Open())
        {
            // The ID file is written after the first window opened, so only a window shown
            // afterwards sees 41.
            File.WriteAllText("Recordings/recordingBatteryTesterIDMetadata.txt", "41");
            using (var second = new diag_form())
            {
                second.Show();  // its Shown reads the ID file
                Application.DoEvents();
                // Invoked with a null sender; recording starts with the ID after the one read, 42,
                // and writes it back.
                typeof(diag_form).GetMethod("btnRecord_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(second, new object[] { null, EventArgs.Empty });
                Assert.Equal("Recording ID: 42", second.Controls.Find("RecordingLabel", true)[0].Text);
                Assert.Equal("42", File.ReadAllText("Recordings/recordingBatteryTesterIDMetadata.txt"));
            }
        }
    }

    [Fact]
    public void DataSnifferRecordsItsGridToItsOwnIdFile()
    {
        using (var h = Open())
        {
            Button record = h.Get<Button>("btnRecordDataSniffer");
            h.Raise("btnRecordDataSniffer_Click", record);
            Assert.Equal("1", File.ReadAllText("Recordings/recordingDataSnifferIDMetadata.txt"));
            // The sniffer keeps its own ID file; the tester's stays at 0, not advanced by the
            // sniffer's recording.
            Assert.Equal("0", File.ReadAllText("Recordings/recordingBatteryTesterIDMetadata.txt"));
            Assert.Equal("Stop", record.Text);
            Assert.Equal("Recording", h.Get<Label>("RecordingActiveLabelDataSniffer").Text);
            Assert.Equal("Saved to: Recordings/DataSniffer_1.txt", h.Get<Label>("SavedToLabelDataSniffer").Text);

            foreach (string f in new[] { "Current", "Temp", "Firmware", "ProdID" })
                Field(h, f, "DataSniffer").Checked = true;
            var grid = h.Get<DataGridView>("dataSnifferGridView");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Assert.True(grid.BeginEdit(false));
            grid.CancelEdit();
            Fill(grid, 0, false);
            Fill(grid, 1, true);
            Fill(h.Get<DataGridView>("batteryTesterGridView"), 0, true);  // the other grid is not recorded
            h.Raise("RecordingTimerDataSniffer_Tick", h.Get<Timer>("RecordingTimerDataSniffer"));
            // Only row 1 is selected, and Current, Temp, Firmware and ProdID come from columns 3,
            // 4, 6 and 7.
            Assert.Equal(" 1.3 1.4 1.6 1.7" + Environment.NewLine, File.ReadAllText("Recordings/DataSniffer_1.txt"));

            h.Raise("btnRecordDataSniffer_Click", record);
            Assert.Equal("Record", record.Text);
            Assert.Equal("Not recording", h.Get<Label>("RecordingActiveLabelDataSniffer").Text);
            h.Raise("btnRecordDataSniffer_Click", record);
            Assert.Equal("2", File.ReadAllText("Recordings/recordingDataSnifferIDMetadata.txt"));
            Assert.Equal("Saved to: Recordings/DataSniffer_2.txt", h.Get<Label>("SavedToLabelDataSniffer").Text);
        }
    }

    /// <summary>
    /// Each ticked string has one digit per Fields entry: preset 0 ticks the first six, preset 1
    /// all ten, preset 2 none.
    /// </summary>
    [Theory]
    [InlineData("cbRecordingPreset", "", 0, "1111110000")]
    [InlineData("cbRecordingPreset", "", 1, "1111111111")]
    [InlineData("cbRecordingPreset", "", 2, "0000000000")]
    [InlineData("cbRecordingPresetDataSniffer", "DataSniffer", 0, "1111110000")]
    [InlineData("cbRecordingPresetDataSniffer", "DataSniffer", 1, "1111111111")]
    [InlineData("cbRecordingPresetDataSniffer", "DataSniffer", 2, "0000000000")]
    public void PresetsTickTheFieldBoxes(string combo, string twin, int preset, string ticked)
    {
        using (var h = Open())
        {
            for (int i = 0; i < Fields.Length; i++)
                Field(h, Fields[i], twin).Checked = ticked[i] == '0';
            h.Get<ComboBox>(combo).SelectedIndex = preset;
            Assert.Equal(ticked, string.Concat(Fields.Select(f => Field(h, f, twin).Checked ? "1" : "0")));
        }
    }

    /// <summary>
    /// The value rounds to the nearest whole second and the timer interval follows, so both 2499 ms
    /// and 1700 ms become 2000.
    /// </summary>
    [Theory]
    [InlineData("numericUpDown1", "RecordingTimer", 2499, 2000)]
    [InlineData("numericUpDownDataSniffer", "RecordingTimerDataSniffer", 1700, 2000)]
    public void IntervalRoundsToWholeSeconds(string box, string timer, int ms, int rounded)
    {
        using (var h = Open())
        {
            NumericUpDown upDown = h.Get<NumericUpDown>(box);
            upDown.Value = ms;
            Assert.Equal(rounded, upDown.Value);
            Assert.Equal(rounded, h.Get<Timer>(timer).Interval);
        }
    }

    [Theory]
    [InlineData("cbToggleSelection", "batteryTesterGridView")]
    [InlineData("cbToggleSelectionDataSniffer", "dataSnifferGridView")]
    public void SelectAllTicksEveryRow(string box, string gridName)
    {
        using (var h = Open())
        {
            var grid = h.Get<DataGridView>(gridName);
            CheckBox all = h.Get<CheckBox>(box);
            // Ticking select-all stores true as a bool in column 0 of every row, and unticking
            // stores false.
            all.Checked = true;
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));
            all.Checked = false;
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells[0].Value));
        }
    }
}
