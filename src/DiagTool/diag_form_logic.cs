/*
 * Drives the diagnostic form's controls: trackbars that set simulated cell voltages, temperatures
 * and current and recompute the bank totals, serial port selection and polling, tab changes that
 * move the device into or out of test mode, calibration commands, and a block-by-block firmware
 * upload. Most command handlers build a fixed byte frame that starts with 170 and ends with 204,
 * pass it to calcCRC with its length minus one, and send it through sendHexBmsCmd or
 * sendHexUpdaterCmd. The handlers share state through static fields on Module1, such as the tab
 * flags, the selected calibration row and the firmware transfer counters. A firmware upload runs
 * in this order: pick a version in cbFwVersion, which loads the image and its block count, then
 * buttonStartUpdate_Click, then buttonSendFw_Click, after which fwtimer sends one block per tick
 * until the image is used up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace DiagTool
{
    public partial class diag_form : Form
    {
        /// <summary>
        /// Shared scroll handler for the sixteen voltage trackbars. It copies the moved trackbar's
        /// value into its text box, optionally copies that value to every cell, and then refreshes
        /// the bank totals.
        /// </summary>
        private void ScrollVoltageTrackbar(object sender, System.EventArgs e)
        {
            if (sender.Equals(mVTrackbarCell1)) tbCell1Voltage.Text = Convert.ToString(mVTrackbarCell1.Value);
            if (sender.Equals(mVTrackbarCell2)) tbCell2Voltage.Text = Convert.ToString(mVTrackbarCell2.Value);
            if (sender.Equals(mVTrackbarCell3)) tbCell3Voltage.Text = Convert.ToString(mVTrackbarCell3.Value);
            if (sender.Equals(mVTrackbarCell4)) tbCell4Voltage.Text = Convert.ToString(mVTrackbarCell4.Value);
            if (sender.Equals(mVTrackbarCell5)) tbCell5Voltage.Text = Convert.ToString(mVTrackbarCell5.Value);
            if (sender.Equals(mVTrackbarCell6)) tbCell6Voltage.Text = Convert.ToString(mVTrackbarCell6.Value);
            if (sender.Equals(mVTrackbarCell7)) tbCell7Voltage.Text = Convert.ToString(mVTrackbarCell7.Value);
            if (sender.Equals(mVTrackbarCell8)) tbCell8Voltage.Text = Convert.ToString(mVTrackbarCell8.Value);

            if (sender.Equals(mVTrackbarCell9)) tbCell9Voltage.Text = Convert.ToString(mVTrackbarCell9.Value);
            if (sender.Equals(mVTrackbarCell10)) tbCell10Voltage.Text = Convert.ToString(mVTrackbarCell10.Value);
            if (sender.Equals(mVTrackbarCell11)) tbCell11Voltage.Text = Convert.ToString(mVTrackbarCell11.Value);
            if (sender.Equals(mVTrackbarCell12)) tbCell12Voltage.Text = Convert.ToString(mVTrackbarCell12.Value);
            if (sender.Equals(mVTrackbarCell13)) tbCell13Voltage.Text = Convert.ToString(mVTrackbarCell13.Value);
            if (sender.Equals(mVTrackbarCell14)) tbCell14Voltage.Text = Convert.ToString(mVTrackbarCell14.Value);
            if (sender.Equals(mVTrackbarCell15)) tbCell15Voltage.Text = Convert.ToString(mVTrackbarCell15.Value);
            if (sender.Equals(mVTrackbarCell16)) tbCell16Voltage.Text = Convert.ToString(mVTrackbarCell16.Value);

            // In edit-all mode, every cell is forced to the value of the trackbar that moved.
            if (Module1.editAllCells)
            {
                int newValue = 0;
                // Only one of these tests can match. If the sender is none of the sixteen
                // trackbars, newValue stays 0 and every cell is set to 0.
                if (sender.Equals(mVTrackbarCell16)) newValue = mVTrackbarCell16.Value;
                if (sender.Equals(mVTrackbarCell15)) newValue = mVTrackbarCell15.Value;
                if (sender.Equals(mVTrackbarCell14)) newValue = mVTrackbarCell14.Value;
                if (sender.Equals(mVTrackbarCell13)) newValue = mVTrackbarCell13.Value;
                if (sender.Equals(mVTrackbarCell12)) newValue = mVTrackbarCell12.Value;
                if (sender.Equals(mVTrackbarCell11)) newValue = mVTrackbarCell11.Value;
                if (sender.Equals(mVTrackbarCell10)) newValue = mVTrackbarCell10.Value;
                if (sender.Equals(mVTrackbarCell9)) newValue = mVTrackbarCell9.Value;
                if (sender.Equals(mVTrackbarCell8)) newValue = mVTrackbarCell8.Value;
                if (sender.Equals(mVTrackbarCell7)) newValue = mVTrackbarCell7.Value;
                if (sender.Equals(mVTrackbarCell6)) newValue = mVTrackbarCell6.Value;
                if (sender.Equals(mVTrackbarCell5)) newValue = mVTrackbarCell5.Value;
                if (sender.Equals(mVTrackbarCell4)) newValue = mVTrackbarCell4.Value;
                if (sender.Equals(mVTrackbarCell3)) newValue = mVTrackbarCell3.Value;
                if (sender.Equals(mVTrackbarCell2)) newValue = mVTrackbarCell2.Value;
                if (sender.Equals(mVTrackbarCell1)) newValue = mVTrackbarCell1.Value;

                // Assigning a Value outside a trackbar's Minimum..Maximum throws
                // ArgumentOutOfRangeException, so this relies on all sixteen trackbars accepting
                // the sender's value.
                mVTrackbarCell1.Value = newValue;
                mVTrackbarCell2.Value = newValue;
                mVTrackbarCell3.Value = newValue;
                mVTrackbarCell4.Value = newValue;
                mVTrackbarCell5.Value = newValue;
                mVTrackbarCell6.Value = newValue;
                mVTrackbarCell7.Value = newValue;
                mVTrackbarCell8.Value = newValue;

                mVTrackbarCell9.Value = newValue;
                mVTrackbarCell10.Value = newValue;
                mVTrackbarCell11.Value = newValue;
                mVTrackbarCell12.Value = newValue;
                mVTrackbarCell13.Value = newValue;
                mVTrackbarCell14.Value = newValue;
                mVTrackbarCell15.Value = newValue;
                mVTrackbarCell16.Value = newValue;

                // All sixteen text boxes are rewritten here, because the first block only updated
                // the box of the trackbar that moved.
                tbCell1Voltage.Text = Convert.ToString(mVTrackbarCell1.Value);
                tbCell2Voltage.Text = Convert.ToString(mVTrackbarCell2.Value);
                tbCell3Voltage.Text = Convert.ToString(mVTrackbarCell3.Value);
                tbCell4Voltage.Text = Convert.ToString(mVTrackbarCell4.Value);
                tbCell5Voltage.Text = Convert.ToString(mVTrackbarCell5.Value);
                tbCell6Voltage.Text = Convert.ToString(mVTrackbarCell6.Value);
                tbCell7Voltage.Text = Convert.ToString(mVTrackbarCell7.Value);
                tbCell8Voltage.Text = Convert.ToString(mVTrackbarCell8.Value);

                tbCell9Voltage.Text = Convert.ToString(mVTrackbarCell9.Value);
                tbCell10Voltage.Text = Convert.ToString(mVTrackbarCell10.Value);
                tbCell11Voltage.Text = Convert.ToString(mVTrackbarCell11.Value);
                tbCell12Voltage.Text = Convert.ToString(mVTrackbarCell12.Value);
                tbCell13Voltage.Text = Convert.ToString(mVTrackbarCell13.Value);
                tbCell14Voltage.Text = Convert.ToString(mVTrackbarCell14.Value);
                tbCell15Voltage.Text = Convert.ToString(mVTrackbarCell15.Value);
                tbCell16Voltage.Text = Convert.ToString(mVTrackbarCell16.Value);

            }

            // Runs on every scroll, whether or not edit-all is on, so the bank voltage and average
            // temperature always follow the trackbars.
            updateSentBmsInfo();

        }

        /// <summary>
        /// Shared scroll handler for the sixteen temperature trackbars. Each text box shows its
        /// value divided by 10 with integer division, so a trackbar at 253 shows "25".
        /// </summary>
        private void ScrollTempTrackbar(object sender, System.EventArgs e)
        {
            TrackBar[] trackbars = { TempTrackbarCell1, TempTrackbarCell2, TempTrackbarCell3, TempTrackbarCell4, TempTrackbarCell5, TempTrackbarCell6, TempTrackbarCell7, TempTrackbarCell8,
                TempTrackbarCell9, TempTrackbarCell10, TempTrackbarCell11, TempTrackbarCell12, TempTrackbarCell13, TempTrackbarCell14, TempTrackbarCell15, TempTrackbarCell16 };
            TextBox[] textBoxes = { tbTemp1, tbTemp2, tbTemp3, tbTemp4, tbTemp5, tbTemp6, tbTemp7, tbTemp8, tbTemp9, tbTemp10, tbTemp11, tbTemp12, tbTemp13, tbTemp14, tbTemp15, tbTemp16 };
            // Trackbars hold tenths of a degree; in edit-all mode every cell takes the moved value.
            for (int cell = 0; cell < trackbars.Length; cell++)
            {
                // The cast throws InvalidCastException if the sender is not a TrackBar. The copy
                // happens before the matching text box is written, so that box shows the new
                // value.
                if (Module1.editAllCells)
                    trackbars[cell].Value = ((TrackBar)sender).Value;
                if (Module1.editAllCells || sender.Equals(trackbars[cell]))
                    textBoxes[cell].Text = Convert.ToString(trackbars[cell].Value / 10);
            }
            updateSentBmsInfo();
        }

        /// <summary>
        /// Recomputes the current, bank voltage and average temperature text boxes from the
        /// trackbars. Only the first totalCellsShown cells are counted, and for a count other than
        /// 4, 8 or 16 only the current box changes.
        /// </summary>
        private void updateSentBmsInfo()
        {
            double avgTemp;
            int tempSum;
            int cellSum;
            tbSentBankCurrent.Text = Convert.ToString(CurrentTrackbar.Value);
            // The millivolt sum is divided by 1000 to give volts: four cells at 3300 give 13200,
            // shown as 13.2. The temperature sum is multiplied by 0.25 to average it and then
            // divided by 10: four trackbars at 250 give 1000 * 0.25 / 10 = 25.
            if (Module1.totalCellsShown == 4)
            {
                cellSum = mVTrackbarCell3.Value + mVTrackbarCell4.Value + mVTrackbarCell2.Value;
                tbSentBankVoltage.Text = Convert.ToString((Convert.ToDouble(mVTrackbarCell1.Value + cellSum) / 1000));

                tempSum = TempTrackbarCell3.Value + TempTrackbarCell4.Value + TempTrackbarCell2.Value;
                avgTemp = Convert.ToDouble((TempTrackbarCell1.Value + tempSum)*0.25)/10;
                tbSentBankAvgTemp.Text =Convert.ToString(avgTemp);
            }

            // Same sums over eight cells, with 0.125 as the averaging factor: eight cells at 3200
            // mV give 25.6 V.
            if (Module1.totalCellsShown == 8)
            {
               cellSum = mVTrackbarCell7.Value + mVTrackbarCell8.Value + mVTrackbarCell6.Value + mVTrackbarCell5.Value + mVTrackbarCell4.Value + mVTrackbarCell3.Value + mVTrackbarCell2.Value;
               tbSentBankVoltage.Text = Convert.ToString((Convert.ToDouble(mVTrackbarCell1.Value + cellSum) / 1000));

               tempSum = TempTrackbarCell7.Value + TempTrackbarCell8.Value + TempTrackbarCell6.Value + TempTrackbarCell5.Value + TempTrackbarCell4.Value + TempTrackbarCell3.Value + TempTrackbarCell2.Value;
               avgTemp = Convert.ToDouble((TempTrackbarCell1.Value + tempSum) * 0.125) / 10;
               tbSentBankAvgTemp.Text = Convert.ToString(avgTemp);
            }

            // Same sums over all sixteen cells, with 0.0625 (one sixteenth) as the averaging
            // factor.
            if (Module1.totalCellsShown == 16)
            {
                cellSum = mVTrackbarCell15.Value + mVTrackbarCell16.Value + mVTrackbarCell14.Value + mVTrackbarCell13.Value + mVTrackbarCell12.Value + mVTrackbarCell11.Value + mVTrackbarCell10.Value + mVTrackbarCell9.Value
                + mVTrackbarCell8.Value + mVTrackbarCell7.Value + mVTrackbarCell6.Value + mVTrackbarCell5.Value + mVTrackbarCell4.Value + mVTrackbarCell3.Value + mVTrackbarCell2.Value;
                tbSentBankVoltage.Text = Convert.ToString((Convert.ToDouble(mVTrackbarCell1.Value + cellSum) / 1000));

                tempSum = TempTrackbarCell15.Value + TempTrackbarCell16.Value + TempTrackbarCell14.Value + TempTrackbarCell13.Value + TempTrackbarCell12.Value + TempTrackbarCell11.Value + TempTrackbarCell10.Value + TempTrackbarCell9.Value
                + TempTrackbarCell8.Value + TempTrackbarCell7.Value + TempTrackbarCell6.Value + TempTrackbarCell5.Value + TempTrackbarCell4.Value + TempTrackbarCell3.Value + TempTrackbarCell2.Value;
                avgTemp = Convert.ToDouble((TempTrackbarCell1.Value + tempSum) * 0.0625) / 10;
                tbSentBankAvgTemp.Text = Convert.ToString(avgTemp);
            }
        }

        /// <summary>
        /// Shows the raw current trackbar value and refreshes the bank totals, which also rewrites
        /// tbSentBankCurrent.
        /// </summary>
        private void ScrollCurrentTrackbar(object sender, System.EventArgs e)
        {
            tbBatCurrent.Text = Convert.ToString(CurrentTrackbar.Value);
            updateSentBmsInfo();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 runs while the port is open. Mono's SerialPort never raises DataReceived, so
            // the port is polled here too.
            if (serialPort1.IsOpen && serialPort1.BytesToRead > 0)
                serialPort1_DataReceived(serialPort1, null);
        }

        /// <summary>
        /// Rebuilds the port list every time the form is activated, so ports added or removed while
        /// the form was in the background show up.
        /// </summary>
        private void diag_form_Activated(object sender, EventArgs e)
        {
            // Turns off the WinForms check that throws when a control is touched from a thread
            // other than the one that created it.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            string selection = comboBox1.Text;

            // Clearing and refilling the list can raise comboBox1_SelectedIndexChanged. While
            // lockPortSelection is true, that handler does not close or reopen the port.
            lockPortSelection = true;
            comboBox1.Items.Clear();

            string[] ports = SerialPort.GetPortNames();

            for (int i = 0; i < ports.Length; i++)
            {
                string port = ports[i];
                // A name whose last character is not a digit loses that character, so "COM3x" is
                // listed as "COM3".
                if ((port[port.Length - 1] >= '0') && (port[port.Length - 1] <= '9')) 
                    comboBox1.Items.Add(port);
                else
                    comboBox1.Items.Add(port.Substring(0,port.Length-1));
              }
            // Restores the text the user had before the list was cleared, so the shown selection
            // survives the rebuild.
            comboBox1.Text = selection;
            lockPortSelection = false;
        }

        /// <summary>
        /// Closes any open port and opens the newly chosen one. The form caption shows which port
        /// is in use, that it failed to open, or that the form is idle.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {


            // Skipped while the port list is being rebuilt or while cmdDisconnect_Click resets the
            // selection.
            if (lockPortSelection == false)
            {
                // Both timers stop and Clear runs before the port closes, so no polling tick
                // touches a port that is closing.
                timer1.Enabled = false;
                timer2.Enabled = false;
                Clear();

                if (serialPort1.IsOpen) serialPort1.Close();
                this.Text = textCaption;

                if (comboBox1.SelectedIndex != -1)
                {
                    serialPort1.PortName = comboBox1.Text;

                    try
                    {
                        // If Open fails, the exception is swallowed and only the caption reports
                        // it. The IsOpen check below then keeps timer1 off.
                        serialPort1.Open();
                    }
                    catch (Exception)
                    {
                        this.Text += " - Unable to open " + comboBox1.Text;
                    }

                    // Blocks the UI thread for half a second after the open attempt, whether or
                    // not it succeeded.
                    Thread.Sleep(500);

                    // Polling through timer1 only starts if the port really opened. This handler
                    // leaves timer2 off.
                    if (serialPort1.IsOpen)
                    {
                         
                        timer1.Enabled = true;
                        this.Text += " - " + comboBox1.Text;
                    }

                }
                else
                {
                    this.Text += " - Idle";
                }
            }
        }

        /// <summary>
        /// Sends value 4 for variable 512. cmdSwitchOn_Click sends value 1 for the same variable.
        /// </summary>
        private void cmdSwitchOff_Click(object sender, EventArgs e)
        {
           SetHexVarUn8(512, 4);

        }

        private void cmdSwitchOn_Click(object sender, EventArgs e)
        {
            SetHexVarUn8(512, 1);
        }

        private void cmdRemote_Click(object sender, EventArgs e)
        {
            // Writes 2 as a 32-bit value to variable 514, while the two switch handlers use the
            // 8-bit setter.
            SetHexVarUn32(514, 2u);
        }

        private void cmdFactoryDefaults_Click(object sender, EventArgs e)
        {
         
        }

        private void cmdRead_Click(object sender, EventArgs e)
        {
  
  
        }

        private void cmdWrite_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the mode flags for the newly selected tab and switches the device into or out of
        /// test mode. Nothing changes while either recording flag is set, so a tab change during
        /// recording leaves the current mode as it was.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((Module1.recording == false) && (Module1.recordingDataSniffer == false))
            {
                // All three mode flags are cleared first, so at most one of batteryTabActive and
                // snifferTabActive is true after a tab change.
                Module1.bootloaderMode = false;
                Module1.batteryTabActive = false;
                Module1.snifferTabActive = false;
                // Calibration tab: timerBMS is stopped, the handler waits 500 ms, and only then is
                // the test-start frame sent. After that, timerBMS is restarted at a 500 ms
                // interval.
                if (tabControl1.SelectedTab == tabCalibration)
                {
                    Module1.es = false;
                    timerBMS.Enabled = false;
                   

                    Thread.Sleep(500);

                    // calibrationTestMode is set before the start frame is sent and cleared on every other tab.
                    // This ties it to the calibration tab being active.
                    Module1.calibrationTestMode = true;
                    // The frame has 22 bytes. It starts with 170 and ends with 204, and the two
                    // zero bytes before the end byte are left for calcCRC.
                    byte[] CMD_TEST_START = new byte[] { 170, 16, 1, 16, (byte)'V', (byte)'T', (byte)'S', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };
                    // calcCRC gets the length minus one, so the final 204 byte is outside its
                    // range. Every frame in this file is handled this way.
                    calcCRC(CMD_TEST_START, CMD_TEST_START.Length - 1);
                    System.Console.ForegroundColor = ConsoleColor.DarkGray;
                    System.Console.WriteLine("TESTER START");
                    System.Console.ResetColor();
                    sendHexBmsCmd(CMD_TEST_START, CMD_TEST_START.Length);
                    timerBMS.Interval = 500;
                    timerBMS.Enabled = true;

                    // The three calibration buttons start out disabled and the label reads "Test
                    // mode: disabled" each time this tab is entered.
                    cmdCalVoltage.Enabled = false;
                    cmdCalOffset.Enabled = false;
                    cmdCalHighCurrent.Enabled = false;
                    label3.Text = "Test mode: disabled";
                    label3.ForeColor = Color.Red;


                }
                else
                if (tabControl1.SelectedTab == tabBattery)
                {
                    // Leaving for the battery or sniffer tab stops timerBMS and clears
                    // calibrationTestMode without sending the test-end frame.
                    timerBMS.Enabled = false;
                    Module1.calibrationTestMode = false;
                    Module1.batteryTabActive = true;
                    // When no firmware version has been chosen yet, the third entry is
                    // preselected. Setting SelectedIndex raises the combo box's
                    // SelectedIndexChanged event.
                    if (cbFwVersion.SelectedIndex == -1) cbFwVersion.SelectedIndex = 2;

                }
                else
                if (tabControl1.SelectedTab == tabSniffer)
                {
                    timerBMS.Enabled = false;
                    Module1.calibrationTestMode = false;
                    Module1.snifferTabActive = true;
                }
                else
                {
                    // Any other tab clears the sniffer fields and shared data, then sends the
                    // test-end frame after a 500 ms pause. timerBMS is restarted at a 1000 ms
                    // interval.
                    Module1.es = false;
                    clearData();
                    Module1.ez = false;
                    Module1.fp = 0;
                    tbSnifferBMSSerial.Text = "";
                    tbSnifferBMSpid.Text = "";
                    tbSnifferBMSstatus.Text = "";
                    tbSnifferBMSv.Text = "";
                    tbSnifferBMSa.Text = "";
                    tbSnifferBMSsetpoint.Text = "";

                    timerBMS.Enabled = false;
                    Thread.Sleep(500);
                    Module1.calibrationTestMode = false;
                    // Same layout as the start frame, but with different bytes at offsets 4 to 6.
                    byte[] CMD_TEST_END = new byte[] { 170, 16, 1, 16, (byte)'E', (byte)'N', (byte)'D', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };
                    calcCRC(CMD_TEST_END, CMD_TEST_END.Length - 1);
                    System.Console.ForegroundColor = ConsoleColor.DarkGray;
                    System.Console.WriteLine("TESTER END");
                    System.Console.ResetColor();
                    sendHexBmsCmd(CMD_TEST_END, CMD_TEST_END.Length);
                    timerBMS.Interval = 1000;
                    timerBMS.Enabled = true;

                }
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            handleWriteTimeout();
        }

        /// <summary>
        /// Sends the same test-end frame as a tab change, but leaves calibrationTestMode, the tab
        /// flags and timerBMS as they are, and only clears es.
        /// </summary>
        private void cmdTstRelease_Click(object sender, EventArgs e)
        {
            byte[] CMD_TEST_END = new byte[] { 170, 16, 1, 16, (byte)'E', (byte)'N', (byte)'D', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };
            calcCRC(CMD_TEST_END, CMD_TEST_END.Length - 1);
            System.Console.ForegroundColor = ConsoleColor.DarkGray;
            System.Console.WriteLine("TESTER END");
            System.Console.ResetColor();
            sendHexBmsCmd(CMD_TEST_END, CMD_TEST_END.Length);

            Module1.es = false;

        }

        private void cmdResetValues_Click(object sender, EventArgs e)
        {
       
        }

        private void cmdLockProduct_Click(object sender, EventArgs e)
        {

        }

        private void cmdReleaseProduct_Click(object sender, EventArgs e)
        {
               
        }

        /// <summary>
        /// Sends code 6 with no payload through SendHex.
        /// </summary>
        private void cmdResetMicro_Click(object sender, EventArgs e)
        {
            SendHex('\u0006', null);
        }

        /// <summary>
        /// Sends the test-start frame again without setting calibrationTestMode or restarting
        /// timerBMS, which the calibration tab does on entry.
        /// </summary>
        private void cmdTstEnable_Click(object sender, EventArgs e)
        {

            byte[] CMD_TEST_START = new byte[] { 170, 16, 1, 16, (byte)'V', (byte)'T', (byte)'S', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };
            calcCRC(CMD_TEST_START, CMD_TEST_START.Length - 1);
            System.Console.ForegroundColor = ConsoleColor.DarkGray;
            System.Console.WriteLine("TESTER ENABLE");
            System.Console.ResetColor();
            sendHexBmsCmd(CMD_TEST_START, CMD_TEST_START.Length);
            Module1.es = false;
        }

        /// <summary>
        /// Builds a 10-byte payload of five pairs, each 'Q' followed by 250, and sends it with code
        /// 0.
        /// </summary>
        private void cmdBootloader_Click(object sender, EventArgs e)
        {
            int k;
            byte[] buffer = new byte[10];
            for (k = 0; k < 10; k = k + 2)
            {
                buffer[k] = (byte)'Q';
                buffer[k + 1] = (byte)250;
            }
            SendHex('\0', buffer);
        }

        /// <summary>
        /// Closes the port and puts the form back to idle without opening another one.
        /// </summary>
        private void cmdDisconnect_Click(object sender, EventArgs e)
        {
            // Setting SelectedIndex to -1 below would otherwise run
            // comboBox1_SelectedIndexChanged, which would append " - Idle" to a caption that is
            // rebuilt here anyway.
            lockPortSelection = true;
            timer1.Enabled = false;
            timer2.Enabled = false;
            Clear();

            if (serialPort1.IsOpen) serialPort1.Close();
            timer1.Enabled = false;
            timer2.Enabled = false;
            comboBox1.SelectedIndex = -1;
            lockPortSelection = false;
            this.Text = textCaption;
            this.Text += " - Idle";
        }

        private void chkRelayChanged(object sender, EventArgs e)
        {

        }

        private void cmdSetPwm_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the measured voltage for the selected calibration row. The frame has 26 bytes:
        /// byte 4 holds the row plus one, bytes 6 and 7 hold the value low byte first, and byte 8
        /// holds the kind of measurement (1 voltage, 2 high current, 3 zero offset).
        /// </summary>
        private void cmdCalV_Click(object sender, EventArgs e)
        {
            if ((Module1.selectedCalibrationRow != -1) && (txtVoltageMeas.Text.Length > 0))
            {
                // The (byte) cast on the row wraps above 255: row 255 plus one becomes 256, which
                // is stored as 0.
                byte[] arg = new byte[] { 170, 17, 1, 20, 0,0,0,0,0,0,0,0,  (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };

                // Byte 4 carries the selected index plus one. The guard above rules out -1,
                // so index 0 is sent as 1.
                arg[4] =(byte)(((byte)Module1.selectedCalibrationRow)+1);
                arg[8] = 1; // voltage measured

                // First pass: anything other than a digit, '.' or ',' marks the text invalid. An
                // empty text never gets here, because of the Length guard above.
                bool state = true;
                for (int i=0; i < txtVoltageMeas.Text.Length;i++)
                {
                    if (!((txtVoltageMeas.Text[i] >= '0') && (txtVoltageMeas.Text[i] <= '9')))
                    { 
                        if (!(txtVoltageMeas.Text[i] == '.'))
                        { 
                            if (!(txtVoltageMeas.Text[i] == ','))
                                state = false;
                          }
                    }
                }
                // Either separator is a decimal point; a text such as "1.2.3" or "." is refused.
                double measured = 0;
                if (state && !double.TryParse(txtVoltageMeas.Text.Replace(',', '.'), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out measured))
                    state = false;
                
                if (state == false)
                {
                    txtVoltageMeas.ForeColor = Color.Red;
                }
                else
                {
                    txtVoltageMeas.ForeColor = Color.Black;
                    // Volts become millivolts, and the casts truncate toward zero. The ushort cast
                    // keeps only the low 16 bits, so 70 V (70000 mV) is sent as 4464.
                    float voltage = (float)(measured*1000);
                    ushort voltageMeas = ((ushort)((uint)(double)voltage));
                    // Little-endian: "3.5" gives 3500 = 0x0DAC, so arg[6] = 0xAC and arg[7] =
                    // 0x0D.
                    arg[6] = (byte)(voltageMeas & 0xff);
                    arg[7] = (byte)(voltageMeas >> 8);
                  
                    calcCRC(arg, arg.Length - 1);
                    sendHexBmsCmd(arg, arg.Length);
                }
            }
            else
            {
                // With no row selected or an empty box, the box turns red and gets a prompt.
                // Clicking again with that prompt still in the box fails the digit check and sends
                // nothing.
                txtVoltageMeas.ForeColor = Color.Red;
                txtVoltageMeas.Text = "measured voltage";

            }
        }

        private void cmdCalHelp1_Click(object sender, EventArgs e)
        {

        }

        private void cmdCalHelp2_Click(object sender, EventArgs e)
        {


        }

        private void cmdCalHelp3_Click(object sender, EventArgs e)
        {

        }

        private void cmdCalHelpOffsets_Click(object sender, EventArgs e)
        {

            
        }

        private void label59_Click(object sender, EventArgs e)
        {

        }

        private void cmdBmsListChanged(object sender, EventArgs e)
        {
            // The selected calibration row is the row of the first selected cell, or -1 when
            // nothing is selected. Every calibration send checks for -1.
            Module1.selectedCalibrationRow = calibrationGridView.SelectedCells.Count > 0 ? calibrationGridView.SelectedCells[0].RowIndex : -1;
        }

        /// <summary>
        /// Sends the measured high current for the selected row with kind 2. The text is parsed by
        /// hand into tenths of a unit, dropping any digits past the first decimal.
        /// </summary>
        private void cmdCalHigh_Click(object sender, EventArgs e)
        {

            if ((Module1.selectedCalibrationRow != -1) && (txtCurrentHighMeas.Text.Length > 0))
            {
                byte[] arg = new byte[] { 170, 17, 1, 20, 0, 0, 0, 0, 0, 0, 0, 0, (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };

                arg[4] = (byte)(((byte)Module1.selectedCalibrationRow) + 1);
                arg[8] = 2; // Current high measured

                bool state = true;
                bool point = false;
                int dot = 0;
                int current = 0;
                // current collects every digit, ignoring the separator. dot counts the digits seen
                // since the last '.' or ','.
                for (int i = 0; i < txtCurrentHighMeas.Text.Length; i++)
                {
                    if ((txtCurrentHighMeas.Text[i] >= '0') && (txtCurrentHighMeas.Text[i] <= '9'))
                    {
                        // A long enough run of digits overflows int. Only the low 16 bits reach
                        // the frame anyway.
                        current = current * 10 + txtCurrentHighMeas.Text[i] - '0';
                        dot++;
                    }
                    else
                    {
                        if ((txtCurrentHighMeas.Text[i] == '.') || (txtCurrentHighMeas.Text[i] == ','))
                        {
                            point = true;
                            dot = 0;
                        }
                        else state = false;
                    }
                }
                // "12.34" collects 1234 with dot = 2 and is divided once to 123. "12.3" gives 123
                // with no division. "12." has dot = 0 and is refused. "12" has no separator and
                // becomes 120 below.
                if (point == true)
                {
                    if (dot == 0)
                    {
                        state = false;

                    }
                    else
                    {
                        // Dividing by 10 truncates, so "12.39" is sent as 123, not 124.
                        if (dot > 1)
                            for (int i = 0; i < (dot - 1); i++)
                                current = current / 10;

                    }
                }
                else current = current * 10; // unit 0.01 to 0.1

                if (state == true)
                {
                    txtCurrentHighMeas.ForeColor = Color.Black;
                    // Low byte first, as in the voltage frame.
                    arg[6] = (byte)(current & 0xff);
                    arg[7] = (byte)(current >> 8);

                    calcCRC(arg, arg.Length - 1);
                    sendHexBmsCmd(arg, arg.Length);
                }
                else
                {
                    txtCurrentHighMeas.ForeColor = Color.Red;
                }
            }
            else
            {
                txtCurrentHighMeas.ForeColor = Color.Red;
                txtCurrentHighMeas.Text = "measured current";

            }
        }

        /// <summary>
        /// Only raises the flag. The request itself is not sent here.
        /// </summary>
        private void cmdReadCalData(object sender, EventArgs e)
        {
            Module1.calibrationDataRequested = true;
        }


        private void textCap_TextChanged(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void groupBox11_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends value 1 for variable 144 through the 8-bit setter.
        /// </summary>
        private void cmdEnableBle(object sender, EventArgs e)
        {
            SetHexVarUn8(144, 1);
        }

        /// <summary>
        /// Sends a zero-offset calibration (kind 3) for the selected row. Bytes 6 and 7 stay 0
        /// because no measured value goes with it.
        /// </summary>
        private void cmdCalOffset_Click(object sender, EventArgs e)
        {
            if (Module1.selectedCalibrationRow != -1)
            {
              byte[] arg = new byte[] { 170, 17, 1, 20, 0,0,0,0,0,0,0,0,  (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };

              arg[4] =(byte)(((byte)Module1.selectedCalibrationRow)+1);
              arg[8] =3; //zero offset
              calcCRC(arg, arg.Length - 1);
              sendHexBmsCmd(arg, arg.Length);
             }
        }

        /// <summary>
        /// Sends the 22-byte bootloader frame (command byte 32) to the BMS and then resets es, ez
        /// and the shared data through clearData.
        /// </summary>
        private void buttonEnterBoot_Click(object sender, EventArgs e)
        {
            byte[] CMD_SET_FW_BOOTLOADER = new byte[] { 170, 32, 1, 16, (byte)'B', (byte)'O', (byte)'O', (byte)'T', (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };
            calcCRC(CMD_SET_FW_BOOTLOADER, CMD_SET_FW_BOOTLOADER.Length - 1);
            System.Console.ForegroundColor = ConsoleColor.DarkGray;
            System.Console.WriteLine("ENTER_BOOTLOADER");
            System.Console.ResetColor();
            sendHexBmsCmd(CMD_SET_FW_BOOTLOADER, CMD_SET_FW_BOOTLOADER.Length);
            // bootloaderMode is set here. Changing tabs while not recording clears it again.
            Module1.bootloaderMode = true;
            Module1.es = false;
            clearData();
            Module1.ez = false;
        }

 

        /// <summary>
        /// Starts or restarts the block transfer from block 0 when an update has been started.
        /// </summary>
        private void buttonSendFw_Click(object sender, EventArgs e)
        {
            // Blocks are only streamed after buttonStartUpdate_Click has set updateStarted. Until
            // then this button does nothing.
            if (Module1.updateStarted == true)
            {
                

                Module1.transferPaused = false;

                // imageBytesSent and nextBlock are reset so that each send restarts from block 0.
                Module1.imageBytesSent = 0;
                Module1.nextBlock = 0;

                // Stop and then Start restart fwtimer's interval, so the first block goes out one
                // full interval after the click.
                fwtimer.Stop();

                fwtimer.Start();
                fwtimer.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the 16-byte start-update frame (command byte 33). It goes through
        /// sendHexUpdaterCmd rather than sendHexBmsCmd.
        /// </summary>
        private void buttonStartUpdate_Click(object sender, EventArgs e)
        {
            byte[] CMD_FW_START_UPDATE = new byte[] { 170, 33, 1, 10,  (byte)'S', (byte)'T', (byte)'T',  (byte)'U', (byte)'P', (byte)'D', (byte)'A', (byte)'T', (byte)'E', (byte)'R', 0, 204 };
            calcCRC(CMD_FW_START_UPDATE, CMD_FW_START_UPDATE.Length - 1);
            System.Console.ForegroundColor = ConsoleColor.DarkGray;
            System.Console.WriteLine("START_UPDATE");
            System.Console.ResetColor();
            sendHexUpdaterCmd(CMD_FW_START_UPDATE, CMD_FW_START_UPDATE.Length);
            // updateStarted is set as soon as the start frame is sent, without waiting for any reply.
            Module1.updateStarted = true;
        }

        /// <summary>
        /// Sends the 16-byte end-update frame (command byte 34) through sendHexUpdaterCmd.
        /// </summary>
        private void buttonEndUpdate_Click(object sender, EventArgs e)
        {
            byte[] CMD_FW_END_UPDATE = new byte[] { 170, 34, 1, 10, (byte)'U', (byte)'P', (byte)'D', (byte)'A', (byte)'T', (byte)'E', (byte)'R', (byte)'E', (byte)'N', (byte)'D', 0, 204 };
            calcCRC(CMD_FW_END_UPDATE, CMD_FW_END_UPDATE.Length - 1);
            System.Console.ForegroundColor = ConsoleColor.DarkGray;
            System.Console.WriteLine("END_UPDATE");
            System.Console.ResetColor();
            sendHexUpdaterCmd(CMD_FW_END_UPDATE, CMD_FW_END_UPDATE.Length);
            // updateStarted is cleared, so buttonSendFw_Click stops starting transfers until the next start
            // update. A transfer already running is not stopped.
            Module1.updateStarted = false;
                 
        }

        /// <summary>
        /// Sends command byte 18 with the selected row plus one in byte 4. Unlike the calibration
        /// frames, byte 8 is not set and stays 0.
        /// </summary>
        private void cmdSaveCal_Click(object sender, EventArgs e)
        {
            if (Module1.selectedCalibrationRow != -1)
            {
              byte[] arg = new byte[] { 170, 18, 1, 20, 0,0,0,0,0,0,0,0,  (byte)'H', (byte)'Q', (byte)'2', (byte)'0', (byte)'2', (byte)'3', (byte)'T', (byte)'E', (byte)'S', (byte)'T', (byte)'R', 0, 0, 204 };

              arg[4] =(byte)(((byte)Module1.selectedCalibrationRow)+1);
              calcCRC(arg, arg.Length - 1);
              sendHexBmsCmd(arg, arg.Length);
             }
        }

        /// <summary>
        /// fwtimer tick. It sends the next image block or, once every byte has been sent, reports
        /// 100%.
        /// </summary>
        private void timerFw_Tick(object sender, EventArgs e)
        {
            if (Module1.transferPaused == false)
            {
                // One block is sent per tick while imageBytesSent is below imageLength. The tick
                // does nothing while transferPaused is true, which pauses the transfer without
                // stopping the timer.
                if (Module1.imageBytesSent < Module1.imageLength)
                {
                    System.Console.ForegroundColor = ConsoleColor.DarkGray;
                    System.Console.WriteLine("");
                    System.Console.ForegroundColor = ConsoleColor.Red;
                    System.Console.Write("WRITE FLASH BLOCK ");
                    System.Console.Write(Module1.nextBlock);
                    System.Console.WriteLine("");
                    System.Console.ResetColor();
                    // The block index is taken before nextBlock is incremented, so blocks are sent as 0,
                    // 1, 2 and so on. The progress figure below uses the already-incremented
                    // count.
                    int index = Module1.nextBlock;
                    Module1.nextBlock = Module1.nextBlock + 1;
                    sendDataImageBlock(index);
                    // Multiplying first keeps the percentage exact to the whole per cent: with
                    // imageBlocks = 30, block 15 shows 50%. An imageBlocks of 0 throws.
                    int progressValue = 100 * Module1.nextBlock / Module1.imageBlocks;
                    updaterLog("Start Update..."+Convert.ToString(progressValue)+"%", false);
                }
                else
                {
                    // Also reached on the first tick if the image is empty, because imageBytesSent
                    // (0) is then not below imageLength (0).
                    updaterLog("Start Update...100%", false);
                    fwtimer.Enabled = false;
                    fwtimer.Stop();
                    // transferDone is set only once the loop condition fails. The timer is disabled first so
                    // that no further block is sent after completion.
                    Module1.transferDone = true;
                }
            }
        }
    
        /// <summary>
        /// The firmware image of the version chosen in cbFwVersion, sent in blocks of 128 bytes.
        /// </summary>
        byte[] firmwareImage = new byte[0];

        /// <summary>
        /// Loads the chosen firmware file and sets the shared length and block count that
        /// timerFw_Tick uses.
        /// </summary>
        private void cbFwVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The relative path is resolved against the process's current directory. Choosing "v1"
            // reads Firmware\v1.bin there.
            string path = System.IO.Path.Combine("Firmware", cbFwVersion.Text + ".bin");
            // A missing file gives an empty image instead of an exception, which leaves both the
            // length and the block count at 0.
            firmwareImage = System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : new byte[0];
            Module1.imageLength = firmwareImage.Length;
            // Rounds up to whole 128-byte blocks: a 1000-byte image gives (1000 + 127) / 128 = 8
            // blocks, and the last one holds 104 bytes.
            Module1.imageBlocks = (firmwareImage.Length + 127) / 128;
        }

        /// <summary>
        /// Builds and sends one frame for block index. The frame's data is the image slice that
        /// starts at index * 128, and the final block may be shorter than 128 bytes.
        /// </summary>
        private void sendDataImageBlock(int index)
        {
            // 0xAA, 0x23, 0x01, payload length, block index (low byte first), image bytes, CRC, 0xCC.
            int offset = index * 128;
            // Only the last block can be short. For the 1000-byte example, index 7 gives offset
            // 896 and length 104, so the frame has 112 bytes.
            int length = Math.Min(128, firmwareImage.Length - offset);
            byte[] frame = new byte[length + 8];
            frame[0] = 0xAA;
            frame[1] = 0x23;
            frame[2] = 0x01;
            // The length byte counts the two index bytes plus the data, so it is at most 130 and
            // always fits in a byte.
            frame[3] = (byte)(length + 2);
            // Only the low 16 bits of the index are sent.
            frame[4] = (byte)index;
            frame[5] = (byte)(index >> 8);
            Array.Copy(firmwareImage, offset, frame, 6, length);
            // frame[length + 6] is left at 0 before calcCRC runs. The span given to calcCRC,
            // length + 7 bytes, stops just before this 0xCC end byte.
            frame[length + 7] = 0xCC;
            calcCRC(frame, length + 7);
            sendHexUpdaterCmd(frame, frame.Length);
            // imageBytesSent is set to the end of this block, not incremented. After the last
            // block it equals imageLength, so the next tick goes to the completion branch.
            Module1.imageBytesSent = offset + length;
        }
    }
}
