/*
 * Reads stored battery metrics from a text file and shows them, and records rows from two grid
 * views to numbered text files. displayMetricData parses one instance of the selected metrics
 * file. It fills text boxes and the static Globals.MatrixData, sets
 * Globals.MatrixDataContainsActualData and invalidates MetricsMatrix, whose Paint handler draws
 * the grid lines and cell values. The recording side works in a fixed order: a create...IDFile
 * method loads a persistent counter from Recordings/, a toggle method increments and saves it and
 * sets the active file name, and each call to an updateActiveRecordingFile method appends the
 * checked columns of the selected rows to that file. State is shared only through static members
 * of Globals and Module1, together with the form's own controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Collections.Generic;

namespace DiagTool
{
    public partial class diag_form : Form
    {
        /// <summary>
        /// Loads the instance numbered by Globals.selectedMetricInstanceToDisplay into the text
        /// boxes and Globals.MatrixData, then repaints the matrix. Instance 1 is the first block,
        /// and any value below 1 also reads the first block. Malformed input throws out of this
        /// method after the reader is disposed: a line without a colon, non-numeric text or an
        /// early end of file.
        /// </summary>
        private void displayMetricData()
        {
            // An empty name means no file is selected; only the instance label is reset, and the
            // boxes and matrix keep what they showed before.
            if (Globals.selectedMetricsFileToDisplay == "")
            {
                resetMetricsDisplay();
            }
            else
            {
                // Open the selected file and take the title info
                StreamReader openFile = new StreamReader(Globals.selectedMetricsFileToDisplay);
                // The reader is created before the try, so the finally only ever disposes a stream
                // that exists; a failure to open propagates directly.
                try
                {
                    // Read out title containing nr of instanes
                    string titleLine = openFile.ReadLine();
                    // The title line is split on ':' and the text between the first and second
                    // colon is parsed as the instance count, so a title without a colon throws
                    // IndexOutOfRangeException.
                    Globals.selectedMetricsFileNrOfInstances = Convert.ToInt32(titleLine.Split(new char[] { ':' })[1].Trim());
                    // Read out the black space
                    openFile.ReadLine();

                    // Read out lines until next instance of data
                    for (int i = 0; i < (Globals.selectedMetricInstanceToDisplay * 40 - 40); i++)
                    {
                        // Every instance takes exactly 40 lines after the two header lines, so
                        // instance n skips (n-1)*40 lines: instance 3 skips 80 lines and lands on
                        // the first line of the third block.
                        openFile.ReadLine();
                    }

                    // Lifespan
                    tbLifeSpan.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();

                    // Cycles before EOL
                    tbCyclesBeforeEOL.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();

                    // Current distributions
                    tbIR100_110.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    // Each field line is "label: value" and only the trimmed text after the first
                    // colon is shown, unparsed. Lines are taken strictly by position and never
                    // matched by label, so a missing or extra line shifts every later field and
                    // the matrix.
                    tbIR110_120.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIR120_130.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIR130_150.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIR150_175.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIR175_200.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIR200_225.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbIROver225.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();

                    // Seconds in undervoltage
                    tbSecsInUndervoltage.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    tbSecsInOvervoltage.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();
                    // These 13 value lines are followed directly by the matrix lines; no separator
                    // is skipped here.
                    tbSecsInSub01C.Text = openFile.ReadLine().Split(new char[] { ':' })[1].Trim();

                    // The flag is set before the matrix lines are read, so if parsing fails midway
                    // the paint handler still draws MatrixData, mixing new values with those left
                    // from an earlier load.
                    Globals.MatrixDataContainsActualData = true;
                    // display the actual matrix
                    MetricsMatrix.SuspendLayout();

                    // Begin filling the data from actual numbers
                    for (int k = 0; k < 5; k++)
                    {
                        // The loops consume 20 non-blank lines: k (0..4) is the row group and j
                        // (0..3) the matrix column, with k varying slowest.
                        for (int j = 0; j < 4; j++)
                        {
                            // Read a full line, split it into (int) (string) array and then place the ints into the right positions of Globals.MatrixData[i][j]
                            string inputString = openFile.ReadLine();
                            // Blank lines and end of file (null) are told apart: only a non-empty
                            // line is parsed.
                            if (inputString != "" && inputString != null)
                            {
                                int[] tempArray;
                                // RemoveEmptyEntries lets numbers be separated by runs of spaces
                                // without producing empty tokens.
                                string[] stringArray = inputString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                tempArray = new int[stringArray.Length];

                                for (int p = 0; p < stringArray.Length; p++)
                                {
                                    // A token that is not an integer makes Convert.ToInt32 throw
                                    // FormatException, which ends the whole load.
                                    tempArray[p] = Convert.ToInt32(stringArray[p]);
                                }

                                for (int y = 0; y < tempArray.Length; y++)
                                {
                                    // Value y of a line goes to row k + 5y, so five values fill
                                    // rows k, k+5, k+10, k+15 and k+20. For example, k=2, j=1 and
                                    // "10 20 30 40 50" set MatrixData[2][1]=10, [7][1]=20,
                                    // [12][1]=30, [17][1]=40 and [22][1]=50.
                                    Globals.MatrixData[k + y * 5][j] = tempArray[y];
                                }
                            }
                            else if (inputString != null)
                            {
                                // Decrementing j makes the blank line not count, so the same
                                // column slot is read again from the next line. At end of file the
                                // slot instead keeps its previous value and the loop moves on.
                                j--;
                            }
                        }
                    }
                    // The values are painted rather than held in child controls, so the Invalidate
                    // below is what makes MetricsMatrix_Paint redraw them from MatrixData.
                    MetricsMatrix.ResumeLayout(true);
                    MetricsMatrix.Invalidate();
                    // Set the instance from the current line
                    label143.Text = "Instance: " + Convert.ToString(Globals.selectedMetricInstanceToDisplay);
                }
                finally
                {
                    // Close stream
                    openFile.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws thick separator lines over the panel and, once data is loaded, the 25 by 4 values
        /// of MatrixData. Row 0 and column 0 carry no values; panel row r and column c show
        /// MatrixData[r-1][c-1]. Every position comes from summing the panel's current column
        /// widths and row heights, so the drawing follows any resize.
        /// </summary>
        private void MetricsMatrix_Paint(object sender, PaintEventArgs e)
        {
            // Get the graphics object
            Graphics gp = e.Graphics;

            // Drawing lines

            int[] columnWidths = MetricsMatrix.GetColumnWidths();
            // The indexing below needs at least 5 column widths and 26 row heights; fewer would
            // throw IndexOutOfRangeException during painting.
            int[] rowHeights = MetricsMatrix.GetRowHeights();
            int i, j;
            Pen blackPen = new Pen(Color.Black, 2);

            // Vertical lines go at the right edge of columns 0 and 4, found by summing widths up
            // to and including that column. Widths 60, 80, 80, 80, 80 give x = 60 and x = 380.
            int[] VerLinesAt = { 0, 4 };

            for (i = 0; i < VerLinesAt.Length; i++)
            {
                int lastColumn = VerLinesAt[i];
                int totalColumnPositionInPixels = 0;

                // The inclusive bound (j <= lastColumn) is what places the line after the column
                // rather than before it.
                for (j = 0; j <= lastColumn; j++)
                {
                    totalColumnPositionInPixels = columnWidths[j] + totalColumnPositionInPixels;
                }
                gp.DrawLine(blackPen, totalColumnPositionInPixels, 0, totalColumnPositionInPixels, MetricsMatrix.Height);
            }
            // Horizontal lines fall below row 0 and below every fifth data row, splitting the 25
            // value rows into five bands. Each band holds one position y of the file's matrix
            // lines, matching the k + 5y placement in displayMetricData.
            int[] horLinesAt = { 0, 5, 10, 15, 20, 25 };

            for (i = 0; i < horLinesAt.Length; i++)
            {
                int lastRow = horLinesAt[i];
                int totalRowPositionInPixels = 0;
                for (j = 0; j <= lastRow; j++)
                {
                    totalRowPositionInPixels = rowHeights[j] + totalRowPositionInPixels;
                }
                gp.DrawLine(blackPen, 0, totalRowPositionInPixels, MetricsMatrix.Width, totalRowPositionInPixels);
            }
            // The pen, and the brush and string format below, are disposed on every repaint so
            // each paint releases its GDI objects.
            blackPen.Dispose();


            // Until a file has been loaded, only the lines are drawn and the cells stay empty.
            if (Globals.MatrixDataContainsActualData)
            {
                // String representation of the data contained in the cells
                float[] HeaderRowWidthPercentages = { 0.15F, 0.175F, 0.175F, 0.175F, 0.175F, 0.15F };
                int[] HeaderColumnWidthStart = new int[7];
                HeaderColumnWidthStart[0] = 0;
                for (int z = 0; z < 6; z++)
                {
                    HeaderColumnWidthStart[z + 1] = (int)(ClientSize.Width * HeaderRowWidthPercentages[z]) + HeaderColumnWidthStart[z];
                }

                int ColumnHeaderHeight = ClientSize.Height;
                SolidBrush DrawBrush = new SolidBrush(Color.Black);

                // Use the data array to populate the rows & columns with data from the metric file
                // Center text alignment
                StringFormat DiagnosticToolStringFormatmetrics = new StringFormat();
                // Centering on both axes places each value in the middle of its cell rectangle.
                DiagnosticToolStringFormatmetrics.Alignment = StringAlignment.Center;
                DiagnosticToolStringFormatmetrics.LineAlignment = StringAlignment.Center;
                int rowHeight = 0;
                int columnWidthInPixels = 0;

                // Starting at 1 skips header row 0; panel row 1 shows MatrixData[0].
                for (int row = 1; row <= 25; row++)
                {
                    int cellHeight = MetricsMatrix.GetRowHeights()[row];
                    rowHeight = 0;
                    // The cell's top edge is the sum of the heights of all rows above it. With row
                    // 0 at 30 px and the others at 20 px, row 3 starts at 30+20+20 = 70.
                    for (int q = 0; q < row; q++)
                    {
                        rowHeight = MetricsMatrix.GetRowHeights()[q] + rowHeight;
                    }

                    // Columns iteration
                    for (int k = 0; k < 4; k++)
                    {
                        // Variable length + strings for outputting variable content
                        // Metric display formatting
                        columnWidthInPixels = 0;

                        // Summing widths of columns 0..k gives the left edge of panel column k+1,
                        // where value column k is drawn; the rectangle takes column k+1's width.
                        for (int m = 0; m < (k + 1); m++)
                        {
                            columnWidthInPixels = MetricsMatrix.GetColumnWidths()[m] + columnWidthInPixels;
                        }
                        Rectangle DiagnosticToolCellPositionMetrics = new Rectangle(columnWidthInPixels, rowHeight, MetricsMatrix.GetColumnWidths()[k + 1], cellHeight);

                        string dataToOutputInCell;
                        // Seconds to Time format
                        if (Module1.metricsFormattingToggle == 0)
                        {
                            // A toggle value of 0 shows days, hours, minutes and seconds; any
                            // other value shows the raw integer.
                            dataToOutputInCell = metricsSecondsFormatting(Globals.MatrixData[row - 1][k]);
                        }
                        // Normal seconds format
                        else
                        {
                            dataToOutputInCell = Convert.ToString(Globals.MatrixData[row - 1][k]);
                        }

                        // Text uses the form's Font, so changing the form font changes the matrix
                        // text too.
                        gp.DrawString(dataToOutputInCell, this.Font, DrawBrush, DiagnosticToolCellPositionMetrics, DiagnosticToolStringFormatmetrics);
                    }
                }
                DrawBrush.Dispose();
                DiagnosticToolStringFormatmetrics.Dispose();
            }
        }

        /// <summary>
        /// Splits a count of seconds into days, hours, minutes and seconds by successive integer
        /// division. For example, 90061 gives 1 day, leaving 3661, then 1 hour, leaving 61, then 1
        /// minute and 1 second, so the result is "1d1h1m1s". Division truncates toward zero, so
        /// negative input gives negative parts: -90 becomes "0d0h-1m-30s".
        /// </summary>
        private string metricsSecondsFormatting(int totalSeconds)
        {
            int days = totalSeconds / 86400;
            // Adding days * -86400 removes the whole days, leaving 0..86399 for non-negative input
            // before hours are taken.
            totalSeconds += days * -86400;

            int hours = totalSeconds / 3600;
            totalSeconds += hours * -3600;

            int minutes = totalSeconds / 60;


            // The seconds part is what remains after subtracting the whole minutes, 0..59 for
            // non-negative input.
            return System.String.Format("{0}d{1}h{2}m{3}s", days, hours, minutes, totalSeconds - minutes * 60);
        }

        /// <summary>
        /// Flips the shared display mode between 0 and 1; any value other than 0 becomes 0. The
        /// file is not read again, since the repaint only reformats the values already in
        /// MatrixData.
        /// </summary>
        private void metricsToggleFormatting()
        {
            // Toggle between formatting of the metrics values
            Module1.metricsFormattingToggle = Module1.metricsFormattingToggle == 0 ? 1 : 0;

            // This causes the drawing of the metrics matrix
            MetricsMatrix.Invalidate();
        }

        /// <summary>
        /// Clamps the number-of-batteries entry to at most 10 and copies it into the box holding
        /// the value to send. Text of the sender that is not an integer leaves both boxes
        /// unchanged. For example, "12" sets both boxes to "10" and "4" sets both to "4".
        /// </summary>
        private void tbNumBat_EnterKeyPressed(object sender)
        {
            bool isElementInteger = Module1.isInteger(((TextBox)sender).Text);

            if (!isElementInteger)
            {
                return;
            }
            // Limit batteries in parallel to 10
            if (Convert.ToInt32(tbNumBat.Text) >= 10)
            {
                tbSentBMSInfoBattInParallel.Text = "10";
            }
            else
            {
                tbSentBMSInfoBattInParallel.Text = tbNumBat.Text;  // tbSentBMSInfoBattInParallel is the info that will be sent.
            }

            // Writing the result back makes the entry box show the clamped value, so both boxes
            // always agree.
            tbNumBat.Text = tbSentBMSInfoBattInParallel.Text;
        }

        private void startBMSTimer()
        {
            // Start the interval timer for reoccuring read commands
            timerBMS.Start();
        }

        /// <summary>
        /// Only the label changes. The text boxes, MatrixData and MatrixDataContainsActualData keep
        /// their values, so the matrix still shows the last loaded instance.
        /// </summary>
        private void resetMetricsDisplay()
        {
            // Clear the displayed metric instance
            label143.Text = "Instance: -";
        }

        /// <summary>
        /// Overwrites the ID file with the current counter, so createRecordingBatteryTesterIDFile
        /// resumes numbering from it on the next start. The relative path resolves against the
        /// working directory, and the Recordings folder must already exist, otherwise WriteAllText
        /// throws DirectoryNotFoundException.
        /// </summary>
        private void updateRecordingIDFile()
        {
            File.WriteAllText("Recordings/recordingBatteryTesterIDMetadata.txt", Convert.ToString(Module1.RecordingUniqueID));
        }

        /// <summary>
        /// Record takes the next recording ID, keeps it in the ID file and starts a file named after
        /// it in Recordings/; RecordingTimer_Tick appends to it. Stop ends the recording.
        /// </summary>
        private void toggleRecording()
        {
            Module1.recording = !Module1.recording;
            if (Module1.recording)
            {
                // The counter is incremented and saved before the name is built, so every start
                // gets a new number and a restart continues past it.
                Module1.RecordingUniqueID++;
                updateRecordingIDFile();
                // No file is opened here; the first append-mode StreamWriter in
                // updateActiveRecordingFileBatteryTester creates it.
                Globals.activeFileName = "Recordings/BatteryTester_" + Convert.ToString(Module1.RecordingUniqueID) + ".txt";
                RecordingLabel.Text = "Recording ID: " + Convert.ToString(Module1.RecordingUniqueID);
                SavedToLabel.Text = "Saved to: " + Globals.activeFileName;
            }
            else
            {
                // An empty name stops appends, because the update method requires both a name and
                // the flag. RecordingLabel and SavedToLabel keep showing the last recording.
                Globals.activeFileName = "";
            }
            btnRecord.Text = Module1.recording ? "Stop" : "Record";
            RecordingActiveLabel.Text = Module1.recording ? "Recording" : "Not recording";
        }

        /// <summary>
        /// Works like toggleRecording but with its own flag, counter, ID file and "DataSniffer_"
        /// prefix, so the two recordings start and stop independently; no ID label is updated here.
        /// </summary>
        private void toggleRecordingDataSniffer()
        {
            Module1.recordingDataSniffer = !Module1.recordingDataSniffer;
            if (Module1.recordingDataSniffer)
            {
                Module1.RecordingUniqueIDDataSniffer++;
                updateRecordingIDFileDataSniffer();
                Globals.activeFileNameDataSniffer = "Recordings/DataSniffer_" + Convert.ToString(Module1.RecordingUniqueIDDataSniffer) + ".txt";
                SavedToLabelDataSniffer.Text = "Saved to: " + Globals.activeFileNameDataSniffer;
            }
            else
            {
                Globals.activeFileNameDataSniffer = "";
            }
            btnRecordDataSniffer.Text = Module1.recordingDataSniffer ? "Stop" : "Record";
            RecordingActiveLabelDataSniffer.Text = Module1.recordingDataSniffer ? "Recording" : "Not recording";
        }

        private void updateRecordingIDFileDataSniffer()
        {
            // Saves the sniffer counter so createRecordingDataSnifferIDFile can resume from it;
            // the Recordings folder must already exist.
            File.WriteAllText("Recordings/recordingDataSnifferIDMetadata.txt", Convert.ToString(Module1.RecordingUniqueIDDataSniffer));
        }

        /// <summary>
        /// Hides controls, removes three tab pages and rearranges both grids. Moves and size
        /// changes are relative to the current values, so each further call shifts the four
        /// checkboxes another 117 px left and grows each grid another 147 px.
        /// </summary>
        private void hideBatteryRiskyTools()
        {
            // Hide tools that could potentially destroy a battery paired with the Battery tester
            groupBox10.Visible = false;
            groupBox11.Visible = false;
            listBox1.Visible = false;
            cbForceUpdate.Visible = false;
            sysVoltage.Visible = false;
            label7.Visible = false;
            label2.Visible = false;
            button7.Visible = false;
            buttonSendFw.Visible = false;
            buttonStartUpdate.Visible = false;
            buttonEndUpdate.Visible = false;
            buttonEnterBoot.Visible = false;
            ZeroCurrentCalibration.Visible = false;
            IncCurrentGain.Visible = false;
            DefaultCurrentGain.Visible = false;
            DecCurrentGain.Visible = false;

            // ----------------------------------------
            // Resize Information grid and hide widgets
            // ----------------------------------------
            // 1. Voltage read
            textBatV.Visible = false;
            // 2. Current read
            tbTotalCurrent.Visible = false;
            // 3. Serial Nr.
            label11.Visible = false;
            // 4. FW version
            label12.Visible = false;
            // 5. ProdID
            label89.Visible = false;
            // 6. Bootloader version
            label10.Visible = false;
            // 7. Bal nr.
            label50.Visible = false;
            // 8. Bal setting
            label91.Visible = false;
            textBalSetP.Visible = false;
            // 9. Status nr.
            tbSetting.Visible = false;
            // 10 CC charger setting
            label13.Visible = false;
            // 11 Bal P SW version
            label51.Visible = false;
            // 12 Balance status nr array
            cbBatteryTesterBal.Visible = false;
            // 13 Status states array
            cbBatteryTesterStatus.Visible = false;

            // Move 1-6 to the left by ~2 blocks
            // 3. Serial Nr.
            cbBatteryTesterSerial.Location = new Point(cbBatteryTesterSerial.Location.X - 117, cbBatteryTesterSerial.Location.Y);
            // 4. FW version
            cbBatteryTesterFirmware.Location = new Point(cbBatteryTesterFirmware.Location.X - 117, cbBatteryTesterFirmware.Location.Y);
            // 5. ProdID
            cbBatteryTesterProdID.Location = new Point(cbBatteryTesterProdID.Location.X - 117, cbBatteryTesterProdID.Location.Y);
            // 6. Bootloader version
            cbBatteryTesterBootloader.Location = new Point(cbBatteryTesterBootloader.Location.X - 117, cbBatteryTesterBootloader.Location.Y);

            // Only the height grows, by 147 px; the width is kept.
            batteryTesterGridView.Size = new Size(batteryTesterGridView.Size.Width, batteryTesterGridView.Size.Height + 147);

            // Resize Data sniffer grid
            // 12 Balance status nr array
            cbBatteryTesterBalDataSniffer.Visible = false;
            // 13 Status states array
            cbBatteryTesterStatusDataSniffer.Visible = false;

            // Move 1-6 to the left by ~2 blocks
            // 3. Serial Nr.
            cbBatteryTesterSerialDataSniffer.Location = new Point(cbBatteryTesterSerialDataSniffer.Location.X - 117, cbBatteryTesterSerialDataSniffer.Location.Y);
            // 4. FW version
            cbBatteryTesterFirmwareDataSniffer.Location = new Point(cbBatteryTesterFirmwareDataSniffer.Location.X - 117, cbBatteryTesterFirmwareDataSniffer.Location.Y);
            // 5. ProdID
            cbBatteryTesterProdIDDataSniffer.Location = new Point(cbBatteryTesterProdIDDataSniffer.Location.X - 117, cbBatteryTesterProdIDDataSniffer.Location.Y);
            // 6. Bootloader version
            cbBatteryTesterBootloaderDataSniffer.Location = new Point(cbBatteryTesterBootloaderDataSniffer.Location.X - 117, cbBatteryTesterBootloaderDataSniffer.Location.Y);

            dataSnifferGridView.Size = new Size(dataSnifferGridView.Size.Width, dataSnifferGridView.Size.Height + 147);

            // hide metrics tool as not applicable
            tbSnifferBMSstatus.Visible = false;
            label62.Visible = false;
            cbStopSendingMeasurementRequest.Visible = false;

            // Battery >> tabs
            tabControl1.TabPages.Remove(tabActions);
            tabControl1.TabPages.Remove(tabCalibration);
            tabControl1.TabPages.Remove(tabMetrics);

            // Chemistry controls
            // 1 Cell Type
            tbCellType.Visible = false;
            label1.Visible = false;
            // 2 Nr. of Batts
            nrOfBatteriesLabel.Visible = false;
            tbNumBat.Visible = false;
            // 3 Max 16 batt
            Max16BattLabel.Visible = false;
            // 4 Nr of Batts in Parallel
            label39.Visible = false;
            tbSentBMSInfoBattInParallel.Visible = false;
        }

        /// <summary>
        /// Setting TopIndex to the last index scrolls the list so the newest entry is visible;
        /// after Add the count is at least 1, so the index is never negative.
        /// </summary>
        private void addItemToMetricsConsoleListBox(string item)
        {
            listBox4.Items.Add(item);
            listBox4.TopIndex = listBox4.Items.Count - 1;  // list view visibility logic
        }

        /// <summary>
        /// Sets column 0 of every row to the state of cbToggleSelection.
        /// updateActiveRecordingFileBatteryTester reads column 0 to decide whether a row is
        /// written.
        /// </summary>
        private void RecordingToggleSelectionBatteryTester()
        {

            // De-select a cell row by de-selecting the cell's1st checkbox
            if (batteryTesterGridView.IsCurrentCellInEditMode)
            {
                // Committing an open edit first keeps an uncommitted value in the current cell
                // from competing with the values assigned below.
                batteryTesterGridView.EndEdit();
            }


            for (int j = 0; j < batteryTesterGridView.Rows.Count; j++)
            {
                batteryTesterGridView.Rows[j].Cells[0].Value = cbToggleSelection.Checked;
            }
        }

        /// <summary>
        /// Same as RecordingToggleSelectionBatteryTester for the sniffer grid and its own toggle
        /// checkbox.
        /// </summary>
        private void RecordingToggleSelectionDataSniffer()
        {
            // De-select a cell row by de-selecting the cell's1st checkbox
            if (dataSnifferGridView.IsCurrentCellInEditMode)
            {
                dataSnifferGridView.EndEdit();
            }

            for (int j = 0; j < dataSnifferGridView.Rows.Count; j++)
            {
                dataSnifferGridView.Rows[j].Cells[0].Value = cbToggleSelectionDataSniffer.Checked;
            }
        }

        /// <summary>
        /// Index 0 checks the first six fields, index 1 checks all ten and index 2 clears all of
        /// them as a starting point for a custom pick; any other index changes nothing. These
        /// checkboxes decide which columns updateActiveRecordingFileBatteryTester writes.
        /// </summary>
        private void updateRecordingPresetBatteryTester(int index)
        {
            if (index == 0)
            {
                // Light collection
                cbBatteryTesterRecordID.Checked = true;
                cbBatteryTesterVoltage.Checked = true;
                cbBatteryTesterCurrent.Checked = true;
                cbBatteryTesterTemp.Checked = true;
                cbBatteryTesterBal.Checked = true;
                cbBatteryTesterStatus.Checked = true;
                cbBatteryTesterSerial.Checked = false;
                cbBatteryTesterFirmware.Checked = false;
                cbBatteryTesterProdID.Checked = false;
                cbBatteryTesterBootloader.Checked = false;
            }
            else if (index == 1)
            {
                // Full collection
                cbBatteryTesterRecordID.Checked = true;
                cbBatteryTesterVoltage.Checked = true;
                cbBatteryTesterCurrent.Checked = true;
                cbBatteryTesterTemp.Checked = true;
                cbBatteryTesterBal.Checked = true;
                cbBatteryTesterStatus.Checked = true;
                cbBatteryTesterSerial.Checked = true;
                cbBatteryTesterFirmware.Checked = true;
                cbBatteryTesterProdID.Checked = true;
                cbBatteryTesterBootloader.Checked = true;
            }
            else if (index == 2)
            {
                // Custom collection
                cbBatteryTesterRecordID.Checked = false;
                cbBatteryTesterVoltage.Checked = false;
                cbBatteryTesterCurrent.Checked = false;
                cbBatteryTesterTemp.Checked = false;
                cbBatteryTesterBal.Checked = false;
                cbBatteryTesterStatus.Checked = false;
                cbBatteryTesterSerial.Checked = false;
                cbBatteryTesterFirmware.Checked = false;
                cbBatteryTesterProdID.Checked = false;
                cbBatteryTesterBootloader.Checked = false;
            }
        }

        /// <summary>
        /// Same presets as updateRecordingPresetBatteryTester, applied to the sniffer checkboxes.
        /// </summary>
        private void updateRecordingPresetDataSniffer(int index)
        {
            if (index == 0)
            {
                // Light collection
                cbBatteryTesterRecordIDDataSniffer.Checked = true;
                cbBatteryTesterVoltageDataSniffer.Checked = true;
                cbBatteryTesterCurrentDataSniffer.Checked = true;
                cbBatteryTesterTempDataSniffer.Checked = true;
                cbBatteryTesterBalDataSniffer.Checked = true;
                cbBatteryTesterStatusDataSniffer.Checked = true;
                cbBatteryTesterSerialDataSniffer.Checked = false;
                cbBatteryTesterFirmwareDataSniffer.Checked = false;
                cbBatteryTesterProdIDDataSniffer.Checked = false;
                cbBatteryTesterBootloaderDataSniffer.Checked = false;
            }
            else if (index == 1)
            {
                // Full collection
                cbBatteryTesterRecordIDDataSniffer.Checked = true;
                cbBatteryTesterVoltageDataSniffer.Checked = true;
                cbBatteryTesterCurrentDataSniffer.Checked = true;
                cbBatteryTesterTempDataSniffer.Checked = true;
                cbBatteryTesterBalDataSniffer.Checked = true;
                cbBatteryTesterStatusDataSniffer.Checked = true;
                cbBatteryTesterSerialDataSniffer.Checked = true;
                cbBatteryTesterFirmwareDataSniffer.Checked = true;
                cbBatteryTesterProdIDDataSniffer.Checked = true;
                cbBatteryTesterBootloaderDataSniffer.Checked = true;
            }
            else if (index == 2)
            {
                // Custom collection
                cbBatteryTesterRecordIDDataSniffer.Checked = false;
                cbBatteryTesterVoltageDataSniffer.Checked = false;
                cbBatteryTesterCurrentDataSniffer.Checked = false;
                cbBatteryTesterTempDataSniffer.Checked = false;
                cbBatteryTesterBalDataSniffer.Checked = false;
                cbBatteryTesterStatusDataSniffer.Checked = false;
                cbBatteryTesterSerialDataSniffer.Checked = false;
                cbBatteryTesterFirmwareDataSniffer.Checked = false;
                cbBatteryTesterProdIDDataSniffer.Checked = false;
                cbBatteryTesterBootloaderDataSniffer.Checked = false;
            }
        }

        /// <summary>
        /// Appends one pass over the grid to the active file, writing each checked column of each
        /// enabled row as a value preceded by a space. A line break is written only when a row with
        /// an empty column 1 is reached, which also ends the pass. If every row has a value there,
        /// no break is written and the next call continues the same line. Nothing happens unless a
        /// file name is set and recording is on.
        /// </summary>
        private void updateActiveRecordingFileBatteryTester()
        {
            bool isRowEnabled = true;
            if (Globals.activeFileName != "" && Module1.recording == true)
            {
                // Append mode creates the file on the first call and adds to its end afterwards.
                StreamWriter file = new StreamWriter(Globals.activeFileName, true);
                // Declared outside the row loop, so the last logged field carries over from one
                // row into the next.
                LoggingOrderEnum currentLoggingOrder = LoggingOrderEnum.LoggingNotStarted;
                for (int i = 0; i < batteryTesterGridView.Rows.Count; i++)
                {
                    DataGridViewRow row = batteryTesterGridView.Rows[i];
                    // The first row whose column 1 is null ends the pass: the line is terminated,
                    // the file closed and any later rows ignored.
                    if (row.Cells[1].Value == null)
                    {
                        file.WriteLine("");
                        file.Close();
                        return;
                    }

                    bool rowValue = false;
                    try
                    {
                        // Convert.ToBoolean gives false for null and throws on text other than
                        // "True" or "False"; the catch treats such a row as not selected.
                        rowValue = Convert.ToBoolean(row.Cells[0].Value);
                    }
                    catch (Exception)
                    {
                        rowValue = false;
                    }

                    if (rowValue == isRowEnabled)
                    {
                        // only process enabled rows
                        for (int j = 1; j < row.Cells.Count; j++)
                        {
                            bool endOfRow = false;
                            // The case value is the column index minus one. Columns 1-4 are ID,
                            // voltage, current and temperature; columns 5 and 6 fall to default
                            // and are never written; columns 7-10 are serial, firmware, product ID
                            // and bootloader.
                            switch (row.Cells[j].ColumnIndex - 1)
                            {
                                case 0:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingID;
                                    if (cbBatteryTesterRecordID.Checked)
                                    {
                                        file.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 1:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingVoltage;
                                    if (cbBatteryTesterVoltage.Checked)
                                    {
                                        file.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 2:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingCurrent;
                                    if (cbBatteryTesterCurrent.Checked)
                                    {
                                        file.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 3:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingTemp;
                                    if (cbBatteryTesterTemp.Checked)
                                    {
                                        file.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 6:
                                    // For cases 6-9 the value comes from two columns to the left:
                                    // column 7 writes Cells[5] and column 10 writes Cells[8].
                                    currentLoggingOrder = LoggingOrderEnum.LoggingSerialNr;
                                    if (cbBatteryTesterSerial.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        file.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 7:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingFW;
                                    if (cbBatteryTesterFirmware.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        file.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 8:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingProdID;
                                    if (cbBatteryTesterProdID.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        file.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 9:
                                    currentLoggingOrder = LoggingOrderEnum.LoggingBootloaderID;
                                    if (cbBatteryTesterBootloader.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        file.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    // Bootloader is the last logged field, so the inner loop stops
                                    // and columns after 10 are not visited.
                                    endOfRow = true;
                                    break;
                                default:
                                    // Columns that are not logged end the row once the bootloader column is done
                                    endOfRow = currentLoggingOrder == LoggingOrderEnum.LoggingBootloaderID;
                                    break;
                            }
                            if (endOfRow)
                            {
                                break;
                            }
                        }
                    }
                }
                // Reached only when no row had an empty column 1; the file is closed without a
                // line break.
                file.Close();
                
            }
        }

        /// <summary>
        /// Same pass as updateActiveRecordingFileBatteryTester, run against the sniffer grid, its
        /// checkboxes, flag and file.
        /// </summary>
        private void updateActiveRecordingFileDataSniffer()
        {
            bool isRowEnabled = true;
            if (Globals.activeFileNameDataSniffer != "" && Module1.recordingDataSniffer == true)
            {
                StreamWriter fileData = new StreamWriter(Globals.activeFileNameDataSniffer, true);
                LoggingOrderEnum currentLoggingOrderData = LoggingOrderEnum.LoggingNotStarted;

                // The row count is read once, before the loop, and used as its bound.
                int rowCount = dataSnifferGridView.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataGridViewRow row = dataSnifferGridView.Rows[i];
                    if (row.Cells[1].Value == null)
                    {
                        fileData.WriteLine("");
                        fileData.Close();
                        return;
                    }

                    bool rowValue = false;
                    try
                    {
                        rowValue = Convert.ToBoolean(row.Cells[0].Value);
                    }
                    catch (Exception)
                    {
                        rowValue = false;
                    }

                    if (rowValue == isRowEnabled)
                    {
                        // only process enabled rows
                        for (int j = 1; j < row.Cells.Count; j++)
                        {
                            bool endOfRow = false;
                            switch (row.Cells[j].ColumnIndex - 1)
                            {
                                case 0:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingID;
                                    if (cbBatteryTesterRecordIDDataSniffer.Checked)
                                    {
                                        fileData.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 1:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingVoltage;
                                    if (cbBatteryTesterVoltageDataSniffer.Checked)
                                    {
                                        fileData.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 2:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingCurrent;
                                    if (cbBatteryTesterCurrentDataSniffer.Checked)
                                    {
                                        fileData.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 3:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingTemp;
                                    if (cbBatteryTesterTempDataSniffer.Checked)
                                    {
                                        fileData.Write(" " + Convert.ToString(row.Cells[j].Value));
                                    }
                                    break;
                                case 6:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingSerialNr;
                                    if (cbBatteryTesterSerialDataSniffer.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        fileData.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 7:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingFW;
                                    if (cbBatteryTesterFirmwareDataSniffer.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        fileData.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 8:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingProdID;
                                    if (cbBatteryTesterProdIDDataSniffer.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        fileData.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    break;
                                case 9:
                                    currentLoggingOrderData = LoggingOrderEnum.LoggingBootloaderID;
                                    if (cbBatteryTesterBootloaderDataSniffer.Checked)
                                    {
                                        // j is 2 columns larger than the actual cellid
                                        fileData.Write(" " + Convert.ToString(row.Cells[j - 2].Value));
                                    }
                                    endOfRow = true;
                                    break;
                                default:
                                    // Columns that are not logged end the row once the bootloader column is done
                                    endOfRow = currentLoggingOrderData == LoggingOrderEnum.LoggingBootloaderID;
                                    break;
                            }
                            if (endOfRow)
                            {
                                break;
                            }
                        }
                    }
                }
                fileData.Close();

            }
        }

        private void refreshMetricsListview()
        {

        }

        /// <summary>
        /// Makes sure the Recordings folder and the sniffer ID file exist and loads the counter
        /// into Module1; it must run before toggleRecordingDataSniffer saves into that folder. A
        /// new file starts at "0", so the first recording is DataSniffer_1.txt, and a stored 4
        /// makes the next one DataSniffer_5.txt.
        /// </summary>
        private void createRecordingDataSnifferIDFile()
        {
            Globals.Initialize();
            // Path.Combine with one argument returns it unchanged, so the folder is "Recordings"
            // relative to the working directory.
            var directory = System.IO.Path.Combine("Recordings");
            var combine = System.IO.Path.Combine(directory, "recordingDataSnifferIDMetadata.txt");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            if (!File.Exists(combine))
            {
                File.WriteAllText(combine, "0");
                Module1.RecordingUniqueIDDataSniffer = 0;
            }
            else
            {
                StreamReader r = File.OpenText(combine);
                // For an empty file ReadLine returns null and Convert.ToInt32 yields 0; a first
                // line that is blank or not numeric throws FormatException.
                Module1.RecordingUniqueIDDataSniffer = Convert.ToInt32(r.ReadLine());
                r.Close();
            }
        }

        /// <summary>
        /// Same as createRecordingDataSnifferIDFile for the battery tester counter and its ID file;
        /// the first recording becomes BatteryTester_1.txt.
        /// </summary>
        private void createRecordingBatteryTesterIDFile()
        {
            Globals.Initialize();
            var directory = Path.Combine("Recordings");
            var combine = Path.Combine(directory, "recordingBatteryTesterIDMetadata.txt");

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            if (!File.Exists(combine))
            {
                File.WriteAllText(combine, "0");
                // init the iterator from file
                Module1.RecordingUniqueID = 0;
            }
            else
            {
                StreamReader r = File.OpenText(combine);
                // The first line of the file is the counter; any following lines are ignored.
                Module1.RecordingUniqueID = Convert.ToInt32(r.ReadLine());
                r.Close();
            }
        }
    }
}
