/*
 * Builds the main diagnostic window and holds the metrics request and display helpers. The
 * constructor runs the designer setup, resets two queues and status fields, sets the window title,
 * then lays out the battery tester, data sniffer and calibration grids, loads embedded images and
 * battery presets, and seeds the simulator controls and the metrics matrix labels. The metrics
 * methods share state through Globals: requestAllMetrics counts the filled tester rows, resets the
 * display cursor and asks for instance 1 through requestMetrics, which logs to listBox4 from any
 * thread and sends a 19-byte frame. The increment and decrement methods keep the displayed
 * instance between 1 and the selected file's instance count, and dropping a file picks the text
 * file to show. releaseResources stops the timers, closes the serial port and disposes the
 * designer components.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Resources;
namespace DiagTool
{
    public partial class diag_form : Form
    {
        public diag_form()
        {
            // Must run first, because every later step reads or changes controls that
            // InitializeComponent creates.
            InitializeComponent();                         //Forms init routine
            scope1 = new scope();                          //Create scope object
            lockPortSelection = false;
            rxQ = new Queue();
            textQ = new Queue();
            // Reading Handle makes the window handle exist now, so h_Wnd holds a valid handle
            // before the form is shown.
            h_Wnd = this.Handle;
            vregSequence = 255;
            deviceId = 65535;
            customStateInfo = 0;

            this.Text = this.Text + "Lithium NG Service Tool (LINGST)" + " (" + "Feb  3 2026" + ")";
            // textCaption is saved before the " - Idle" suffix is added, so it holds the title
            // without any status text.
            textCaption = this.Text;
            this.Text = this.Text + " - Idle";
            Clear();
            ClearContents();
            timer1.Enabled = false;
            timer2.Enabled = false;
            // Calls the tab-change handler directly with null sender and args to apply the state
            // for the starting tab, so that handler must cope with both being null.
            tabControl1_SelectedIndexChanged(null, null);
            // Only the BMS timer starts at construction; timer1 and timer2 stay off.
            timerBMS.Enabled = true;

            // Widths are applied by absolute column index starting at 0, which is the checkbox
            // column once it is inserted, while names are applied from column 1 onward.
            int[] testerColumnWidths = new int[] { 70, 60, 80, 80, 60, 100, 100, 60, 260 };
            string[] testerColumnNames = new string[] { "Cell ID", "Voltage", "Current", "Temp", "Serial", "Firmware", "ProdID", "BootLoader" };

            // Battery tester grid
            DataGridViewCellStyle testerHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCheckBoxColumn testerSelectColumn = new DataGridViewCheckBoxColumn();
            testerSelectColumn.HeaderText = "Select";
            testerSelectColumn.Name = "Select";
            testerSelectColumn.Width = 15;
            batteryTesterGridView.SuspendLayout();
            batteryTesterGridView.Columns.Clear();
            // ColumnCount 11 plus the checkbox inserted at index 0 gives 12 columns: checkbox at 0
            // and text columns 1 to 11, of which 1 to 8 get the names below.
            batteryTesterGridView.ColumnCount = 11;
            batteryTesterGridView.ColumnHeadersVisible = true;
            batteryTesterGridView.Columns.Insert(0, testerSelectColumn);
            testerHeaderStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            batteryTesterGridView.RowHeadersWidth = 27;
            batteryTesterGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Every column, the checkbox included, is made non-sortable so rows keep the order in
            // which they were filled.
            for (int col = 0; col < batteryTesterGridView.Columns.Count; col++)
            {
                batteryTesterGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            batteryTesterGridView.ColumnHeadersDefaultCellStyle = testerHeaderStyle;
            batteryTesterGridView.AllowUserToResizeColumns = false;
            for (int col = 0; col < testerColumnWidths.Length; col++)
            {
                batteryTesterGridView.Columns[col].Width = testerColumnWidths[col];
            }
            for (int col = 0; col < testerColumnNames.Length; col++)
            {
                batteryTesterGridView.Columns[col + 1].Name = testerColumnNames[col];
            }
            batteryTesterGridView.Rows.Clear();
            // A fixed 256 rows are created up front, and with AllowUserToAddRows off no blank
            // new-row placeholder is added after them.
            batteryTesterGridView.RowCount = 256;
            // Column 0, the selection checkbox, stays editable.
            for (int col = 1; col <= 10; col++)
            {
                batteryTesterGridView.Columns[col].ReadOnly = true;
            }
            batteryTesterGridView.AllowUserToAddRows = false;
            // Columns 2 and 3 (Voltage, Current) show three decimals and column 4 (Temp) shows
            // one, for example 3.3 shows as 3.300 and 21.45 as 21.5 (rounded).
            batteryTesterGridView.Columns[2].DefaultCellStyle.Format = "N3";
            batteryTesterGridView.Columns[3].DefaultCellStyle.Format = "N3";
            batteryTesterGridView.Columns[4].DefaultCellStyle.Format = "N1";
            // ResumeLayout(false) followed by PerformLayout applies the column changes batched
            // since SuspendLayout in a single layout pass.
            batteryTesterGridView.ResumeLayout(false);
            batteryTesterGridView.PerformLayout();

            // Data sniffer grid
            DataGridViewCellStyle snifferHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCheckBoxColumn snifferSelectColumn = new DataGridViewCheckBoxColumn();
            snifferSelectColumn.HeaderText = "Select";
            snifferSelectColumn.Name = "Select";
            snifferSelectColumn.Width = 15;
            dataSnifferGridView.SuspendLayout();
            dataSnifferGridView.Columns.Clear();
            // The sniffer grid is laid out exactly like the tester grid and reuses the tester
            // width and name arrays, so changing those arrays changes both grids.
            dataSnifferGridView.ColumnCount = 11;
            dataSnifferGridView.ColumnHeadersVisible = true;
            dataSnifferGridView.Columns.Insert(0, snifferSelectColumn);
            snifferHeaderStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            dataSnifferGridView.RowHeadersWidth = 27;
            dataSnifferGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            for (int col = 0; col < dataSnifferGridView.Columns.Count; col++)
            {
                dataSnifferGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataSnifferGridView.ColumnHeadersDefaultCellStyle = snifferHeaderStyle;
            dataSnifferGridView.AllowUserToResizeColumns = false;
            for (int col = 0; col < testerColumnWidths.Length; col++)
            {
                dataSnifferGridView.Columns[col].Width = testerColumnWidths[col];
            }
            for (int col = 0; col < testerColumnNames.Length; col++)
            {
                dataSnifferGridView.Columns[col + 1].Name = testerColumnNames[col];
            }
            dataSnifferGridView.Rows.Clear();
            dataSnifferGridView.RowCount = 256;
            for (int col = 1; col <= 10; col++)
            {
                dataSnifferGridView.Columns[col].ReadOnly = true;
            }
            dataSnifferGridView.AllowUserToAddRows = false;
            dataSnifferGridView.Columns[2].DefaultCellStyle.Format = "N3";
            dataSnifferGridView.Columns[3].DefaultCellStyle.Format = "N3";
            dataSnifferGridView.Columns[4].DefaultCellStyle.Format = "N1";
            dataSnifferGridView.ResumeLayout(false);
            dataSnifferGridView.PerformLayout();

            // Logos and connection diagrams
            ResourceManager resources = new ResourceManager("Balancer.src.diag_form", System.Reflection.Assembly.GetExecutingAssembly());
            // The same Image object is given to all four logo picture boxes below, so they share
            // one instance.
            Image logo = (Image)resources.GetObject("BraratiaEnergyLogo");
            string copyrightNotice = "© Braratia Energy 2025. All rights reserved. Licensed for authorized industrial use only. Redistribution or reverse enginering is prohibited. Ensure proper training before using this tool and refer to the technical documentation.";
            label26.Text = copyrightNotice;
            pictureBox1.Image = logo;
            label27.Text = copyrightNotice;
            pictureBox2.Image = logo;
            label28.Text = copyrightNotice;
            pictureBox3.Image = logo;
            label15.Text = copyrightNotice;
            pictureBox4.Image = logo;
            pictureBox5.Image = (Image)resources.GetObject("LiNGST_connection");
            pictureBox6.Image = (Image)resources.GetObject("LiNGST_connection_BatteryTester");
            pictureBox7.Image = (Image)resources.GetObject("LiNGST_connection_BMSTester");

            string[] batteryPresets = new string[]
            {
                "Lithium NG Battery 12,8V/100Ah (0xA602)",
                "Lithium NG Battery 12,8V/105Ah (0xA60E)",
                "Lithium NG Battery 12,8V/150Ah (0xA603)",
                "Lithium NG Battery 12,8V/200Ah (0xA605)",
                "Lithium NG Battery 12,8V/210Ah (0xA60F)",
                "Lithium NG Battery 12,8V/300Ah (0xA60B)",
                "Lithium NG Battery 25,6V/100Ah (0xA607)",
                "Lithium NG Battery 25,6V/105Ah (0xA610)",
                "Lithium NG Battery 25,6V/200Ah (0xA60C)",
                "Lithium NG Battery 25,6V/210Ah (0xA611)",
                "Lithium NG Battery 25,6V/300Ah (0xA60A)",
                "Lithium NG Battery 51,2V/100Ah (0xA60D)",
                "Lithium NG Battery 51,2V/105Ah (0xA612)"
            };
            // AddRange appends, so any items already set in the designer stay ahead of these
            // presets.
            cbBatteryPresets.Items.AddRange(batteryPresets);

            // Calibration grid
            int[] calibrationColumnWidths = new int[] { 50, 50, 50, 50, 50, 50, 60, 60, 70, 40, 50 };
            // Unlike the tester grids, this grid has no checkbox column, so names and widths map
            // straight onto columns 0 to 10.
            string[] calibrationColumnNames = new string[] { "Cell ID", "Voltage", "Current", "V gain", "I gain", "I Offset", "Capacity", "Measure", "Serial", "Status", "HWrev" };
            calibrationGridView.SuspendLayout();
            calibrationGridView.Columns.Clear();
            calibrationGridView.ColumnCount = 11;
            calibrationGridView.ColumnHeadersVisible = true;
            testerHeaderStyle.Font = new Font("Verdana", 8F, FontStyle.Bold);
            calibrationGridView.ColumnHeadersDefaultCellStyle = testerHeaderStyle;
            calibrationGridView.RowHeadersWidth = 27;
            for (int col = 0; col < calibrationColumnWidths.Length; col++)
            {
                calibrationGridView.Columns[col].Width = calibrationColumnWidths[col];
            }
            for (int col = 0; col < calibrationColumnNames.Length; col++)
            {
                calibrationGridView.Columns[col].Name = calibrationColumnNames[col];
            }
            calibrationGridView.Rows.Clear();
            calibrationGridView.RowCount = 256;
            // All 11 columns, 0 through 10, are read-only, so nothing in this grid can be edited
            // in place.
            for (int col = 0; col <= 10; col++)
            {
                calibrationGridView.Columns[col].ReadOnly = true;
            }
            calibrationGridView.AllowUserToAddRows = false;
            // Columns 1 and 2 (Voltage, Current) show three decimals here, one index lower than in
            // the tester grids because there is no checkbox column.
            calibrationGridView.Columns[1].DefaultCellStyle.Format = "N3";
            calibrationGridView.Columns[2].DefaultCellStyle.Format = "N3";
            calibrationGridView.ResumeLayout(false);
            calibrationGridView.PerformLayout();

            // Simulator defaults
            TrackBar[] voltageTrackbars = new TrackBar[]
            {
                mVTrackbarCell1, mVTrackbarCell2, mVTrackbarCell3, mVTrackbarCell4,
                mVTrackbarCell5, mVTrackbarCell6, mVTrackbarCell7, mVTrackbarCell8,
                mVTrackbarCell9, mVTrackbarCell10, mVTrackbarCell11, mVTrackbarCell12,
                mVTrackbarCell13, mVTrackbarCell14, mVTrackbarCell15, mVTrackbarCell16
            };
            TrackBar[] tempTrackbars = new TrackBar[]
            {
                TempTrackbarCell1, TempTrackbarCell2, TempTrackbarCell3, TempTrackbarCell4,
                TempTrackbarCell5, TempTrackbarCell6, TempTrackbarCell7, TempTrackbarCell8,
                TempTrackbarCell9, TempTrackbarCell10, TempTrackbarCell11, TempTrackbarCell12,
                TempTrackbarCell13, TempTrackbarCell14, TempTrackbarCell15, TempTrackbarCell16
            };
            Control[] voltageTextBoxes = new Control[]
            {
                tbCell1Voltage, tbCell2Voltage, tbCell3Voltage, tbCell4Voltage,
                tbCell5Voltage, tbCell6Voltage, tbCell7Voltage, tbCell8Voltage,
                tbCell9Voltage, tbCell10Voltage, tbCell11Voltage, tbCell12Voltage,
                tbCell13Voltage, tbCell14Voltage, tbCell15Voltage, tbCell16Voltage
            };
            Control[] tempTextBoxes = new Control[]
            {
                tbTemp1, tbTemp2, tbTemp3, tbTemp4,
                tbTemp5, tbTemp6, tbTemp7, tbTemp8,
                tbTemp9, tbTemp10, tbTemp11, tbTemp12,
                tbTemp13, tbTemp14, tbTemp15, tbTemp16
            };
            for (int cell = 0; cell < voltageTrackbars.Length; cell++)
            {
                // Each assigned value must lie within the trackbar's Minimum and Maximum set in
                // the designer, or TrackBar.Value throws ArgumentOutOfRangeException.
                voltageTrackbars[cell].Value = 3300;
            }
            CurrentTrackbar.Value = 0;
            for (int cell = 0; cell < tempTrackbars.Length; cell++)
            {
                tempTrackbars[cell].Value = 200;
            }
            // The text boxes are filled from the trackbars, not from literals, so they show the
            // values just set: 3300 for each voltage box and 0 for current.
            for (int cell = 0; cell < voltageTextBoxes.Length; cell++)
            {
                voltageTextBoxes[cell].Text = Convert.ToString(voltageTrackbars[cell].Value);
            }
            tbBatCurrent.Text = Convert.ToString(CurrentTrackbar.Value);
            for (int cell = 0; cell < tempTextBoxes.Length; cell++)
            {
                // Temperature trackbars work in tenths and the box shows the value after integer
                // division by 10, so 200 shows as 20, and a value like 205 would also show 20
                // because the remainder is dropped.
                tempTextBoxes[cell].Text = Convert.ToString(tempTrackbars[cell].Value / 10);
            }
            tbNumBat.Text = Convert.ToString(1);
            // The parallel-battery box copies tbNumBat's text, so both start at "1".
            tbSentBMSInfoBattInParallel.Text = tbNumBat.Text;
            tbSetting.Text = "5";
            // Runs after the grids and simulator are set up and adds labels to MetricsMatrix; each
            // call adds new labels, so it runs once here.
            setDefaultMetricsMatrixData();
            listBox1.Items.Clear();
        }

        public void limited()
        {
        }

        private void setupHidingOfTabs()
        {
            // The overlay is stored in Globals, so code outside this form can reach it; calling
            // this method again would replace the stored reference and add a second overlay to the
            // form.
            Globals.overlay = new OverlayControl();

            Point tabLocation = tabControl1.Location;
            // Places the overlay 3 px right of tabControl1's top-left corner and sizes it to a 420
            // by 21 strip along the top edge of the tab control.
            Globals.overlay.Location = new Point(
                tabLocation.X + 3,
                tabLocation.Y);
            Globals.overlay.Size = new Size(420, 21);
            Controls.Add(Globals.overlay);
            // BringToFront sets its z-order above tabControl1, but it stays hidden until something
            // sets Visible to true.
            Globals.overlay.BringToFront();
            Globals.overlay.Visible = false;
        }

        private void setDefaultMetricsMatrixData()
        {
            string[] RowHeaders = new string[] { "0-10% SoC", "10-30% SoC", "30-70% SoC", "70-90% SoC", "90-100% SoC" };
            // Fills column 0 of rows 1 to 25 by cycling through the five SoC bands: i = 1 gives
            // index 0, i = 5 gives index 4, and i = 6 starts again at index 0, so rows form five
            // blocks of five.
            for (int i = 1; i <= 25; i++)
            {
                int rowIndex = (i - 1) % RowHeaders.Length;
                Label label = new Label();
                label.Text = RowHeaders[rowIndex];
                label.Dock = DockStyle.Fill;
                label.Font = new Font("Segoe UI", 8F);
                label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                label.BackColor = Color.Transparent;

                MetricsMatrix.Controls.Add(label, 0, i);
            }

            string[] colHeaders = new string[] { "0-0.5C", "0.5-1C", "1.0-1.5C", "1.5-2.0C", ">2.0C" };
            Label colLabel1 = new Label();
            colLabel1.Text = colHeaders[0];
            colLabel1.Dock = DockStyle.Fill;
            colLabel1.Font = new Font("Segoe UI", 8F);
            colLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            colLabel1.BackColor = Color.Transparent;
            // Each C-rate label goes in column 5 on the first row of a five-row block (rows 1, 6,
            // 11, 16, 21), so each block of SoC rows sits beside one C-rate range.
            MetricsMatrix.Controls.Add(colLabel1, 5, 1);

            Label colLabel2 = new Label();
            colLabel2.Text = colHeaders[1];
            colLabel2.Dock = DockStyle.Fill;
            colLabel2.Font = new Font("Segoe UI", 8F);
            colLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            colLabel2.BackColor = Color.Transparent;
            MetricsMatrix.Controls.Add(colLabel2, 5, 6);

            Label colLabel3 = new Label();
            colLabel3.Text = colHeaders[2];
            colLabel3.Dock = DockStyle.Fill;
            colLabel3.Font = new Font("Segoe UI", 8F);
            colLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            colLabel3.BackColor = Color.Transparent;
            MetricsMatrix.Controls.Add(colLabel3, 5, 11);

            Label colLabel4 = new Label();
            colLabel4.Text = colHeaders[3];
            colLabel4.Dock = DockStyle.Fill;
            colLabel4.Font = new Font("Segoe UI", 8F);
            colLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            colLabel4.BackColor = Color.Transparent;
            MetricsMatrix.Controls.Add(colLabel4, 5, 16);

            Label colLabel5 = new Label();
            colLabel5.Text = colHeaders[4];
            colLabel5.Dock = DockStyle.Fill;
            colLabel5.Font = new Font("Segoe UI", 8F);
            colLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            colLabel5.BackColor = Color.Transparent;
            MetricsMatrix.Controls.Add(colLabel5, 5, 21);

            string[] tempRanges = new string[] { "<0C°", "0-20C°", "20-40C°", "40-60C°" };
            // Row 0 holds the four temperature range headers in columns 1 to 4, matching the data
            // columns next to the SoC labels.
            for (int j = 1; j < 5; j++)
            {
                Label tempRangeLabel = new Label();
                tempRangeLabel.Text = tempRanges[j - 1];
                tempRangeLabel.Dock = DockStyle.Fill;
                tempRangeLabel.Font = new Font("Segoe UI", 8F);
                tempRangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                tempRangeLabel.BackColor = Color.Transparent;
                MetricsMatrix.Controls.Add(tempRangeLabel, j, 0);
            }
        }
        private void requestMetrics(int instance_id)
        {
            // When called off the UI thread, Invoke runs addItemToMetricsConsoleListBox on the UI
            // thread and waits for it; only the direct branch below also scrolls the list to the
            // newest entry.
            if (listBox4.InvokeRequired)
            {
                object[] parameter = { "Fetching instance " + Convert.ToString(instance_id) };
                listBox4.Invoke(new AddItemToListboxDelegate(addItemToMetricsConsoleListBox), parameter);
            }
            else
            {
                listBox4.Items.Add("Fetching instance " + Convert.ToString(instance_id));
                listBox4.TopIndex = listBox4.Items.Count - 1;
            }
            // Convert.ToInt16 throws for values outside the Int16 range, and the casts keep only
            // the low eight bits, so 300 (0x12C) becomes 44 (0x2C) in byte 4.
            sbyte instanceID = (sbyte)(Convert.ToInt16(instance_id));
            byte[] HexCommand = new byte[19];
            HexCommand[0] = 0xAA;
            HexCommand[1] = 0x50;
            HexCommand[2] = 0x01;
            HexCommand[3] = 0x0D;
            HexCommand[4] = (byte)instanceID;
            // Bytes 5 to 16 are six identical pairs of 4 and 0.
            HexCommand[5] = 4;
            HexCommand[6] = 0;
            HexCommand[7] = 4;
            HexCommand[8] = 0;
            HexCommand[9] = 4;
            HexCommand[10] = 0;
            HexCommand[11] = 4;
            HexCommand[12] = 0;
            HexCommand[13] = 4;
            HexCommand[14] = 0;
            HexCommand[15] = 4;
            HexCommand[16] = 0;
            // Byte 17 is zero before calcCRC runs, and calcCRC is given length 18, one less than
            // the frame, so the final 0xCC byte is outside that count.
            HexCommand[17] = 0x00;
            HexCommand[18] = 0xCC;
            calcCRC(HexCommand, HexCommand.Length - 1);
            // The frame is 19 bytes long.
            sendHexBmsCmd(HexCommand, HexCommand.Length);
        }

        private void requestAllMetrics()
        {
            // The display and the Globals cursor are reset before counting, so results from an
            // earlier fetch do not mix with the new run.
            resetMetricsDisplay();
            Globals.nrOfInstances = 0;

            for (int instanceID = 0; instanceID < batteryTesterGridView.Rows.Count; instanceID++)
            {
                // A row counts as an instance only if its Cell ID cell (column 1) is neither null
                // nor an empty string; rows left blank among the 256 are skipped.
                if ((batteryTesterGridView.Rows[instanceID].Cells[1].Value != null) &&
                    Convert.ToString(batteryTesterGridView.Rows[instanceID].Cells[1].Value) != "")
                {
                    Globals.nrOfInstances++;
                }
            }
            // Instance IDs start at 1 rather than at row index 0, and this method sends the
            // request for the first instance only.
            Globals.instanceIDToFetch = 1;
            Globals.activeMetricsFileName = "";
            Globals.selectedMetricInstanceToDisplay = 0;
            Globals.selectedMetricsFileToDisplay = "";
            Globals.selectedMetricsFileNrOfInstances = 0;
            requestMetrics(Globals.instanceIDToFetch);
        }

        private void incrementSelectedMetricToDisplay()
        {
            // Keeps the index at or below the file's instance count and redraws only when it
            // actually moves; for example, with 3 instances and the index at 3 it stays at 3 and
            // nothing is redrawn.
            if (Globals.selectedMetricInstanceToDisplay + 1 <= Globals.selectedMetricsFileNrOfInstances)
            {
                Globals.selectedMetricInstanceToDisplay++;
                displayMetricData();
            }
            else
            {
                // When the count is 0, as right after requestAllMetrics, this sets the index to 0
                // without a redraw.
                Globals.selectedMetricInstanceToDisplay = Globals.selectedMetricsFileNrOfInstances;
            }
        }
        private void decrementSelectedMetricToDisplay()
        {
            // The lower bound is 1, so an index of 0 left by requestAllMetrics is raised to 1 here
            // without a redraw.
            if (Globals.selectedMetricInstanceToDisplay - 1 >= 1)
            {
                Globals.selectedMetricInstanceToDisplay--;
                displayMetricData();
            }
            else
            {
                Globals.selectedMetricInstanceToDisplay = 1;
            }
        }

        private void DragDropParseMetricsFile(object sender, DragEventArgs e)
        {
            // Only the first dropped path whose name ends in the three letters txt is used; the
            // check is case-sensitive and the loop stops after the first match.
            string[] datafiles = ((string[])(e.Data.GetData(DataFormats.FileDrop, false)));
            for (int i = 0; i < datafiles.Length; i++)
            {
                if (datafiles[i].EndsWith("txt"))
                {
                    Globals.selectedMetricsFileToDisplay = datafiles[i];
                    displayMetricData();
                    break;
                }
            };
        }

        private void releaseResources()
        {
            // The timers are stopped before the port closes, so their handlers do not start work
            // on a closing port.
            timer1.Enabled = false;
            timer2.Enabled = false;
            serialPort1.Close();
            timer1.Enabled = false;
            timer2.Enabled = false;
            if (rxQ != null)
            {
                if (rxQ is IDisposable)
                {
                    ((IDisposable)rxQ).Dispose();
                }
                // rxQ is set to null afterwards, so any code that runs after this method must
                // check rxQ for null before using it.
                rxQ = null;
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
