/*
 * Event handlers for the diagnostic form turn user input either into values on other controls or
 * into command frames sent through sendHexBmsCmd. The cell temperature and current text boxes act
 * on Enter: they check that the text is an integer and then push a clamped value into the matching
 * trackbar. Every key press in those boxes then ends with updateSentBmsInfo. The calibration
 * buttons copy a fixed 26-byte frame, put the selected grid row's unit number into it, fill in the
 * checksum and send it. Form start-up, preset combos, recording timers and interval spinners hand
 * off to helpers of the same class; several handlers have empty bodies.
 */
using System;
using System.Windows.Forms;

namespace DiagTool
{
public partial class diag_form : Form
{
    /// <summary>
    /// Shared KeyPress handler for the sixteen cell temperature text boxes. The text is taken as
    /// whole units, while each trackbar holds tenths of a unit.
    /// </summary>
    private void KeyPressCellTemperature(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            // Maps the sending text box to its trackbar by reference equality. A sender that is
            // not tbTemp2 through tbTemp16 falls through to TempTrackbarCell1, so tbTemp1 needs no
            // test of its own.
            TrackBar trackBar = sender.Equals(tbTemp16)
                ? TempTrackbarCell16
                : sender.Equals(tbTemp15) ? TempTrackbarCell15
                : sender.Equals(tbTemp14) ? TempTrackbarCell14
                : sender.Equals(tbTemp13) ? TempTrackbarCell13
                : sender.Equals(tbTemp12) ? TempTrackbarCell12
                : sender.Equals(tbTemp11) ? TempTrackbarCell11
                : sender.Equals(tbTemp10) ? TempTrackbarCell10
                : sender.Equals(tbTemp9) ? TempTrackbarCell9
                : sender.Equals(tbTemp8) ? TempTrackbarCell8
                : sender.Equals(tbTemp7) ? TempTrackbarCell7
                : sender.Equals(tbTemp6) ? TempTrackbarCell6
                : sender.Equals(tbTemp5) ? TempTrackbarCell5
                : sender.Equals(tbTemp4) ? TempTrackbarCell4
                : sender.Equals(tbTemp3) ? TempTrackbarCell3
                : sender.Equals(tbTemp2) ? TempTrackbarCell2
                : TempTrackbarCell1;

            // Non-integer text returns here, before the trackbar changes. This also skips the
            // updateSentBmsInfo call at the end of the method.
            if (!Module1.isInteger(((TextBox)sender).Text))
            {
                return;
            }

            // Set trackbar value
            int maximum = trackBar.Maximum;
            int minimum = trackBar.Minimum;
            // The scaling by 10 means an entry of "25" becomes 250 on the trackbar.
            int value = Convert.ToInt32(((TextBox)sender).Text) * 10;
            // Clamps the value into the trackbar range, since setting TrackBar.Value outside
            // Minimum..Maximum throws. With Minimum -200 and Maximum 800: "90" gives 900, which is
            // not below 800, so 800 is used; "-30" gives -300, so Math.Max returns -200; "25"
            // gives 250, which is kept.
            int clampedValue = (value < maximum) ? Math.Max(value, minimum) : maximum;
            trackBar.Value = clampedValue;

            // In edit-all mode, all sixteen trackbars take the clamped value, and then all sixteen
            // text boxes are rewritten from them. The box the user typed in is rewritten too, so
            // it shows the clamped result rather than the raw entry.
            if (Module1.editAllCells)
            {
                TempTrackbarCell1.Value = clampedValue;
                TempTrackbarCell2.Value = clampedValue;
                TempTrackbarCell3.Value = clampedValue;
                TempTrackbarCell4.Value = clampedValue;
                TempTrackbarCell5.Value = clampedValue;
                TempTrackbarCell6.Value = clampedValue;
                TempTrackbarCell7.Value = clampedValue;
                TempTrackbarCell8.Value = clampedValue;
                TempTrackbarCell9.Value = clampedValue;
                TempTrackbarCell10.Value = clampedValue;
                TempTrackbarCell11.Value = clampedValue;
                TempTrackbarCell12.Value = clampedValue;
                TempTrackbarCell13.Value = clampedValue;
                TempTrackbarCell14.Value = clampedValue;
                TempTrackbarCell15.Value = clampedValue;
                TempTrackbarCell16.Value = clampedValue;
                // Reads the value back from the sender's own trackbar and copies it to all
                // sixteen. If the sender matched none of tbTemp1 to tbTemp16, selectedValue stays
                // 0.
                int selectedValue = 0;
                if (sender.Equals(tbTemp16)) selectedValue = TempTrackbarCell16.Value;
                if (sender.Equals(tbTemp15)) selectedValue = TempTrackbarCell15.Value;
                if (sender.Equals(tbTemp14)) selectedValue = TempTrackbarCell14.Value;
                if (sender.Equals(tbTemp13)) selectedValue = TempTrackbarCell13.Value;
                if (sender.Equals(tbTemp12)) selectedValue = TempTrackbarCell12.Value;
                if (sender.Equals(tbTemp11)) selectedValue = TempTrackbarCell11.Value;
                if (sender.Equals(tbTemp10)) selectedValue = TempTrackbarCell10.Value;
                if (sender.Equals(tbTemp9)) selectedValue = TempTrackbarCell9.Value;
                if (sender.Equals(tbTemp8)) selectedValue = TempTrackbarCell8.Value;
                if (sender.Equals(tbTemp7)) selectedValue = TempTrackbarCell7.Value;
                if (sender.Equals(tbTemp6)) selectedValue = TempTrackbarCell6.Value;
                if (sender.Equals(tbTemp5)) selectedValue = TempTrackbarCell5.Value;
                if (sender.Equals(tbTemp4)) selectedValue = TempTrackbarCell4.Value;
                if (sender.Equals(tbTemp3)) selectedValue = TempTrackbarCell3.Value;
                if (sender.Equals(tbTemp2)) selectedValue = TempTrackbarCell2.Value;
                if (sender.Equals(tbTemp1)) selectedValue = TempTrackbarCell1.Value;
                TempTrackbarCell1.Value = selectedValue;
                TempTrackbarCell2.Value = selectedValue;
                TempTrackbarCell3.Value = selectedValue;
                TempTrackbarCell4.Value = selectedValue;
                TempTrackbarCell5.Value = selectedValue;
                TempTrackbarCell6.Value = selectedValue;
                TempTrackbarCell7.Value = selectedValue;
                TempTrackbarCell8.Value = selectedValue;
                TempTrackbarCell9.Value = selectedValue;
                TempTrackbarCell10.Value = selectedValue;
                TempTrackbarCell11.Value = selectedValue;
                TempTrackbarCell12.Value = selectedValue;
                TempTrackbarCell13.Value = selectedValue;
                TempTrackbarCell14.Value = selectedValue;
                TempTrackbarCell15.Value = selectedValue;
                TempTrackbarCell16.Value = selectedValue;
                // Integer division turns tenths back into whole units and truncates. A clamped 805
                // would show as "80", while an in-range entry round-trips unchanged, since it was
                // multiplied by 10.
                tbTemp1.Text = Convert.ToString(TempTrackbarCell1.Value / 10);
                tbTemp2.Text = Convert.ToString(TempTrackbarCell2.Value / 10);
                tbTemp3.Text = Convert.ToString(TempTrackbarCell3.Value / 10);
                tbTemp4.Text = Convert.ToString(TempTrackbarCell4.Value / 10);
                tbTemp5.Text = Convert.ToString(TempTrackbarCell5.Value / 10);
                tbTemp6.Text = Convert.ToString(TempTrackbarCell6.Value / 10);
                tbTemp7.Text = Convert.ToString(TempTrackbarCell7.Value / 10);
                tbTemp8.Text = Convert.ToString(TempTrackbarCell8.Value / 10);
                tbTemp9.Text = Convert.ToString(TempTrackbarCell9.Value / 10);
                tbTemp10.Text = Convert.ToString(TempTrackbarCell10.Value / 10);
                tbTemp11.Text = Convert.ToString(TempTrackbarCell11.Value / 10);
                tbTemp12.Text = Convert.ToString(TempTrackbarCell12.Value / 10);
                tbTemp13.Text = Convert.ToString(TempTrackbarCell13.Value / 10);
                tbTemp14.Text = Convert.ToString(TempTrackbarCell14.Value / 10);
                tbTemp15.Text = Convert.ToString(TempTrackbarCell15.Value / 10);
                tbTemp16.Text = Convert.ToString(TempTrackbarCell16.Value / 10);
            }
        }
        // Runs on every key press, not only on Enter, as long as the Enter branch did not return
        // early.
        updateSentBmsInfo();
    }

