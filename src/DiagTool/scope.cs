/*
 * Shows a scope window that plots four fixed channels as line series on one chart, with two check
 * boxes per channel: one shows or hides the series, the other moves it between the left and right
 * Y axes. Callers append samples with Add by channel index, and Clear empties every series. The
 * constructor adds each channel to the chart and to the LTSpice formatter in the same order.
 * Export asks for a file name, and its extension picks the raw, text or CSV writer, each of which
 * first passes the chart series to the formatter's GrabData.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System;
using System.ComponentModel;
using System.IO;

using LTSpice;

namespace DiagTool
{
    public class scope : Form
    {
        private Button cmdClear;
        private Button cmdExport;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Formatter owned by this form; it is created in the constructor, used by every export and
        /// disposed in Dispose.
        /// </summary>
        private FormatterLTSpice lt;
        private Container components;

        public scope()
        {
            InitializeComponent();

            // chnl is the series index stored in each series Tag; y is the row position of a
            // channel's check boxes, stepping 24 pixels: 12, 36, 60, 84.
            int chnl = 0;
            int y = 12;

            lt = new FormatterLTSpice();
            lt.Init("Lithium NG Tester Scope");

            foreach (string ch in channels)
            {
                Series series1 = new Series();
                series1.ChartArea = "ChartArea1";
                series1.ChartType = SeriesChartType.Line;
                series1.Legend = "Legend1";
                series1.Name = ch;
                series1.Tag = chnl;

                // Channels whose names start with "I" (IConvL, IConvH) go on the secondary axis
                // and VCell1, VCell2 on the primary, so currents and voltages get separate scales.
                if (ch.StartsWith("I"))
                    series1.YAxisType = AxisType.Secondary;
                else
                    series1.YAxisType = AxisType.Primary;

                chart1.Series.Add(series1);

                // Show/hide box at x 600; its Tag holds the series so checkBox1_CheckedChanged can
                // find it without a lookup.
                CheckBox ckbx = new CheckBox();
                ckbx.AutoSize = false;
                ckbx.Location = new System.Drawing.Point(600, y);
                ckbx.Size = new System.Drawing.Size(160, 17);
                ckbx.TabIndex = 3;
                ckbx.Text = ch;
                ckbx.UseVisualStyleBackColor = true;
                ckbx.Checked = true;
                ckbx.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                ckbx.Tag = series1;
                ckbx.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                Controls.Add(ckbx);

                // Axis box just left of the name box, checked and labelled R when the series is on
                // the secondary axis, which matches the choice made above.
                CheckBox ckbx2 = new CheckBox();
                ckbx2.AutoSize = false;
                ckbx2.Location = new System.Drawing.Point(563, y);
                ckbx2.Size = new System.Drawing.Size(37, 17);
                ckbx2.TabIndex = 3;
                ckbx2.Text = ch.StartsWith("I") ? "R" : "L";
                ckbx2.UseVisualStyleBackColor = true;

                if (ch.StartsWith("I"))
                    ckbx2.Checked = true;
                else
                    ckbx2.Checked = false;

                ckbx2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
                ckbx2.Tag = series1;
                ckbx2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                Controls.Add(ckbx2);

                // The formatter receives channel names in the same order as the chart series are
                // added.
                lt.AddChannel(ch);

                chnl++;
                y += 24;
            }

        }

        /// <summary>
        /// Order sets the channel index used by Add: 0 VCell1, 1 VCell2, 2 IConvL, 3 IConvH.
        /// </summary>
        static string[] channels = { "VCell1", "VCell2", "IConvL", "IConvH" };

        /// <summary>
        /// channel indexes chart1.Series directly; e.g. Add(2, 1.5) appends 1.5 to IConvL, while
        /// any index of 4 or more is dropped with no error.
        /// </summary>
        public void Add(byte channel, double value)
        {
            if (channel < chart1.Series.Count)
            {
                chart1.Series[channel].Points.AddY(value);
            }
        }

        /// <summary>
        /// Removes points only; series, axis choices and visibility stay as set.
        /// </summary>
        public void Clear()
        {
            foreach (var series in chart1.Series)
            {
                series.Points.Clear();
            }
        }

        /// <summary>
        /// Returns true only when GrabData succeeds and WriteRaw does not throw; any exception is
        /// swallowed and yields false, and the finally block restores the cursor on every path.
        /// </summary>
        public bool ExportRaw(string fileName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (lt.GrabData(chart1.Series))
                {
                    lt.WriteRaw(fileName);
                    return (true);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return (false);
        }

        /// <summary>
        /// Same pattern as ExportRaw, writing text output.
        /// </summary>
        public bool ExportText(string fileName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (lt.GrabData(chart1.Series))
                {
                    lt.WriteText(fileName);
                    return (true);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return (false);
        }

        /// <summary>
        /// Same pattern as ExportRaw, writing CSV output.
        /// </summary>
        public bool ExportCsv(string fileName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (lt.GrabData(chart1.Series))
                {
                    lt.WriteCSV(fileName);
                    return (true);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return (false);
        }

        /// <summary>
        /// The finally block makes base.Dispose run even if a component or formatter dispose
        /// throws; lt is nulled so a second call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (lt != null)
                    {
                        lt.Dispose();
                        lt = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();

            this.chart1 = new Chart();
            this.cmdClear = new Button();
            this.cmdExport = new Button();
            this.saveFileDialog1 = new SaveFileDialog();

            ((ISupportInitialize)(this.chart1)).BeginInit();
            SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(12, 12);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(545, 382);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            // 
            // cmdClear
            // 
            this.cmdClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClear.Location = new System.Drawing.Point(690, 371);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(75, 23);
            this.cmdClear.TabIndex = 3;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new EventHandler(this.cmdClear_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdExport.Location = new System.Drawing.Point(609, 371);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(75, 23);
            this.cmdExport.TabIndex = 4;
            this.cmdExport.Text = "Export";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            // 
            // scope
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(777, 406);
            this.ControlBox = false;
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.chart1);
            this.Name = "scope";
            this.Text = "scope";
            ((ISupportInitialize)(this.chart1)).EndInit();
            ResumeLayout(false);

        }

        private Chart chart1;

        /// <summary>
        /// A disabled series is not drawn, but it keeps its points.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb != null)
            {
                var series = cb.Tag as Series;
                if (series != null)
                {
                    series.Enabled = cb.Checked;
                }
            }
        }

        /// <summary>
        /// Keeps the box label in step with the axis: unchecked gives L and primary, checked gives
        /// R and secondary.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb != null)
            {
                var series = cb.Tag as Series;
                if (series != null)
                {
                    if (cb.Checked == false)
                    {
                        series.YAxisType = AxisType.Primary;
                        cb.Text = "L";
                    }
                    else
                    {
                        series.YAxisType = AxisType.Secondary;
                        cb.Text = "R";
                    }
                }
            }
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            // Pre-fills the dialog with the formatter's file name when it has one.
            if (lt.GetFileName() != null)
                saveFileDialog1.FileName = lt.GetFileName();

            // Real data offers a CSV choice; complex data does not. If both flags are set, the
            // second assignment wins and CSV is not offered.
            if ((lt.GetFlags() & RawFlags.Real) > 0)
            {
                saveFileDialog1.Filter = "raw files (*.raw)|*.raw|txt files (*.txt)|*.txt|csv files (*.csv)|*.csv|All files (*.*)|*.*";
            }

            if ((lt.GetFlags() & RawFlags.Complex) > 0)
            {
                saveFileDialog1.Filter = "raw files (*.raw)|*.raw|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only the extension picks the writer, compared in lower case. Any other extension
                // writes nothing, and a failed export is reported.
                bool exported = true;
                if (Path.GetExtension(saveFileDialog1.FileName).ToLower().CompareTo(".raw") == 0)
                {
                    exported = ExportRaw(saveFileDialog1.FileName);
                }

                if (Path.GetExtension(saveFileDialog1.FileName).ToLower().CompareTo(".txt") == 0)
                {
                    exported = ExportText(saveFileDialog1.FileName);
                }

                if (Path.GetExtension(saveFileDialog1.FileName).ToLower().CompareTo(".csv") == 0)
                {
                    exported = ExportCsv(saveFileDialog1.FileName);
                }

                // exported starts true, so an extension other than the three shows no message.
                if (!exported)
                {
                    MessageBox.Show("Unable to export to " + saveFileDialog1.FileName, "Export");
                }
            }
        }
    }
}
