/*
 * Declares the state of the diag_form window class as fields, with no methods. Most fields
 * reference Windows Forms controls: tab pages, grids, text boxes, track bars, check boxes and
 * per-cell group boxes. There are also a serial port, several UI timers, two untyped queues, and
 * counters and markers kept as plain value fields. Control and component fields stay null until
 * code assigns them. Value fields start at zero or false unless they have an initializer. Field
 * order here has no effect on the on-screen layout or z-order, which come from how the controls
 * are added and positioned.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using LithiumTester;


namespace DiagTool
{
    public partial class diag_form : Form
    {
        private scope scope1;
        private GroupBox groupBox1;
        private GroupBox groupBox17;
        private ListBox listBox2;
        private GroupBox groupBox21;
        private Label label143;
        private Button button12;
        private Button button13;
        private Button button14;
        private ListBox listBox4;
        private Label label145;
        private TextBox tbLifeSpan;
        private GroupBox groupBox18;
        private TableLayoutPanel MetricsMatrix;
        private Label label101;
        private Label label103;
        private Label label102;
        private GroupBox groupBox19;
        private TextBox tbIR175_200;
        private Label label127;
        private TextBox tbIR150_175;
        private Label label128;
        private TextBox tbIR130_150;
        private Label label129;
        private TextBox tbIR120_130;
        private Label label130;
        private TextBox tbIR110_120;
        private Label label131;
        private TextBox tbIR100_110;
        private Label label132;
        private TextBox tbIR200_225;
        private Label label124;
        private TextBox tbSecsInSub01C;
        private Label label125;
        private TextBox tbSecsInOvervoltage;
        private Label label126;
        private TextBox tbSecsInUndervoltage;
        private Label label123;
        private TextBox tbCyclesBeforeEOL;
        private Label label104;
        private TextBox tbIROver225;
        private Label label133;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label34;
        private Label label36;
        private TextBox tbSentBMSInfoBattInParallel;
        private Label label39;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private Label label40;
        private Label RecordingActiveLabelDataSniffer;
        private Label label46;
        private Label label48;
        /// <summary>
        /// The data sniffer recording controls here (preset box, interval spinner, record button,
        /// toggle box and ten field check boxes) each have a counterpart without the DataSniffer
        /// suffix further down. They are separate objects, so a value set on one set is not seen by
        /// the other.
        /// </summary>
        private NumericUpDown numericUpDownDataSniffer;
        private Label label73;
        private ComboBox cbRecordingPresetDataSniffer;
        private Label label74;
        private Label SavedToLabelDataSniffer;
        private Button btnRecordDataSniffer;
        private CheckBox cbToggleSelectionDataSniffer;
        private CheckBox cbBatteryTesterProdIDDataSniffer;
        private CheckBox cbBatteryTesterBootloaderDataSniffer;
        private CheckBox cbBatteryTesterFirmwareDataSniffer;
        private CheckBox cbBatteryTesterSerialDataSniffer;
        private CheckBox cbBatteryTesterStatusDataSniffer;
        private CheckBox cbBatteryTesterBalDataSniffer;
        private CheckBox cbBatteryTesterTempDataSniffer;
        private CheckBox cbBatteryTesterCurrentDataSniffer;
        private CheckBox cbBatteryTesterVoltageDataSniffer;
        private CheckBox cbBatteryTesterRecordIDDataSniffer;
        /// <summary>
        /// The timer types are written as System.Windows.Forms.Timer because System.Threading is
        /// also imported and has its own Timer type. A bare Timer would be an ambiguous reference
        /// and would not compile. A Forms timer raises Tick on the UI thread, so Tick handlers may
        /// touch controls directly, and a slow handler delays the window's painting and input.
        /// </summary>
        private System.Windows.Forms.Timer RecordingTimerDataSniffer;
        private Button btnToggleFormattingMetrics;
        private System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// A designer-style container. Timers and the serial port are components that can be
        /// registered with an IContainer, so that disposing the container disposes them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so other classes can read or set it directly. The explicit false matches the
        /// default a bool field gets anyway.
        /// </summary>
        public bool m_limited = false;
        /// <summary>
        /// Non-generic System.Collections.Queue, so items are stored as object and value types are
        /// boxed on Enqueue. A cast is needed on Dequeue. Queue instance members are not
        /// synchronized, so filling it on one thread and emptying it on another needs a lock or a
        /// Queue.Synchronized wrapper.
        /// </summary>
        Queue rxQ = new Queue();
        /// <summary>
        /// Same non-generic, unsynchronized Queue type as rxQ, but a separate instance. Items put
        /// in one are never seen in the other.
        /// </summary>
        Queue textQ = new Queue();
        /// <summary>
        /// The value is set once by the initializer. The field is not readonly, so any code in the
        /// class can replace the handle.
        /// </summary>
        IntPtr h_Wnd = (IntPtr)(0xffff); /* broadcast */
        /// <summary>
        /// A string field with no initializer, so it is null, not empty, until something assigns
        /// it. Code that reads it before then must allow for null.
        /// </summary>
        string textCaption;
        /// <summary>
        /// An int starting at 0. Incremented past 2147483647 in the default unchecked context, it
        /// wraps to -2147483648.
        /// </summary>
        int vregSequence;
        /// <summary>
        /// Both vreg markers are ushort, so they hold 0 to 65535 and start at 0. A marker still at
        /// 0 cannot be told apart from a real value of 0 by the field alone.
        /// </summary>
        ushort vregLastWritten;
        ushort vregLastRequested;
        /// <summary>
        /// A char with no initializer starts as '\0'.
        /// </summary>
        char hexLastRequest;
        /// <summary>
        /// Starts false, since bool fields default to false.
        /// </summary>
        bool lockPortSelection;
        /// <summary>
        /// A byte index, 0 to 255. In the default unchecked context, adding 1 to 255 gives 0.
        /// </summary>
        byte hexIndex;
        byte customStateInfo;
        /// <summary>
        /// A ushort array reference that is null until assigned. Reading its Length or an element
        /// before then throws NullReferenceException.
        /// </summary>
        ushort[] activeQuery;
        byte queryMode;
        ushort deviceId;
        /// <summary>
        /// An int with no initializer, so it starts at 0.
        /// </summary>
        int m_cmdCalHelpCallback;
        /// <summary>
        /// Byte arithmetic assigned back to a byte field wraps modulo 256 in the default unchecked
        /// context. For example, a running sum of 250 plus a byte of 10 stores 4, not 260.
        /// </summary>
        byte textChecksum;
        /// <summary>
        /// The three frame counters are ints starting at 0. They are independent, so their sum is
        /// only a total if each frame bumps exactly one of them.
        /// </summary>
        int textFrameCountOk;
        int textFrameCountError;
        int textFrameCountIssue;
        /// <summary>
        /// Static, so one 256-byte array (0x100) is shared by every diag_form instance. It is
        /// created when the type is first initialized and starts all zero. The field is not
        /// readonly and array elements are writable, so a change made through one form is seen by
        /// all the others.
        /// </summary>
        static byte[] wakeupBuffer = new byte[0x100];
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private GroupBox groupBox14;
        private TableLayoutPanel tableLayoutPanel9;
        private Label label86;
        private TextBox textBox6;
        private Label label87;
        private TextBox textBox4;
        private Label label105;
        private Label label106;
        private TextBox textBox5;
        private Label label107;
        private Label label108;
        private Label label109;
        private Label label110;
        private Label label111;
        private Label label112;
        private Label label113;
        private Label label114;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox9;
        private TextBox textBox10;
        private TextBox textBox11;
        private TextBox textBox12;
        private Label label115;
        private Label label116;
        private Label label117;
        private TextBox textBox13;
        private Label label118;
        private Label label119;
        private Label label120;
        private Label label121;
        private Label label122;
        /// <summary>
        /// Tab page fields like this one are separate from tabControl1. A page only appears as a
        /// tab once it is added to the control's TabPages collection.
        /// </summary>
        private TabPage tabBMS;
        private TextBox textBalSetP;
        private TextBox textBatV;
        private Label label91;
        private Label label89;
        /// <summary>
        /// batteryTesterGridView, calibrationGridView and dataSnifferGridView are three distinct
        /// DataGridView fields. Rows or columns set on one do not appear in the others.
        /// </summary>
        private DataGridView batteryTesterGridView;
        private TabPage tabCalibration;
        private DataGridView calibrationGridView;
        private Label label43;
        private Label label45;
        private Label label58;
        private Label label59;
        private TextBox txtVoltageMeas;
        private TextBox txtCurrentHighMeas;
        private Button cmdCalVoltage;
        private Button cmdCalOffset;
        private Button cmdCalHighCurrent;
        private Label label19;
        private TabPage tabActions;
        private GroupBox groupBox8;
        private Button button3;
        private Button cmdBootloader;
        private Button button2;
        private Button cmdResetMicro;
        private TabPage tabConnection;
        private GroupBox groupBox6;
        private Button cmdDisconnect;
        private ComboBox comboBox1;
        private Label label18;
        /// <summary>
        /// The single TabControl field. Tab pages declared in this class are shown only if they are
        /// placed in its TabPages.
        /// </summary>
        private TabControl tabControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label4;
        private GroupBox groupBox3;
        private Button button1;
        private Label label3;
        private Label label6;
        private Label label5;
        private TextBox tbTotalCurrent;
        private Label label10;
        private Label label13;
        private Label label12;
        private Label label11;
        private Button buttonSendFw;
        private Button buttonEnterBoot;
        private Button buttonEndUpdate;
        private Button buttonStartUpdate;
        private Button cmdSaveCal;
        /// <summary>
        /// fwtimer, timerUpdater, timer1, timer2, RecordingTimer, RecordingTimerDataSniffer and
        /// timerBMS are all separate Forms timers. Each has its own Interval and Enabled state, so
        /// stopping one leaves the others running.
        /// </summary>
        private System.Windows.Forms.Timer fwtimer;
        private ListBox listBox1;
        private System.Windows.Forms.Timer timerUpdater;
        private Label label2;
        private ComboBox sysVoltage;
        private Label label7;
        private TabPage tabBattery;
        /// <summary>
        /// The cell-1 voltage text box, its millivolt label and its track bar are private. The
        /// cell-1 temperature controls and every control of cells 2 to 16 are public, so only the
        /// cell-1 voltage controls are hidden from other classes.
        /// </summary>
        private TextBox tbCell1Voltage;
        private Label mVCell1Label;
        private TrackBar mVTrackbarCell1;
        private Label label22;
        private Label label23;
        private TextBox tbBatCurrent;
        private TrackBar CurrentTrackbar;
        private TextBox tbNumBat;
        /// <summary>
        /// Public fields let other classes read or replace these control references. A reassigned
        /// field no longer points at the control shown on the form unless that control is also
        /// swapped in the form's controls.
        /// </summary>
        public Label TempCell1Label;
        public TextBox tbTemp1;
        public TrackBar TempTrackbarCell1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private TextBox tbBmsCurrent;
        private TextBox tbBmsVoltage;
        private TextBox tbBmsPid;
        private TextBox tbBmsSerial;
        private Label label38;
        private Label label37;
        private Label label35;
        private Label label33;
        private Label label42;
        private Label label41;
        private Label label51;
        private Label label50;
        private TextBox tbSetting;
        private TextBox tbSerial;
        private Label label47;
        private Button buttonSetParams;
        private GroupBox groupBox5;
        private Label label53;
        private Label label52;
        private TextBox tbCapacity;
        private Label label49;
        private Label label54;
        private Label label56;
        private Label label55;
        private TabPage tabSniffer;
        private Button button5;
        private Button button4;
        private DataGridView dataSnifferGridView;
        private GroupBox groupBox7;
        private Label label57;
        private Label label60;
        private Label label61;
        private TextBox tbSnifferBMSsetpoint;
        private TextBox tbSnifferBMSa;
        private TextBox tbSnifferBMSv;
        private TextBox tbSnifferBMSstatus;
        private TextBox tbSnifferBMSpid;
        private TextBox tbSnifferBMSSerial;
        private Label label62;
        private Label label63;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label68;
        private Button button7;
        private Button button6;
        private Label label67;
        private TextBox tbProdID;
        private Label label69;
        private Button DefaultCurrentGain;
        private Button ZeroCurrentCalibration;
        private Button DecCurrentGain;
        private Button IncCurrentGain;
        private Button button8;
        private Label label70;
        private ComboBox cbFwVersion;
        private Label label72;
        private Label label71;
        private Label BatteryPresetsLabel;
        private ComboBox cbBatteryPresets;
        private GroupBox groupBox9;
        private GroupBox Cell4GroupBox;
        /// <summary>
        /// The Cell4 group box itself is private, while its track bars, text boxes and labels are
        /// public. Other classes can reach the cell-4 inner controls but not the box that contains
        /// them.
        /// </summary>
        public TrackBar TempTrackbarCell4;
        public TextBox tbTemp4;
        public Label TempCell4Label;
        public Label mVCell4Label;
        public TextBox tbCell4Voltage;
        public TrackBar mVTrackbarCell4;
        public GroupBox Cell3GroupBox;
        public TrackBar TempTrackbarCell3;
        public TextBox tbTemp3;
        public Label TempCell3Label;
        public Label mVCell3Label;
        public TextBox tbCell3Voltage;
        public TrackBar mVTrackbarCell3;
        public GroupBox Cell2GroupBox;
        public TrackBar TempTrackbarCell2;
        public TextBox tbTemp2;
        public Label TempCell2Label;
        public Label mVCell2Label;
        public TextBox tbCell2Voltage;
        public TrackBar mVTrackbarCell2;
        /// <summary>
        /// The Cell1, Cell2, Cell3 and Cell5 to Cell16 group boxes are public. Together with the
        /// private Cell4 box, there is one group box field for each of sixteen cells.
        /// </summary>
        public GroupBox Cell1GroupBox;
        /// <summary>
        /// The cells are declared in the order 4, 3, 2, 1, then 16 down to 5. Declaration order has
        /// no effect on the position or tab order of the controls.
        /// </summary>
        public GroupBox Cell16GroupBox;
        public TrackBar TempTrackbarCell16;
        public TextBox tbTemp16;
        public Label TempCell16Label;
        public Label mVCell16Label;
        public TextBox tbCell16Voltage;
        public TrackBar mVTrackbarCell16;
        public GroupBox Cell15GroupBox;
        public TrackBar TempTrackbarCell15;
        public TextBox tbTemp15;
        public Label TempCell15Label;
        public Label mVCell15Label;
        public TextBox tbCell15Voltage;
        public TrackBar mVTrackbarCell15;
        public GroupBox Cell14GroupBox;
        public TrackBar TempTrackbarCell14;
        public TextBox tbTemp14;
        public Label TempCell14Label;
        public Label mVCell14Label;
        public TextBox tbCell14Voltage;
        public TrackBar mVTrackbarCell14;
        public GroupBox Cell13GroupBox;
        public TrackBar TempTrackbarCell13;
        public TextBox tbTemp13;
        public Label TempCell13Label;
        public Label mVCell13Label;
        public TextBox tbCell13Voltage;
        public TrackBar mVTrackbarCell13;
        public GroupBox Cell12GroupBox;
        public TrackBar TempTrackbarCell12;
        public TextBox tbTemp12;
        public Label TempCell12Label;
        public Label mVCell12Label;
        public TextBox tbCell12Voltage;
        public TrackBar mVTrackbarCell12;
        public GroupBox Cell11GroupBox;
        public TrackBar TempTrackbarCell11;
        public TextBox tbTemp11;
        public Label TempCell11Label;
        public Label mVCell11Label;
        public TextBox tbCell11Voltage;
        public TrackBar mVTrackbarCell11;
        public GroupBox Cell10GroupBox;
        public TrackBar TempTrackbarCell10;
        public TextBox tbTemp10;
        public Label TempCell10Label;
        public Label mVCell10Label;
        public TextBox tbCell10Voltage;
        public TrackBar mVTrackbarCell10;
        public GroupBox Cell9GroupBox;
        public TrackBar TempTrackbarCell9;
        public TextBox tbTemp9;
        public Label TempCell9Label;
        public Label mVCell9Label;
        public TextBox tbCell9Voltage;
        public TrackBar mVTrackbarCell9;
        public GroupBox Cell8GroupBox;
        public TrackBar TempTrackbarCell8;
        public TextBox tbTemp8;
        public Label TempCell8Label;
        public Label mVCell8Label;
        public TextBox tbCell8Voltage;
        public TrackBar mVTrackbarCell8;
        public GroupBox Cell7GroupBox;
        public TrackBar TempTrackbarCell7;
        public TextBox tbTemp7;
        public Label TempCell7Label;
        public Label mVCell7Label;
        public TextBox tbCell7Voltage;
        public TrackBar mVTrackbarCell7;
        public GroupBox Cell6GroupBox;
        public TrackBar TempTrackbarCell6;
        public TextBox tbTemp6;
        public Label TempCell6Label;
        public Label mVCell6Label;
        public TextBox tbCell6Voltage;
        public TrackBar mVTrackbarCell6;
        public GroupBox Cell5GroupBox;
        public TrackBar TempTrackbarCell5;
        public TextBox tbTemp5;
        public Label TempCell5Label;
        public Label mVCell5Label;
        public TextBox tbCell5Voltage;
        public TrackBar mVTrackbarCell5;
        private TextBox tbCellType;
        private Label SeriesParallelLabel;
        private Label nrOfBatteriesLabel;
        private Label Max16BattLabel;
        private Button btnResetCells;
        /// <summary>
        /// RecordingLabel, SavedToLabel, RecordingActiveLabel, btnRecord, cbRecordingPreset and
        /// numericUpDown1 are the unsuffixed counterparts of the DataSniffer recording controls.
        /// Each group keeps its own text and values.
        /// </summary>
        private Label RecordingLabel;
        private Label SavedToLabel;
        private Button btnRecord;
        private System.Windows.Forms.Timer RecordingTimer;
        private CheckBox cbBatteryTesterBal;
        private CheckBox cbBatteryTesterTemp;
        private CheckBox cbBatteryTesterCurrent;
        private CheckBox cbBatteryTesterVoltage;
        private CheckBox cbBatteryTesterRecordID;
        private CheckBox cbBatteryTesterProdID;
        private CheckBox cbBatteryTesterBootloader;
        private CheckBox cbBatteryTesterFirmware;
        private CheckBox cbBatteryTesterSerial;
        private CheckBox cbBatteryTesterStatus;
        private Label label8;
        private ComboBox cbRecordingPreset;
        private Label label9;
        /// <summary>
        /// A NumericUpDown holds a decimal Value bounded by its Minimum and Maximum. Code that
        /// needs an integer interval from it must convert that decimal.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Label label14;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private Label RecordingActiveLabel;
        private CheckBox cbToggleSelection;
        private Label label1;
        private CheckBox cbForceUpdate;
        /// <summary>
        /// The sent-BMS-info box groups three text boxes for bank values and four picture boxes
        /// with labels. A fifth text box, tbSentBMSInfoBattInParallel, and three more picture boxes
        /// are declared near the top of the class.
        /// </summary>
        private GroupBox GroupboxSentBMSInfo;
        private Label label20;
        private Label label17;
        private Label label16;
        private CheckBox CbEditAll;
        private Label label25;
        private Label label24;
        private Label label21;
        private TextBox tbSentBankAvgTemp;
        private TextBox tbSentBankCurrent;
        private TextBox tbSentBankVoltage;
        private Label label26;
        private PictureBox pictureBox1;
        private Label label27;
        private PictureBox pictureBox2;
        private Label label28;
        private PictureBox pictureBox3;
        private Label label29;
        private Label label15;
        private PictureBox pictureBox4;
        /// <summary>
        /// A CheckBox whose Checked state starts false unless set otherwise. Code that reads it
        /// sees only the current UI state at the moment of the read.
        /// </summary>
        private CheckBox cbStopSendingMeasurementRequest;
        private TabPage tabMetrics;
        /// <summary>
        /// timerBMS is the last timer field. Like the others, it does nothing until its Interval is
        /// set, it is Enabled or started, and a Tick handler is attached.
        /// </summary>
        private System.Windows.Forms.Timer timerBMS;
    }
}