    /// <summary>
    /// Same Enter, validate and clamp pattern as the temperature handler, but for the single
    /// CurrentTrackbar. There is no scaling here: "12" sets the value to 12, or the nearest bound
    /// if it is out of range.
    /// </summary>
    private void KeyPressCurrent(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            if (!Module1.isInteger(((TextBox)sender).Text))
            {
                return;
            }
            int maximum = CurrentTrackbar.Maximum;
            int minimum = CurrentTrackbar.Minimum;
            int value = Convert.ToInt32(((TextBox)sender).Text);
            CurrentTrackbar.Value = (value < maximum) ? Math.Max(value, minimum) : maximum;
        }
        updateSentBmsInfo();
    }

    private void ZeroCurrentCalibration_Click(object sender, EventArgs e)
    {
        // Template frame for this calibration command. The four calibration handlers use the same
        // bytes except at index 8 (3, 4, 5 or 6 here) and at index 10, which is 2 only for the
        // increment and decrement commands. A fresh array is built on every click, so the in-place
        // edits below never leak into the next send.
        byte[] array = new byte[]
        {
            170, 48, 1, 20, 85, 67, 65, 76, 3, 0,
            0, 0, 72, 81, 50, 52, 50, 53, 84, 89,
            55, 75, 68, 0, 0, 204
        };
        // Grid rows are 0-based and unit numbers 1-based, so row 0 is unit 1. CurrentCell is null
        // when the grid has no current cell, and reading RowIndex then throws a
        // NullReferenceException. The unit is also stored in Module1.batteryTesterUnit, where
        // other code can read it.
        int rowIndex = batteryTesterGridView.CurrentCell.RowIndex;
        Module1.batteryTesterUnit = rowIndex + 1;
        // Writes the unit number into the frame starting at offset 12, changing the array in
        // place.
        replaceSerial(array, 12, Module1.batteryTesterUnit);
        // Must run after replaceSerial so it works on the final bytes; it is passed 25, one less
        // than the frame length.
        calcCRC(array, array.Length - 1);
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("ZERO CURRENT CALIBRATION");
        Console.ResetColor();
        // The whole 26-byte frame is sent, including the checksum bytes that were just filled in.
        sendHexBmsCmd(array, array.Length);
    }

    private void DefaultCurrentGain_Click(object sender, EventArgs e)
    {
        // Same as the zero calibration frame except that index 8 is 4.
        byte[] array = new byte[]
        {
            170, 48, 1, 20, 85, 67, 65, 76, 4, 0,
            0, 0, 72, 81, 50, 52, 50, 53, 84, 89,
            55, 75, 68, 0, 0, 204
        };
        int rowIndex = batteryTesterGridView.CurrentCell.RowIndex;
        Module1.batteryTesterUnit = rowIndex + 1;
        replaceSerial(array, 12, Module1.batteryTesterUnit);
        calcCRC(array, array.Length - 1);
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("DEFAULT CURRENT CALIBRATION");
        Console.ResetColor();
        sendHexBmsCmd(array, array.Length);
    }

    private void OnClickIncCurrentGain(object sender, EventArgs e)
    {
        // Index 8 is 5, and index 10 is 2 where the zero and default frames have 0.
        byte[] array = new byte[]
        {
            170, 48, 1, 20, 85, 67, 65, 76, 5, 0,
            2, 0, 72, 81, 50, 52, 50, 53, 84, 89,
            55, 75, 68, 0, 0, 204
        };
        int rowIndex = batteryTesterGridView.CurrentCell.RowIndex;
        Module1.batteryTesterUnit = rowIndex + 1;
        replaceSerial(array, 12, Module1.batteryTesterUnit);
        calcCRC(array, array.Length - 1);
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("INCREMENT CURRENT GAIN");
        Console.ResetColor();
        sendHexBmsCmd(array, array.Length);
    }

    private void OnClickDecCurrentGain(object sender, EventArgs e)
    {
        // Index 8 is 6; otherwise identical to the increment frame.
        byte[] array = new byte[]
        {
            170, 48, 1, 20, 85, 67, 65, 76, 6, 0,
            2, 0, 72, 81, 50, 52, 50, 53, 84, 89,
            55, 75, 68, 0, 0, 204
        };
        int rowIndex = batteryTesterGridView.CurrentCell.RowIndex;
        Module1.batteryTesterUnit = rowIndex + 1;
        replaceSerial(array, 12, Module1.batteryTesterUnit);
        calcCRC(array, array.Length - 1);
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("DECREMENT CURRENT GAIN");
        Console.ResetColor();
        sendHexBmsCmd(array, array.Length);
    }

    private void cmdGarbageOn_Click(object sender, EventArgs e)
    {
        // Builds a 20000-byte buffer in which only the first 22 bytes are set and the rest stay
        // zero. calcCRC is called with 2, and all 20000 bytes are passed to sendHexBmsCmd.
        byte[] array = new byte[20000];
        array[0] = 170;
        array[1] = 32;
        array[2] = 1;
        array[3] = 16;
        array[4] = 66;
        array[5] = 79;
        array[6] = 79;
        array[7] = 84;
        array[8] = 72;
        array[9] = 81;
        array[10] = 50;
        array[11] = 48;
        array[12] = 50;
        array[13] = 51;
        array[14] = 84;
        array[15] = 69;
        array[16] = 83;
        array[17] = 84;
        array[18] = 82;
        array[19] = 0;
        array[20] = 0;
        array[21] = 204;
        calcCRC(array, 2);
        Console.ForegroundColor = ConsoleColor.DarkGray;
        Console.WriteLine("Garbage");
        Console.ResetColor();
        sendHexBmsCmd(array, array.Length);
    }

    private void groupBox2_Enter(object sender, EventArgs e)
    {
    }

    private void label77_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Order matters here: the cells are cleared before the chosen preset is applied by its index.
    /// The battery serial is refreshed next, and only then is the change transmitted, so the
    /// transmission reflects the new preset.
    /// </summary>
    private void cbBatteryPresets_SelectedIndexChanged(object sender, EventArgs e)
    {
        clearAllBatteryCells();
        setUpBatteryPreset(cbBatteryPresets.SelectedIndex);
        updateBattSerial();
        transmitPresetChanged();
    }

    /// <summary>
    /// Each time the form receives focus, it resets the cells to preset 0 and refreshes the
    /// outgoing BMS info.
    /// </summary>
    private void diag_form_Enter(object sender, EventArgs e)
    {
        clearAllBatteryCells();
        setUpBatteryPreset(0);
        updateSentBmsInfo();
    }

    /// <summary>
    /// One-time start-up once the form is first shown. It sets the title, tab visibility and preset
    /// 0, prepares the recording selections and ID files, and starts both recording timers. The
    /// timer intervals come from the spinners in milliseconds; a WinForms Timer rejects an interval
    /// below 1. The first column of both grids is then made editable, and risky tools are hidden
    /// last.
    /// </summary>
    private void diag_form_Shown(object sender, EventArgs e)
    {
        Text = "Lithium NG Tester";
        setupHidingOfTabs();
        clearAllBatteryCells();
        setUpBatteryPreset(0);
        RecordingToggleSelectionBatteryTester();
        RecordingToggleSelectionDataSniffer();
        createRecordingDataSnifferIDFile();
        createRecordingBatteryTesterIDFile();
        RecordingTimer.Interval = Convert.ToInt32(numericUpDown1.Value);
        RecordingTimer.Start();
        RecordingTimerDataSniffer.Interval = Convert.ToInt32(numericUpDownDataSniffer.Value);
        RecordingTimerDataSniffer.Start();
        for (int row = 0; row < batteryTesterGridView.Rows.Count; row++)
        {
            batteryTesterGridView.Rows[row].Cells[0].ReadOnly = false;
        }
        for (int row = 0; row < dataSnifferGridView.Rows.Count; row++)
        {
            dataSnifferGridView.Rows[row].Cells[0].ReadOnly = false;
        }
        hideBatteryRiskyTools();
    }

    private void btnResetCells_Click(object sender, EventArgs e)
    {
        resetCells();
    }

    private void btnRecord_Click(object sender, EventArgs e)
    {
        toggleRecording();
    }

    /// <summary>
    /// On each tick, the current battery tester recording is written out and the metrics list is
    /// refreshed.
    /// </summary>
    private void RecordingTimer_Tick(object sender, EventArgs e)
    {
        updateActiveRecordingFileBatteryTester();
        refreshMetricsListview();
    }

    private void checkBox9_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void cbRecordingPreset_SelectedIndexChanged(object sender, EventArgs e)
    {
        updateRecordingPresetBatteryTester(cbRecordingPreset.SelectedIndex);
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e)
    {
        // Snaps the spinner to the nearest whole second. Math.Round uses banker's rounding, so
        // 2499 gives 2000, 2500 gives 2000 and 3500 gives 4000. Assigning Value raises
        // ValueChanged again only when the value differs, and the second pass finds it already
        // rounded, so the recursion stops.
        decimal value = (int)Math.Round(Convert.ToInt32(numericUpDown1.Value) / 1000.0) * 1000;
        numericUpDown1.Value = value;
        // The timer interval is taken from the rounded value, not from what the user typed.
        RecordingTimer.Interval = Convert.ToInt32(numericUpDown1.Value);
    }

    private void btnRecordDataSniffer_Click(object sender, EventArgs e)
    {
        toggleRecordingDataSniffer();
    }

    private void RecordingTimerDataSniffer_Tick(object sender, EventArgs e)
    {
        updateActiveRecordingFileDataSniffer();
    }

    private void cbRecordingPresetDataSniffer_SelectedIndexChanged(object sender, EventArgs e)
    {
        updateRecordingPresetDataSniffer(cbRecordingPresetDataSniffer.SelectedIndex);
    }

    private void cbToggleSelectionDataSniffer_CheckedChanged(object sender, EventArgs e)
    {
        RecordingToggleSelectionDataSniffer();
    }

    private void numericUpDownDataSniffer_ValueChanged(object sender, EventArgs e)
    {
        // Rounds to whole seconds as numericUpDown1_ValueChanged does.
        numericUpDownDataSniffer.Value = (int)Math.Round(Convert.ToInt32(numericUpDownDataSniffer.Value) / 1000.0) * 1000;
        RecordingTimerDataSniffer.Interval = Convert.ToInt32(numericUpDownDataSniffer.Value);
    }

    /// <summary>
    /// Only Enter is forwarded; every other key is left to the text box's normal handling.
    /// </summary>
    private void tbNumBat_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
            tbNumBat_EnterKeyPressed(sender);
    }

    private void btnToggleFormattingMetrics_Click(object sender, EventArgs e)
    {
        metricsToggleFormatting();
    }

    private void label9_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Sets the mode that KeyPressCellTemperature reads through Module1.editAllCells.
    /// </summary>
    private void CbEditAll_CheckedChanged(object sender, EventArgs e)
    {
        setEditAllCells(CbEditAll.Checked);
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
        RecordingToggleSelectionBatteryTester();
    }

    private void BtnGetMetrics_Click(object sender, EventArgs e)
    {
    }

    private void cbStopSendingMeasurementRequest_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Stops the periodic timerBMS before asking for all metrics, so timed requests do not
    /// interleave with the full request. button14_Click does the same.
    /// </summary>
    private void button9_Click_1(object sender, EventArgs e)
    {
        timerBMS.Stop();
        requestAllMetrics();
    }

    /// <summary>
    /// Drags that carry files are accepted as a copy. Any other drag keeps the default effect, so
    /// the list refuses the drop.
    /// </summary>
    private void listBox3_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    private void label16_Click(object sender, EventArgs e)
    {
    }

    private void label_metrics1_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The two button pairs step the displayed metric: button10 and button13 decrement, while
    /// button11 and button12 increment.
    /// </summary>
    private void button10_Click(object sender, EventArgs e)
    {
        decrementSelectedMetricToDisplay();
    }

    private void button11_Click(object sender, EventArgs e)
    {
        incrementSelectedMetricToDisplay();
    }

    private void textBox17_TextChanged(object sender, EventArgs e)
    {
    }

    private void button14_Click(object sender, EventArgs e)
    {
        timerBMS.Stop();
        requestAllMetrics();
    }

    /// <summary>
    /// Same file-drop acceptance as listBox3_DragEnter.
    /// </summary>
    private void listBox2_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    /// <summary>
    /// Increments the displayed metric, as button11_Click does.
    /// </summary>
    private void button12_Click(object sender, EventArgs e)
    {
        incrementSelectedMetricToDisplay();
    }

    private void button13_Click(object sender, EventArgs e)
    {
        decrementSelectedMetricToDisplay();
    }
}
}
