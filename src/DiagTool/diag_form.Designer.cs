using System;
using System.Windows.Forms;

namespace DiagTool {
	public partial class diag_form {
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabConnection = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.cmdDisconnect = new System.Windows.Forms.Button();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.label26 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tabBattery = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.Cell1GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell1Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell1 = new System.Windows.Forms.TrackBar();
			this.tbCell1Voltage = new System.Windows.Forms.TextBox();
			this.TempCell1Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell1 = new System.Windows.Forms.TrackBar();
			this.tbTemp1 = new System.Windows.Forms.TextBox();
			this.Cell2GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell2Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell2 = new System.Windows.Forms.TrackBar();
			this.tbCell2Voltage = new System.Windows.Forms.TextBox();
			this.TempCell2Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell2 = new System.Windows.Forms.TrackBar();
			this.tbTemp2 = new System.Windows.Forms.TextBox();
			this.Cell3GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell3Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell3 = new System.Windows.Forms.TrackBar();
			this.tbCell3Voltage = new System.Windows.Forms.TextBox();
			this.TempCell3Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell3 = new System.Windows.Forms.TrackBar();
			this.tbTemp3 = new System.Windows.Forms.TextBox();
			this.Cell4GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell4Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell4 = new System.Windows.Forms.TrackBar();
			this.tbCell4Voltage = new System.Windows.Forms.TextBox();
			this.TempCell4Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell4 = new System.Windows.Forms.TrackBar();
			this.tbTemp4 = new System.Windows.Forms.TextBox();
			this.Cell5GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell5Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell5 = new System.Windows.Forms.TrackBar();
			this.tbCell5Voltage = new System.Windows.Forms.TextBox();
			this.TempCell5Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell5 = new System.Windows.Forms.TrackBar();
			this.tbTemp5 = new System.Windows.Forms.TextBox();
			this.Cell6GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell6Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell6 = new System.Windows.Forms.TrackBar();
			this.tbCell6Voltage = new System.Windows.Forms.TextBox();
			this.TempCell6Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell6 = new System.Windows.Forms.TrackBar();
			this.tbTemp6 = new System.Windows.Forms.TextBox();
			this.Cell7GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell7Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell7 = new System.Windows.Forms.TrackBar();
			this.tbCell7Voltage = new System.Windows.Forms.TextBox();
			this.TempCell7Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell7 = new System.Windows.Forms.TrackBar();
			this.tbTemp7 = new System.Windows.Forms.TextBox();
			this.Cell8GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell8Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell8 = new System.Windows.Forms.TrackBar();
			this.tbCell8Voltage = new System.Windows.Forms.TextBox();
			this.TempCell8Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell8 = new System.Windows.Forms.TrackBar();
			this.tbTemp8 = new System.Windows.Forms.TextBox();
			this.Cell9GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell9Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell9 = new System.Windows.Forms.TrackBar();
			this.tbCell9Voltage = new System.Windows.Forms.TextBox();
			this.TempCell9Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell9 = new System.Windows.Forms.TrackBar();
			this.tbTemp9 = new System.Windows.Forms.TextBox();
			this.Cell10GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell10Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell10 = new System.Windows.Forms.TrackBar();
			this.tbCell10Voltage = new System.Windows.Forms.TextBox();
			this.TempCell10Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell10 = new System.Windows.Forms.TrackBar();
			this.tbTemp10 = new System.Windows.Forms.TextBox();
			this.Cell11GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell11Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell11 = new System.Windows.Forms.TrackBar();
			this.tbCell11Voltage = new System.Windows.Forms.TextBox();
			this.TempCell11Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell11 = new System.Windows.Forms.TrackBar();
			this.tbTemp11 = new System.Windows.Forms.TextBox();
			this.Cell12GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell12Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell12 = new System.Windows.Forms.TrackBar();
			this.tbCell12Voltage = new System.Windows.Forms.TextBox();
			this.TempCell12Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell12 = new System.Windows.Forms.TrackBar();
			this.tbTemp12 = new System.Windows.Forms.TextBox();
			this.Cell13GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell13Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell13 = new System.Windows.Forms.TrackBar();
			this.tbCell13Voltage = new System.Windows.Forms.TextBox();
			this.TempCell13Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell13 = new System.Windows.Forms.TrackBar();
			this.tbTemp13 = new System.Windows.Forms.TextBox();
			this.Cell14GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell14Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell14 = new System.Windows.Forms.TrackBar();
			this.tbCell14Voltage = new System.Windows.Forms.TextBox();
			this.TempCell14Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell14 = new System.Windows.Forms.TrackBar();
			this.tbTemp14 = new System.Windows.Forms.TextBox();
			this.Cell15GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell15Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell15 = new System.Windows.Forms.TrackBar();
			this.tbCell15Voltage = new System.Windows.Forms.TextBox();
			this.TempCell15Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell15 = new System.Windows.Forms.TrackBar();
			this.tbTemp15 = new System.Windows.Forms.TextBox();
			this.Cell16GroupBox = new System.Windows.Forms.GroupBox();
			this.mVCell16Label = new System.Windows.Forms.Label();
			this.mVTrackbarCell16 = new System.Windows.Forms.TrackBar();
			this.tbCell16Voltage = new System.Windows.Forms.TextBox();
			this.TempCell16Label = new System.Windows.Forms.Label();
			this.TempTrackbarCell16 = new System.Windows.Forms.TrackBar();
			this.tbTemp16 = new System.Windows.Forms.TextBox();
			this.BatteryPresetsLabel = new System.Windows.Forms.Label();
			this.SeriesParallelLabel = new System.Windows.Forms.Label();
			this.cbBatteryPresets = new System.Windows.Forms.ComboBox();
			this.label53 = new System.Windows.Forms.Label();
			this.tbCapacity = new System.Windows.Forms.TextBox();
			this.label69 = new System.Windows.Forms.Label();
			this.tbProdID = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.tbSerial = new System.Windows.Forms.TextBox();
			this.label70 = new System.Windows.Forms.Label();
			this.cbFwVersion = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbCellType = new System.Windows.Forms.TextBox();
			this.nrOfBatteriesLabel = new System.Windows.Forms.Label();
			this.tbNumBat = new System.Windows.Forms.TextBox();
			this.Max16BattLabel = new System.Windows.Forms.Label();
			this.CbEditAll = new System.Windows.Forms.CheckBox();
			this.btnResetCells = new System.Windows.Forms.Button();
			this.GroupboxSentBMSInfo = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.tbSentBankVoltage = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.tbSentBankCurrent = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.tbSentBankAvgTemp = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.tbSentBMSInfoBattInParallel = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.CurrentTrackbar = new System.Windows.Forms.TrackBar();
			this.tbBatCurrent = new System.Windows.Forms.TextBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.buttonEnterBoot = new System.Windows.Forms.Button();
			this.buttonStartUpdate = new System.Windows.Forms.Button();
			this.buttonSendFw = new System.Windows.Forms.Button();
			this.buttonEndUpdate = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.cbForceUpdate = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.sysVoltage = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.button7 = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.tabBMS = new System.Windows.Forms.TabPage();
			this.batteryTesterGridView = new System.Windows.Forms.DataGridView();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.textBatV = new System.Windows.Forms.TextBox();
			this.tbTotalCurrent = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.textBalSetP = new System.Windows.Forms.TextBox();
			this.tbSetting = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.ZeroCurrentCalibration = new System.Windows.Forms.Button();
			this.DefaultCurrentGain = new System.Windows.Forms.Button();
			this.IncCurrentGain = new System.Windows.Forms.Button();
			this.DecCurrentGain = new System.Windows.Forms.Button();
			this.cbStopSendingMeasurementRequest = new System.Windows.Forms.CheckBox();
			this.RecordingLabel = new System.Windows.Forms.Label();
			this.btnRecord = new System.Windows.Forms.Button();
			this.RecordingActiveLabel = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cbRecordingPreset = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.cbToggleSelection = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterRecordID = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterVoltage = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterCurrent = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterTemp = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterBal = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterStatus = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterSerial = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterFirmware = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterProdID = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterBootloader = new System.Windows.Forms.CheckBox();
			this.SavedToLabel = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.tabSniffer = new System.Windows.Forms.TabPage();
			this.dataSnifferGridView = new System.Windows.Forms.DataGridView();
			this.btnRecordDataSniffer = new System.Windows.Forms.Button();
			this.RecordingActiveLabelDataSniffer = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.cbRecordingPresetDataSniffer = new System.Windows.Forms.ComboBox();
			this.label74 = new System.Windows.Forms.Label();
			this.numericUpDownDataSniffer = new System.Windows.Forms.NumericUpDown();
			this.cbToggleSelectionDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterRecordIDDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterVoltageDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterCurrentDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterTempDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterBalDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterStatusDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterSerialDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterFirmwareDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterProdIDDataSniffer = new System.Windows.Forms.CheckBox();
			this.cbBatteryTesterBootloaderDataSniffer = new System.Windows.Forms.CheckBox();
			this.SavedToLabelDataSniffer = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label57 = new System.Windows.Forms.Label();
			this.tbSnifferBMSSerial = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.tbSnifferBMSpid = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.tbSnifferBMSv = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.tbSnifferBMSa = new System.Windows.Forms.TextBox();
			this.label65 = new System.Windows.Forms.Label();
			this.tbSnifferBMSsetpoint = new System.Windows.Forms.TextBox();
			this.label62 = new System.Windows.Forms.Label();
			this.tbSnifferBMSstatus = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.tabCalibration = new System.Windows.Forms.TabPage();
			this.calibrationGridView = new System.Windows.Forms.DataGridView();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.label43 = new System.Windows.Forms.Label();
			this.txtVoltageMeas = new System.Windows.Forms.TextBox();
			this.cmdCalVoltage = new System.Windows.Forms.Button();
			this.label45 = new System.Windows.Forms.Label();
			this.txtCurrentHighMeas = new System.Windows.Forms.TextBox();
			this.cmdCalHighCurrent = new System.Windows.Forms.Button();
			this.cmdCalOffset = new System.Windows.Forms.Button();
			this.cmdSaveCal = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.tabActions = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.cmdResetMicro = new System.Windows.Forms.Button();
			this.cmdBootloader = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.tabMetrics = new System.Windows.Forms.TabPage();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.groupBox21 = new System.Windows.Forms.GroupBox();
			this.label143 = new System.Windows.Forms.Label();
			this.button13 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.listBox4 = new System.Windows.Forms.ListBox();
			this.label145 = new System.Windows.Forms.Label();
			this.tbLifeSpan = new System.Windows.Forms.TextBox();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.label104 = new System.Windows.Forms.Label();
			this.tbCyclesBeforeEOL = new System.Windows.Forms.TextBox();
			this.label132 = new System.Windows.Forms.Label();
			this.tbIR100_110 = new System.Windows.Forms.TextBox();
			this.label131 = new System.Windows.Forms.Label();
			this.tbIR110_120 = new System.Windows.Forms.TextBox();
			this.label130 = new System.Windows.Forms.Label();
			this.tbIR120_130 = new System.Windows.Forms.TextBox();
			this.label129 = new System.Windows.Forms.Label();
			this.tbIR130_150 = new System.Windows.Forms.TextBox();
			this.label128 = new System.Windows.Forms.Label();
			this.tbIR150_175 = new System.Windows.Forms.TextBox();
			this.label127 = new System.Windows.Forms.Label();
			this.tbIR175_200 = new System.Windows.Forms.TextBox();
			this.label124 = new System.Windows.Forms.Label();
			this.tbIR200_225 = new System.Windows.Forms.TextBox();
			this.label133 = new System.Windows.Forms.Label();
			this.tbIROver225 = new System.Windows.Forms.TextBox();
			this.label123 = new System.Windows.Forms.Label();
			this.tbSecsInUndervoltage = new System.Windows.Forms.TextBox();
			this.label126 = new System.Windows.Forms.Label();
			this.tbSecsInOvervoltage = new System.Windows.Forms.TextBox();
			this.label125 = new System.Windows.Forms.Label();
			this.tbSecsInSub01C = new System.Windows.Forms.TextBox();
			this.groupBox18 = new System.Windows.Forms.GroupBox();
			this.MetricsMatrix = new System.Windows.Forms.TableLayoutPanel();
			this.btnToggleFormattingMetrics = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timerBMS = new System.Windows.Forms.Timer(this.components);
			this.fwtimer = new System.Windows.Forms.Timer(this.components);
			this.timerUpdater = new System.Windows.Forms.Timer(this.components);
			this.RecordingTimer = new System.Windows.Forms.Timer(this.components);
			this.RecordingTimerDataSniffer = new System.Windows.Forms.Timer(this.components);
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			System.Windows.Forms.GroupBox[] cellGroupBoxes = new System.Windows.Forms.GroupBox[] {
				this.Cell1GroupBox, this.Cell2GroupBox, this.Cell3GroupBox, this.Cell4GroupBox,
				this.Cell5GroupBox, this.Cell6GroupBox, this.Cell7GroupBox, this.Cell8GroupBox,
				this.Cell9GroupBox, this.Cell10GroupBox, this.Cell11GroupBox, this.Cell12GroupBox,
				this.Cell13GroupBox, this.Cell14GroupBox, this.Cell15GroupBox, this.Cell16GroupBox};
			System.Windows.Forms.Label[] cellVoltageLabels = new System.Windows.Forms.Label[] {
				this.mVCell1Label, this.mVCell2Label, this.mVCell3Label, this.mVCell4Label,
				this.mVCell5Label, this.mVCell6Label, this.mVCell7Label, this.mVCell8Label,
				this.mVCell9Label, this.mVCell10Label, this.mVCell11Label, this.mVCell12Label,
				this.mVCell13Label, this.mVCell14Label, this.mVCell15Label, this.mVCell16Label};
			System.Windows.Forms.TrackBar[] cellVoltageTrackbars = new System.Windows.Forms.TrackBar[] {
				this.mVTrackbarCell1, this.mVTrackbarCell2, this.mVTrackbarCell3, this.mVTrackbarCell4,
				this.mVTrackbarCell5, this.mVTrackbarCell6, this.mVTrackbarCell7, this.mVTrackbarCell8,
				this.mVTrackbarCell9, this.mVTrackbarCell10, this.mVTrackbarCell11, this.mVTrackbarCell12,
				this.mVTrackbarCell13, this.mVTrackbarCell14, this.mVTrackbarCell15, this.mVTrackbarCell16};
			System.Windows.Forms.TextBox[] cellVoltageTextBoxes = new System.Windows.Forms.TextBox[] {
				this.tbCell1Voltage, this.tbCell2Voltage, this.tbCell3Voltage, this.tbCell4Voltage,
				this.tbCell5Voltage, this.tbCell6Voltage, this.tbCell7Voltage, this.tbCell8Voltage,
				this.tbCell9Voltage, this.tbCell10Voltage, this.tbCell11Voltage, this.tbCell12Voltage,
				this.tbCell13Voltage, this.tbCell14Voltage, this.tbCell15Voltage, this.tbCell16Voltage};
			System.Windows.Forms.Label[] cellTempLabels = new System.Windows.Forms.Label[] {
				this.TempCell1Label, this.TempCell2Label, this.TempCell3Label, this.TempCell4Label,
				this.TempCell5Label, this.TempCell6Label, this.TempCell7Label, this.TempCell8Label,
				this.TempCell9Label, this.TempCell10Label, this.TempCell11Label, this.TempCell12Label,
				this.TempCell13Label, this.TempCell14Label, this.TempCell15Label, this.TempCell16Label};
			System.Windows.Forms.TrackBar[] cellTempTrackbars = new System.Windows.Forms.TrackBar[] {
				this.TempTrackbarCell1, this.TempTrackbarCell2, this.TempTrackbarCell3, this.TempTrackbarCell4,
				this.TempTrackbarCell5, this.TempTrackbarCell6, this.TempTrackbarCell7, this.TempTrackbarCell8,
				this.TempTrackbarCell9, this.TempTrackbarCell10, this.TempTrackbarCell11, this.TempTrackbarCell12,
				this.TempTrackbarCell13, this.TempTrackbarCell14, this.TempTrackbarCell15, this.TempTrackbarCell16};
			System.Windows.Forms.TextBox[] cellTempTextBoxes = new System.Windows.Forms.TextBox[] {
				this.tbTemp1, this.tbTemp2, this.tbTemp3, this.tbTemp4,
				this.tbTemp5, this.tbTemp6, this.tbTemp7, this.tbTemp8,
				this.tbTemp9, this.tbTemp10, this.tbTemp11, this.tbTemp12,
				this.tbTemp13, this.tbTemp14, this.tbTemp15, this.tbTemp16};
			this.tabControl1.SuspendLayout();
			this.tabConnection.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabBattery.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.GroupboxSentBMSInfo.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.tabBMS.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.tabSniffer.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabCalibration.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabActions.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tabMetrics.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.groupBox21.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.groupBox18.SuspendLayout();
			this.MetricsMatrix.SuspendLayout();
			for (int cell = 0; cell < cellGroupBoxes.Length; cell++)
			{
				cellGroupBoxes[cell].SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(cellVoltageTrackbars[cell])).BeginInit();
				((System.ComponentModel.ISupportInitialize)(cellTempTrackbars[cell])).BeginInit();
			}
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CurrentTrackbar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryTesterGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSnifferGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataSniffer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabConnection);
			this.tabControl1.Controls.Add(this.tabBattery);
			this.tabControl1.Controls.Add(this.tabBMS);
			this.tabControl1.Controls.Add(this.tabSniffer);
			this.tabControl1.Controls.Add(this.tabCalibration);
			this.tabControl1.Controls.Add(this.tabActions);
			this.tabControl1.Controls.Add(this.tabMetrics);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(976, 696);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabConnection
			// 
			this.tabConnection.Controls.Add(this.groupBox6);
			this.tabConnection.Controls.Add(this.pictureBox5);
			this.tabConnection.Controls.Add(this.pictureBox6);
			this.tabConnection.Controls.Add(this.pictureBox7);
			this.tabConnection.Controls.Add(this.label26);
			this.tabConnection.Controls.Add(this.pictureBox1);
			this.tabConnection.Location = new System.Drawing.Point(4, 22);
			this.tabConnection.Name = "tabConnection";
			this.tabConnection.Padding = new System.Windows.Forms.Padding(3);
			this.tabConnection.Size = new System.Drawing.Size(968, 670);
			this.tabConnection.TabIndex = 0;
			this.tabConnection.Text = "Connection";
			this.tabConnection.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.comboBox1);
			this.groupBox6.Controls.Add(this.cmdDisconnect);
			this.groupBox6.Location = new System.Drawing.Point(12, 12);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(300, 60);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Serial port";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 26);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(26, 13);
			this.label18.TabIndex = 0;
			this.label18.Text = "Port";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(50, 22);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// cmdDisconnect
			// 
			this.cmdDisconnect.Location = new System.Drawing.Point(185, 21);
			this.cmdDisconnect.Name = "cmdDisconnect";
			this.cmdDisconnect.Size = new System.Drawing.Size(100, 23);
			this.cmdDisconnect.TabIndex = 2;
			this.cmdDisconnect.Text = "Disconnect";
			this.cmdDisconnect.UseVisualStyleBackColor = true;
			this.cmdDisconnect.Click += new System.EventHandler(this.cmdDisconnect_Click);
			// 
			// pictureBox5
			// 
			this.pictureBox5.Location = new System.Drawing.Point(12, 84);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(305, 500);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox5.TabIndex = 1;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Location = new System.Drawing.Point(331, 84);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(305, 500);
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox6.TabIndex = 2;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Location = new System.Drawing.Point(650, 84);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(305, 500);
			this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox7.TabIndex = 3;
			this.pictureBox7.TabStop = false;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(12, 606);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(780, 50);
			this.label26.TabIndex = 4;
			this.label26.Text = "";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(806, 596);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(150, 60);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// tabBattery
			// 
			this.tabBattery.Controls.Add(this.groupBox9);
			this.tabBattery.Controls.Add(this.BatteryPresetsLabel);
			this.tabBattery.Controls.Add(this.SeriesParallelLabel);
			this.tabBattery.Controls.Add(this.cbBatteryPresets);
			this.tabBattery.Controls.Add(this.label53);
			this.tabBattery.Controls.Add(this.tbCapacity);
			this.tabBattery.Controls.Add(this.label69);
			this.tabBattery.Controls.Add(this.tbProdID);
			this.tabBattery.Controls.Add(this.label47);
			this.tabBattery.Controls.Add(this.tbSerial);
			this.tabBattery.Controls.Add(this.label70);
			this.tabBattery.Controls.Add(this.cbFwVersion);
			this.tabBattery.Controls.Add(this.label1);
			this.tabBattery.Controls.Add(this.tbCellType);
			this.tabBattery.Controls.Add(this.nrOfBatteriesLabel);
			this.tabBattery.Controls.Add(this.tbNumBat);
			this.tabBattery.Controls.Add(this.Max16BattLabel);
			this.tabBattery.Controls.Add(this.CbEditAll);
			this.tabBattery.Controls.Add(this.btnResetCells);
			this.tabBattery.Controls.Add(this.GroupboxSentBMSInfo);
			this.tabBattery.Controls.Add(this.label22);
			this.tabBattery.Controls.Add(this.CurrentTrackbar);
			this.tabBattery.Controls.Add(this.tbBatCurrent);
			this.tabBattery.Controls.Add(this.groupBox10);
			this.tabBattery.Controls.Add(this.label27);
			this.tabBattery.Controls.Add(this.pictureBox2);
			this.tabBattery.Location = new System.Drawing.Point(4, 22);
			this.tabBattery.Name = "tabBattery";
			this.tabBattery.Padding = new System.Windows.Forms.Padding(3);
			this.tabBattery.Size = new System.Drawing.Size(968, 670);
			this.tabBattery.TabIndex = 1;
			this.tabBattery.Text = "Battery simulator";
			this.tabBattery.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			for (int cell = 0; cell < cellGroupBoxes.Length; cell++)
			{
				this.groupBox9.Controls.Add(cellGroupBoxes[cell]);
			}
			this.groupBox9.Location = new System.Drawing.Point(12, 6);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(676, 384);
			this.groupBox9.TabIndex = 0;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Cells";
			// 
			// Cell1GroupBox..Cell16GroupBox: four rows of four cells, one battery (cells 4N-3..4N) per row
			// 
			for (int cell = 0; cell < cellGroupBoxes.Length; cell++)
			{
				cellGroupBoxes[cell].Controls.Add(cellVoltageLabels[cell]);
				cellGroupBoxes[cell].Controls.Add(cellVoltageTrackbars[cell]);
				cellGroupBoxes[cell].Controls.Add(cellVoltageTextBoxes[cell]);
				cellGroupBoxes[cell].Controls.Add(cellTempLabels[cell]);
				cellGroupBoxes[cell].Controls.Add(cellTempTrackbars[cell]);
				cellGroupBoxes[cell].Controls.Add(cellTempTextBoxes[cell]);
				cellGroupBoxes[cell].Location = new System.Drawing.Point(10 + (cell % 4) * 166, 18 + (cell / 4) * 90);
				cellGroupBoxes[cell].Name = "Cell" + (cell + 1) + "GroupBox";
				cellGroupBoxes[cell].Size = new System.Drawing.Size(160, 84);
				cellGroupBoxes[cell].TabIndex = cell;
				cellGroupBoxes[cell].TabStop = false;
				cellGroupBoxes[cell].Text = "Cell " + (cell + 1);
				// 
				// mVCellNLabel
				// 
				cellVoltageLabels[cell].AutoSize = true;
				cellVoltageLabels[cell].Location = new System.Drawing.Point(6, 22);
				cellVoltageLabels[cell].Name = "mVCell" + (cell + 1) + "Label";
				cellVoltageLabels[cell].Size = new System.Drawing.Size(22, 13);
				cellVoltageLabels[cell].TabIndex = 0;
				cellVoltageLabels[cell].Text = "mV";
				// 
				// mVTrackbarCellN: millivolts
				// 
				cellVoltageTrackbars[cell].AutoSize = false;
				cellVoltageTrackbars[cell].Location = new System.Drawing.Point(30, 16);
				cellVoltageTrackbars[cell].Maximum = 4000;
				cellVoltageTrackbars[cell].Minimum = 2000;
				cellVoltageTrackbars[cell].Name = "mVTrackbarCell" + (cell + 1);
				cellVoltageTrackbars[cell].Size = new System.Drawing.Size(84, 30);
				cellVoltageTrackbars[cell].TabIndex = 1;
				cellVoltageTrackbars[cell].TickStyle = System.Windows.Forms.TickStyle.None;
				cellVoltageTrackbars[cell].Scroll += new System.EventHandler(this.ScrollVoltageTrackbar);
				// 
				// tbCellNVoltage
				// 
				cellVoltageTextBoxes[cell].Location = new System.Drawing.Point(116, 18);
				cellVoltageTextBoxes[cell].Name = "tbCell" + (cell + 1) + "Voltage";
				cellVoltageTextBoxes[cell].Size = new System.Drawing.Size(38, 20);
				cellVoltageTextBoxes[cell].TabIndex = 2;
				cellVoltageTextBoxes[cell].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressCellVoltage);
				// 
				// TempCellNLabel
				// 
				cellTempLabels[cell].AutoSize = true;
				cellTempLabels[cell].Location = new System.Drawing.Point(6, 56);
				cellTempLabels[cell].Name = "TempCell" + (cell + 1) + "Label";
				cellTempLabels[cell].Size = new System.Drawing.Size(18, 13);
				cellTempLabels[cell].TabIndex = 3;
				cellTempLabels[cell].Text = "°C";
				// 
				// TempTrackbarCellN: tenths of a degree
				// 
				cellTempTrackbars[cell].AutoSize = false;
				cellTempTrackbars[cell].Location = new System.Drawing.Point(30, 50);
				cellTempTrackbars[cell].Maximum = 600;
				cellTempTrackbars[cell].Minimum = 0;
				cellTempTrackbars[cell].Name = "TempTrackbarCell" + (cell + 1);
				cellTempTrackbars[cell].Size = new System.Drawing.Size(84, 30);
				cellTempTrackbars[cell].TabIndex = 4;
				cellTempTrackbars[cell].TickStyle = System.Windows.Forms.TickStyle.None;
				cellTempTrackbars[cell].Scroll += new System.EventHandler(this.ScrollTempTrackbar);
				// 
				// tbTempN
				// 
				cellTempTextBoxes[cell].Location = new System.Drawing.Point(116, 52);
				cellTempTextBoxes[cell].Name = "tbTemp" + (cell + 1);
				cellTempTextBoxes[cell].Size = new System.Drawing.Size(38, 20);
				cellTempTextBoxes[cell].TabIndex = 5;
				cellTempTextBoxes[cell].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressCellTemperature);
			}
			// 
			// BatteryPresetsLabel
			// 
			this.BatteryPresetsLabel.AutoSize = true;
			this.BatteryPresetsLabel.Location = new System.Drawing.Point(698, 10);
			this.BatteryPresetsLabel.Name = "BatteryPresetsLabel";
			this.BatteryPresetsLabel.Size = new System.Drawing.Size(86, 13);
			this.BatteryPresetsLabel.TabIndex = 1;
			this.BatteryPresetsLabel.Text = "Battery preset";
			// 
			// SeriesParallelLabel
			// 
			this.SeriesParallelLabel.AutoSize = true;
			this.SeriesParallelLabel.Location = new System.Drawing.Point(880, 10);
			this.SeriesParallelLabel.Name = "SeriesParallelLabel";
			this.SeriesParallelLabel.Size = new System.Drawing.Size(26, 13);
			this.SeriesParallelLabel.TabIndex = 2;
			this.SeriesParallelLabel.Text = "4S1P";
			// 
			// cbBatteryPresets
			// 
			this.cbBatteryPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBatteryPresets.DropDownWidth = 300;
			this.cbBatteryPresets.FormattingEnabled = true;
			this.cbBatteryPresets.Location = new System.Drawing.Point(698, 28);
			this.cbBatteryPresets.Name = "cbBatteryPresets";
			this.cbBatteryPresets.Size = new System.Drawing.Size(258, 21);
			this.cbBatteryPresets.TabIndex = 3;
			this.cbBatteryPresets.SelectedIndexChanged += new System.EventHandler(this.cbBatteryPresets_SelectedIndexChanged);
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(698, 63);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(80, 13);
			this.label53.TabIndex = 4;
			this.label53.Text = "Capacity (Ah)";
			// 
			// tbCapacity
			// 
			this.tbCapacity.Location = new System.Drawing.Point(810, 60);
			this.tbCapacity.Name = "tbCapacity";
			this.tbCapacity.Size = new System.Drawing.Size(146, 20);
			this.tbCapacity.TabIndex = 5;
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(698, 89);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(62, 13);
			this.label69.TabIndex = 6;
			this.label69.Text = "Product ID";
			// 
			// tbProdID
			// 
			this.tbProdID.Location = new System.Drawing.Point(810, 86);
			this.tbProdID.Name = "tbProdID";
			this.tbProdID.Size = new System.Drawing.Size(146, 20);
			this.tbProdID.TabIndex = 7;
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(698, 115);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(38, 13);
			this.label47.TabIndex = 8;
			this.label47.Text = "Serial";
			// 
			// tbSerial
			// 
			this.tbSerial.Location = new System.Drawing.Point(810, 112);
			this.tbSerial.Name = "tbSerial";
			this.tbSerial.Size = new System.Drawing.Size(146, 20);
			this.tbSerial.TabIndex = 9;
			// 
			// label70
			// 
			this.label70.AutoSize = true;
			this.label70.Location = new System.Drawing.Point(698, 141);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(50, 13);
			this.label70.TabIndex = 10;
			this.label70.Text = "Firmware";
			// 
			// cbFwVersion
			// 
			this.cbFwVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFwVersion.FormattingEnabled = true;
			this.cbFwVersion.Items.AddRange(new object[] {
				"v01.00",
				"v01.01",
				"v01.02"});
			this.cbFwVersion.Location = new System.Drawing.Point(810, 138);
			this.cbFwVersion.Name = "cbFwVersion";
			this.cbFwVersion.Size = new System.Drawing.Size(146, 21);
			this.cbFwVersion.TabIndex = 11;
			this.cbFwVersion.SelectedIndexChanged += new System.EventHandler(this.cbFwVersion_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(698, 167);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Cell type";
			// 
			// tbCellType
			// 
			this.tbCellType.Location = new System.Drawing.Point(810, 164);
			this.tbCellType.Name = "tbCellType";
			this.tbCellType.Size = new System.Drawing.Size(146, 20);
			this.tbCellType.TabIndex = 13;
			// 
			// nrOfBatteriesLabel
			// 
			this.nrOfBatteriesLabel.AutoSize = true;
			this.nrOfBatteriesLabel.Location = new System.Drawing.Point(698, 193);
			this.nrOfBatteriesLabel.Name = "nrOfBatteriesLabel";
			this.nrOfBatteriesLabel.Size = new System.Drawing.Size(56, 13);
			this.nrOfBatteriesLabel.TabIndex = 14;
			this.nrOfBatteriesLabel.Text = "Batteries";
			// 
			// tbNumBat
			// 
			this.tbNumBat.Location = new System.Drawing.Point(810, 190);
			this.tbNumBat.Name = "tbNumBat";
			this.tbNumBat.Size = new System.Drawing.Size(40, 20);
			this.tbNumBat.TabIndex = 15;
			this.tbNumBat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNumBat_KeyPress);
			// 
			// Max16BattLabel
			// 
			this.Max16BattLabel.AutoSize = true;
			this.Max16BattLabel.Location = new System.Drawing.Point(856, 193);
			this.Max16BattLabel.Name = "Max16BattLabel";
			this.Max16BattLabel.Size = new System.Drawing.Size(50, 13);
			this.Max16BattLabel.TabIndex = 16;
			this.Max16BattLabel.Text = "(max 10)";
			// 
			// CbEditAll
			// 
			this.CbEditAll.AutoSize = true;
			this.CbEditAll.Location = new System.Drawing.Point(698, 222);
			this.CbEditAll.Name = "CbEditAll";
			this.CbEditAll.Size = new System.Drawing.Size(104, 17);
			this.CbEditAll.TabIndex = 17;
			this.CbEditAll.Text = "Edit all cells";
			this.CbEditAll.UseVisualStyleBackColor = true;
			this.CbEditAll.CheckedChanged += new System.EventHandler(this.CbEditAll_CheckedChanged);
			// 
			// btnResetCells
			// 
			this.btnResetCells.Location = new System.Drawing.Point(856, 218);
			this.btnResetCells.Name = "btnResetCells";
			this.btnResetCells.Size = new System.Drawing.Size(100, 23);
			this.btnResetCells.TabIndex = 18;
			this.btnResetCells.Text = "Reset cells";
			this.btnResetCells.UseVisualStyleBackColor = true;
			this.btnResetCells.Click += new System.EventHandler(this.btnResetCells_Click);
			// 
			// GroupboxSentBMSInfo
			// 
			this.GroupboxSentBMSInfo.Controls.Add(this.label20);
			this.GroupboxSentBMSInfo.Controls.Add(this.tbSentBankVoltage);
			this.GroupboxSentBMSInfo.Controls.Add(this.label21);
			this.GroupboxSentBMSInfo.Controls.Add(this.tbSentBankCurrent);
			this.GroupboxSentBMSInfo.Controls.Add(this.label24);
			this.GroupboxSentBMSInfo.Controls.Add(this.tbSentBankAvgTemp);
			this.GroupboxSentBMSInfo.Controls.Add(this.label39);
			this.GroupboxSentBMSInfo.Controls.Add(this.tbSentBMSInfoBattInParallel);
			this.GroupboxSentBMSInfo.Location = new System.Drawing.Point(698, 252);
			this.GroupboxSentBMSInfo.Name = "GroupboxSentBMSInfo";
			this.GroupboxSentBMSInfo.Size = new System.Drawing.Size(258, 138);
			this.GroupboxSentBMSInfo.TabIndex = 19;
			this.GroupboxSentBMSInfo.TabStop = false;
			this.GroupboxSentBMSInfo.Text = "Sent to BMS";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(98, 13);
			this.label20.TabIndex = 0;
			this.label20.Text = "Bank voltage (V)";
			// 
			// tbSentBankVoltage
			// 
			this.tbSentBankVoltage.Location = new System.Drawing.Point(130, 21);
			this.tbSentBankVoltage.Name = "tbSentBankVoltage";
			this.tbSentBankVoltage.ReadOnly = true;
			this.tbSentBankVoltage.Size = new System.Drawing.Size(118, 20);
			this.tbSentBankVoltage.TabIndex = 1;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(8, 52);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(98, 13);
			this.label21.TabIndex = 2;
			this.label21.Text = "Bank current (A)";
			// 
			// tbSentBankCurrent
			// 
			this.tbSentBankCurrent.Location = new System.Drawing.Point(130, 49);
			this.tbSentBankCurrent.Name = "tbSentBankCurrent";
			this.tbSentBankCurrent.ReadOnly = true;
			this.tbSentBankCurrent.Size = new System.Drawing.Size(118, 20);
			this.tbSentBankCurrent.TabIndex = 3;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(8, 80);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(92, 13);
			this.label24.TabIndex = 4;
			this.label24.Text = "Avg. temp. (°C)";
			// 
			// tbSentBankAvgTemp
			// 
			this.tbSentBankAvgTemp.Location = new System.Drawing.Point(130, 77);
			this.tbSentBankAvgTemp.Name = "tbSentBankAvgTemp";
			this.tbSentBankAvgTemp.ReadOnly = true;
			this.tbSentBankAvgTemp.Size = new System.Drawing.Size(118, 20);
			this.tbSentBankAvgTemp.TabIndex = 5;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(8, 108);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(68, 13);
			this.label39.TabIndex = 6;
			this.label39.Text = "In parallel";
			// 
			// tbSentBMSInfoBattInParallel
			// 
			this.tbSentBMSInfoBattInParallel.Location = new System.Drawing.Point(130, 105);
			this.tbSentBMSInfoBattInParallel.Name = "tbSentBMSInfoBattInParallel";
			this.tbSentBMSInfoBattInParallel.ReadOnly = true;
			this.tbSentBMSInfoBattInParallel.Size = new System.Drawing.Size(118, 20);
			this.tbSentBMSInfoBattInParallel.TabIndex = 7;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(12, 408);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(68, 13);
			this.label22.TabIndex = 20;
			this.label22.Text = "Current (A)";
			// 
			// CurrentTrackbar
			// 
			this.CurrentTrackbar.Location = new System.Drawing.Point(90, 398);
			this.CurrentTrackbar.Maximum = 300;
			this.CurrentTrackbar.Minimum = -300;
			this.CurrentTrackbar.Name = "CurrentTrackbar";
			this.CurrentTrackbar.Size = new System.Drawing.Size(516, 45);
			this.CurrentTrackbar.TabIndex = 21;
			this.CurrentTrackbar.TickFrequency = 50;
			this.CurrentTrackbar.Scroll += new System.EventHandler(this.ScrollCurrentTrackbar);
			// 
			// tbBatCurrent
			// 
			this.tbBatCurrent.Location = new System.Drawing.Point(616, 404);
			this.tbBatCurrent.Name = "tbBatCurrent";
			this.tbBatCurrent.Size = new System.Drawing.Size(60, 20);
			this.tbBatCurrent.TabIndex = 22;
			this.tbBatCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressCurrent);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.buttonEnterBoot);
			this.groupBox10.Controls.Add(this.buttonStartUpdate);
			this.groupBox10.Controls.Add(this.buttonSendFw);
			this.groupBox10.Controls.Add(this.buttonEndUpdate);
			this.groupBox10.Controls.Add(this.listBox1);
			this.groupBox10.Controls.Add(this.cbForceUpdate);
			this.groupBox10.Controls.Add(this.label2);
			this.groupBox10.Controls.Add(this.sysVoltage);
			this.groupBox10.Controls.Add(this.label7);
			this.groupBox10.Controls.Add(this.button7);
			this.groupBox10.Location = new System.Drawing.Point(12, 446);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(944, 146);
			this.groupBox10.TabIndex = 23;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Firmware update";
			// 
			// buttonEnterBoot
			// 
			this.buttonEnterBoot.Location = new System.Drawing.Point(10, 20);
			this.buttonEnterBoot.Name = "buttonEnterBoot";
			this.buttonEnterBoot.Size = new System.Drawing.Size(130, 25);
			this.buttonEnterBoot.TabIndex = 0;
			this.buttonEnterBoot.Text = "Enter bootloader";
			this.buttonEnterBoot.UseVisualStyleBackColor = true;
			this.buttonEnterBoot.Click += new System.EventHandler(this.buttonEnterBoot_Click);
			// 
			// buttonStartUpdate
			// 
			this.buttonStartUpdate.Location = new System.Drawing.Point(10, 50);
			this.buttonStartUpdate.Name = "buttonStartUpdate";
			this.buttonStartUpdate.Size = new System.Drawing.Size(130, 25);
			this.buttonStartUpdate.TabIndex = 1;
			this.buttonStartUpdate.Text = "Start update";
			this.buttonStartUpdate.UseVisualStyleBackColor = true;
			this.buttonStartUpdate.Click += new System.EventHandler(this.buttonStartUpdate_Click);
			// 
			// buttonSendFw
			// 
			this.buttonSendFw.Location = new System.Drawing.Point(10, 80);
			this.buttonSendFw.Name = "buttonSendFw";
			this.buttonSendFw.Size = new System.Drawing.Size(130, 25);
			this.buttonSendFw.TabIndex = 2;
			this.buttonSendFw.Text = "Send firmware";
			this.buttonSendFw.UseVisualStyleBackColor = true;
			this.buttonSendFw.Click += new System.EventHandler(this.buttonSendFw_Click);
			// 
			// buttonEndUpdate
			// 
			this.buttonEndUpdate.Location = new System.Drawing.Point(10, 110);
			this.buttonEndUpdate.Name = "buttonEndUpdate";
			this.buttonEndUpdate.Size = new System.Drawing.Size(130, 25);
			this.buttonEndUpdate.TabIndex = 3;
			this.buttonEndUpdate.Text = "End update";
			this.buttonEndUpdate.UseVisualStyleBackColor = true;
			this.buttonEndUpdate.Click += new System.EventHandler(this.buttonEndUpdate_Click);
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(150, 20);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(400, 115);
			this.listBox1.TabIndex = 4;
			// 
			// cbForceUpdate
			// 
			this.cbForceUpdate.AutoSize = true;
			this.cbForceUpdate.Location = new System.Drawing.Point(570, 22);
			this.cbForceUpdate.Name = "cbForceUpdate";
			this.cbForceUpdate.Size = new System.Drawing.Size(92, 17);
			this.cbForceUpdate.TabIndex = 5;
			this.cbForceUpdate.Text = "Force update";
			this.cbForceUpdate.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(570, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "System voltage";
			// 
			// sysVoltage
			// 
			this.sysVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sysVoltage.FormattingEnabled = true;
			this.sysVoltage.Location = new System.Drawing.Point(670, 50);
			this.sysVoltage.Name = "sysVoltage";
			this.sysVoltage.Size = new System.Drawing.Size(100, 21);
			this.sysVoltage.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(570, 86);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 13);
			this.label7.TabIndex = 8;
			this.label7.Text = "Test data";
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(670, 81);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(100, 25);
			this.button7.TabIndex = 9;
			this.button7.Text = "Garbage";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.cmdGarbageOn_Click);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(12, 606);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(780, 50);
			this.label27.TabIndex = 24;
			this.label27.Text = "";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(806, 596);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(150, 60);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 25;
			this.pictureBox2.TabStop = false;
			// 
			// tabBMS
			// 
			this.tabBMS.Controls.Add(this.batteryTesterGridView);
			this.tabBMS.Controls.Add(this.tableLayoutPanel1);
			this.tabBMS.Controls.Add(this.groupBox11);
			this.tabBMS.Controls.Add(this.cbStopSendingMeasurementRequest);
			this.tabBMS.Controls.Add(this.RecordingLabel);
			this.tabBMS.Controls.Add(this.btnRecord);
			this.tabBMS.Controls.Add(this.RecordingActiveLabel);
			this.tabBMS.Controls.Add(this.label8);
			this.tabBMS.Controls.Add(this.cbRecordingPreset);
			this.tabBMS.Controls.Add(this.label9);
			this.tabBMS.Controls.Add(this.numericUpDown1);
			this.tabBMS.Controls.Add(this.cbToggleSelection);
			this.tabBMS.Controls.Add(this.cbBatteryTesterRecordID);
			this.tabBMS.Controls.Add(this.cbBatteryTesterVoltage);
			this.tabBMS.Controls.Add(this.cbBatteryTesterCurrent);
			this.tabBMS.Controls.Add(this.cbBatteryTesterTemp);
			this.tabBMS.Controls.Add(this.cbBatteryTesterBal);
			this.tabBMS.Controls.Add(this.cbBatteryTesterStatus);
			this.tabBMS.Controls.Add(this.cbBatteryTesterSerial);
			this.tabBMS.Controls.Add(this.cbBatteryTesterFirmware);
			this.tabBMS.Controls.Add(this.cbBatteryTesterProdID);
			this.tabBMS.Controls.Add(this.cbBatteryTesterBootloader);
			this.tabBMS.Controls.Add(this.SavedToLabel);
			this.tabBMS.Controls.Add(this.label28);
			this.tabBMS.Controls.Add(this.pictureBox3);
			this.tabBMS.Location = new System.Drawing.Point(4, 22);
			this.tabBMS.Name = "tabBMS";
			this.tabBMS.Padding = new System.Windows.Forms.Padding(3);
			this.tabBMS.Size = new System.Drawing.Size(968, 670);
			this.tabBMS.TabIndex = 2;
			this.tabBMS.Text = "Battery tester";
			this.tabBMS.UseVisualStyleBackColor = true;
			// 
			// batteryTesterGridView
			// 
			this.batteryTesterGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.batteryTesterGridView.Location = new System.Drawing.Point(12, 12);
			this.batteryTesterGridView.Name = "batteryTesterGridView";
			this.batteryTesterGridView.Size = new System.Drawing.Size(944, 260);
			this.batteryTesterGridView.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Controls.Add(this.textBatV, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tbTotalCurrent, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label11, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.label12, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.label89, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.label10, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.label50, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label91, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.textBalSetP, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.tbSetting, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.label13, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.label51, 5, 1);
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 278);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(944, 60);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// textBatV
			// 
			this.textBatV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBatV.Name = "textBatV";
			this.textBatV.Size = new System.Drawing.Size(150, 20);
			this.textBatV.TabIndex = 0;
			// 
			// tbTotalCurrent
			// 
			this.tbTotalCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTotalCurrent.Name = "tbTotalCurrent";
			this.tbTotalCurrent.Size = new System.Drawing.Size(150, 20);
			this.tbTotalCurrent.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.AutoSize = true;
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(38, 13);
			this.label11.TabIndex = 2;
			this.label11.Text = "Serial";
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.AutoSize = true;
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(50, 13);
			this.label12.TabIndex = 3;
			this.label12.Text = "Firmware";
			// 
			// label89
			// 
			this.label89.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label89.AutoSize = true;
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(62, 13);
			this.label89.TabIndex = 4;
			this.label89.Text = "Product ID";
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(62, 13);
			this.label10.TabIndex = 5;
			this.label10.Text = "Bootloader";
			// 
			// label50
			// 
			this.label50.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label50.AutoSize = true;
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(50, 13);
			this.label50.TabIndex = 6;
			this.label50.Text = "Balancer";
			// 
			// label91
			// 
			this.label91.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label91.AutoSize = true;
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(80, 13);
			this.label91.TabIndex = 7;
			this.label91.Text = "Bal. setpoint";
			// 
			// textBalSetP
			// 
			this.textBalSetP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBalSetP.Name = "textBalSetP";
			this.textBalSetP.Size = new System.Drawing.Size(150, 20);
			this.textBalSetP.TabIndex = 8;
			// 
			// tbSetting
			// 
			this.tbSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbSetting.Name = "tbSetting";
			this.tbSetting.Size = new System.Drawing.Size(150, 20);
			this.tbSetting.TabIndex = 9;
			// 
			// label13
			// 
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label13.AutoSize = true;
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(44, 13);
			this.label13.TabIndex = 10;
			this.label13.Text = "Charger";
			// 
			// label51
			// 
			this.label51.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label51.AutoSize = true;
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(80, 13);
			this.label51.TabIndex = 11;
			this.label51.Text = "Bal. software";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.ZeroCurrentCalibration);
			this.groupBox11.Controls.Add(this.DefaultCurrentGain);
			this.groupBox11.Controls.Add(this.IncCurrentGain);
			this.groupBox11.Controls.Add(this.DecCurrentGain);
			this.groupBox11.Location = new System.Drawing.Point(12, 344);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(560, 56);
			this.groupBox11.TabIndex = 2;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Current calibration";
			this.groupBox11.Enter += new System.EventHandler(this.groupBox11_Enter);
			// 
			// ZeroCurrentCalibration
			// 
			this.ZeroCurrentCalibration.Location = new System.Drawing.Point(10, 20);
			this.ZeroCurrentCalibration.Name = "ZeroCurrentCalibration";
			this.ZeroCurrentCalibration.Size = new System.Drawing.Size(125, 25);
			this.ZeroCurrentCalibration.TabIndex = 0;
			this.ZeroCurrentCalibration.Text = "Zero current";
			this.ZeroCurrentCalibration.UseVisualStyleBackColor = true;
			this.ZeroCurrentCalibration.Click += new System.EventHandler(this.ZeroCurrentCalibration_Click);
			// 
			// DefaultCurrentGain
			// 
			this.DefaultCurrentGain.Location = new System.Drawing.Point(145, 20);
			this.DefaultCurrentGain.Name = "DefaultCurrentGain";
			this.DefaultCurrentGain.Size = new System.Drawing.Size(125, 25);
			this.DefaultCurrentGain.TabIndex = 1;
			this.DefaultCurrentGain.Text = "Default gain";
			this.DefaultCurrentGain.UseVisualStyleBackColor = true;
			this.DefaultCurrentGain.Click += new System.EventHandler(this.DefaultCurrentGain_Click);
			// 
			// IncCurrentGain
			// 
			this.IncCurrentGain.Location = new System.Drawing.Point(280, 20);
			this.IncCurrentGain.Name = "IncCurrentGain";
			this.IncCurrentGain.Size = new System.Drawing.Size(125, 25);
			this.IncCurrentGain.TabIndex = 2;
			this.IncCurrentGain.Text = "Gain up";
			this.IncCurrentGain.UseVisualStyleBackColor = true;
			this.IncCurrentGain.Click += new System.EventHandler(this.OnClickIncCurrentGain);
			// 
			// DecCurrentGain
			// 
			this.DecCurrentGain.Location = new System.Drawing.Point(415, 20);
			this.DecCurrentGain.Name = "DecCurrentGain";
			this.DecCurrentGain.Size = new System.Drawing.Size(125, 25);
			this.DecCurrentGain.TabIndex = 3;
			this.DecCurrentGain.Text = "Gain down";
			this.DecCurrentGain.UseVisualStyleBackColor = true;
			this.DecCurrentGain.Click += new System.EventHandler(this.OnClickDecCurrentGain);
			// 
			// cbStopSendingMeasurementRequest
			// 
			this.cbStopSendingMeasurementRequest.AutoSize = true;
			this.cbStopSendingMeasurementRequest.Location = new System.Drawing.Point(590, 364);
			this.cbStopSendingMeasurementRequest.Name = "cbStopSendingMeasurementRequest";
			this.cbStopSendingMeasurementRequest.Size = new System.Drawing.Size(170, 17);
			this.cbStopSendingMeasurementRequest.TabIndex = 3;
			this.cbStopSendingMeasurementRequest.Text = "Stop measurement requests";
			this.cbStopSendingMeasurementRequest.UseVisualStyleBackColor = true;
			this.cbStopSendingMeasurementRequest.CheckedChanged += new System.EventHandler(this.cbStopSendingMeasurementRequest_CheckedChanged);
			// 
			// RecordingLabel
			// 
			this.RecordingLabel.AutoSize = true;
			this.RecordingLabel.Location = new System.Drawing.Point(12, 426);
			this.RecordingLabel.Name = "RecordingLabel";
			this.RecordingLabel.Size = new System.Drawing.Size(56, 13);
			this.RecordingLabel.TabIndex = 4;
			this.RecordingLabel.Text = "Recording";
			// 
			// btnRecord
			// 
			this.btnRecord.Location = new System.Drawing.Point(12, 444);
			this.btnRecord.Name = "btnRecord";
			this.btnRecord.Size = new System.Drawing.Size(100, 27);
			this.btnRecord.TabIndex = 5;
			this.btnRecord.Text = "Record";
			this.btnRecord.UseVisualStyleBackColor = true;
			this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
			// 
			// RecordingActiveLabel
			// 
			this.RecordingActiveLabel.AutoSize = true;
			this.RecordingActiveLabel.Location = new System.Drawing.Point(122, 451);
			this.RecordingActiveLabel.Name = "RecordingActiveLabel";
			this.RecordingActiveLabel.Size = new System.Drawing.Size(80, 13);
			this.RecordingActiveLabel.TabIndex = 6;
			this.RecordingActiveLabel.Text = "Not recording";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(262, 451);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(38, 13);
			this.label8.TabIndex = 7;
			this.label8.Text = "Preset";
			// 
			// cbRecordingPreset
			// 
			this.cbRecordingPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRecordingPreset.FormattingEnabled = true;
			this.cbRecordingPreset.Items.AddRange(new object[] {
				"Light",
				"Full",
				"Custom"});
			this.cbRecordingPreset.Location = new System.Drawing.Point(306, 447);
			this.cbRecordingPreset.Name = "cbRecordingPreset";
			this.cbRecordingPreset.Size = new System.Drawing.Size(100, 21);
			this.cbRecordingPreset.TabIndex = 8;
			this.cbRecordingPreset.SelectedIndexChanged += new System.EventHandler(this.cbRecordingPreset_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(426, 451);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 13);
			this.label9.TabIndex = 9;
			this.label9.Text = "Interval (ms)";
			this.label9.Click += new System.EventHandler(this.label9_Click);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Increment = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown1.Location = new System.Drawing.Point(506, 448);
			this.numericUpDown1.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown1.TabIndex = 10;
			this.numericUpDown1.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// cbToggleSelection
			// 
			this.cbToggleSelection.AutoSize = true;
			this.cbToggleSelection.Location = new System.Drawing.Point(606, 450);
			this.cbToggleSelection.Name = "cbToggleSelection";
			this.cbToggleSelection.Size = new System.Drawing.Size(110, 17);
			this.cbToggleSelection.TabIndex = 11;
			this.cbToggleSelection.Text = "Select all rows";
			this.cbToggleSelection.UseVisualStyleBackColor = true;
			this.cbToggleSelection.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// cbBatteryTesterRecordID
			// 
			this.cbBatteryTesterRecordID.AutoSize = true;
			this.cbBatteryTesterRecordID.Location = new System.Drawing.Point(12, 480);
			this.cbBatteryTesterRecordID.Name = "cbBatteryTesterRecordID";
			this.cbBatteryTesterRecordID.Size = new System.Drawing.Size(74, 17);
			this.cbBatteryTesterRecordID.TabIndex = 12;
			this.cbBatteryTesterRecordID.Text = "Record ID";
			this.cbBatteryTesterRecordID.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterVoltage
			// 
			this.cbBatteryTesterVoltage.AutoSize = true;
			this.cbBatteryTesterVoltage.Location = new System.Drawing.Point(97, 480);
			this.cbBatteryTesterVoltage.Name = "cbBatteryTesterVoltage";
			this.cbBatteryTesterVoltage.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterVoltage.TabIndex = 13;
			this.cbBatteryTesterVoltage.Text = "Voltage";
			this.cbBatteryTesterVoltage.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterCurrent
			// 
			this.cbBatteryTesterCurrent.AutoSize = true;
			this.cbBatteryTesterCurrent.Location = new System.Drawing.Point(182, 480);
			this.cbBatteryTesterCurrent.Name = "cbBatteryTesterCurrent";
			this.cbBatteryTesterCurrent.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterCurrent.TabIndex = 14;
			this.cbBatteryTesterCurrent.Text = "Current";
			this.cbBatteryTesterCurrent.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterTemp
			// 
			this.cbBatteryTesterTemp.AutoSize = true;
			this.cbBatteryTesterTemp.Location = new System.Drawing.Point(267, 480);
			this.cbBatteryTesterTemp.Name = "cbBatteryTesterTemp";
			this.cbBatteryTesterTemp.Size = new System.Drawing.Size(50, 17);
			this.cbBatteryTesterTemp.TabIndex = 15;
			this.cbBatteryTesterTemp.Text = "Temp.";
			this.cbBatteryTesterTemp.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterBal
			// 
			this.cbBatteryTesterBal.AutoSize = true;
			this.cbBatteryTesterBal.Location = new System.Drawing.Point(352, 480);
			this.cbBatteryTesterBal.Name = "cbBatteryTesterBal";
			this.cbBatteryTesterBal.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterBal.TabIndex = 16;
			this.cbBatteryTesterBal.Text = "Balance";
			this.cbBatteryTesterBal.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterStatus
			// 
			this.cbBatteryTesterStatus.AutoSize = true;
			this.cbBatteryTesterStatus.Location = new System.Drawing.Point(437, 480);
			this.cbBatteryTesterStatus.Name = "cbBatteryTesterStatus";
			this.cbBatteryTesterStatus.Size = new System.Drawing.Size(56, 17);
			this.cbBatteryTesterStatus.TabIndex = 17;
			this.cbBatteryTesterStatus.Text = "Status";
			this.cbBatteryTesterStatus.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterSerial
			// 
			this.cbBatteryTesterSerial.AutoSize = true;
			this.cbBatteryTesterSerial.Location = new System.Drawing.Point(522, 480);
			this.cbBatteryTesterSerial.Name = "cbBatteryTesterSerial";
			this.cbBatteryTesterSerial.Size = new System.Drawing.Size(56, 17);
			this.cbBatteryTesterSerial.TabIndex = 18;
			this.cbBatteryTesterSerial.Text = "Serial";
			this.cbBatteryTesterSerial.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterFirmware
			// 
			this.cbBatteryTesterFirmware.AutoSize = true;
			this.cbBatteryTesterFirmware.Location = new System.Drawing.Point(607, 480);
			this.cbBatteryTesterFirmware.Name = "cbBatteryTesterFirmware";
			this.cbBatteryTesterFirmware.Size = new System.Drawing.Size(68, 17);
			this.cbBatteryTesterFirmware.TabIndex = 19;
			this.cbBatteryTesterFirmware.Text = "Firmware";
			this.cbBatteryTesterFirmware.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterProdID
			// 
			this.cbBatteryTesterProdID.AutoSize = true;
			this.cbBatteryTesterProdID.Location = new System.Drawing.Point(692, 480);
			this.cbBatteryTesterProdID.Name = "cbBatteryTesterProdID";
			this.cbBatteryTesterProdID.Size = new System.Drawing.Size(80, 17);
			this.cbBatteryTesterProdID.TabIndex = 20;
			this.cbBatteryTesterProdID.Text = "Product ID";
			this.cbBatteryTesterProdID.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterBootloader
			// 
			this.cbBatteryTesterBootloader.AutoSize = true;
			this.cbBatteryTesterBootloader.Location = new System.Drawing.Point(777, 480);
			this.cbBatteryTesterBootloader.Name = "cbBatteryTesterBootloader";
			this.cbBatteryTesterBootloader.Size = new System.Drawing.Size(80, 17);
			this.cbBatteryTesterBootloader.TabIndex = 21;
			this.cbBatteryTesterBootloader.Text = "Bootloader";
			this.cbBatteryTesterBootloader.UseVisualStyleBackColor = true;
			// 
			// SavedToLabel
			// 
			this.SavedToLabel.AutoSize = true;
			this.SavedToLabel.Location = new System.Drawing.Point(12, 508);
			this.SavedToLabel.Name = "SavedToLabel";
			this.SavedToLabel.Size = new System.Drawing.Size(68, 13);
			this.SavedToLabel.TabIndex = 22;
			this.SavedToLabel.Text = "Saved to: -";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(12, 606);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(780, 50);
			this.label28.TabIndex = 23;
			this.label28.Text = "";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(806, 596);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(150, 60);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox3.TabIndex = 24;
			this.pictureBox3.TabStop = false;
			// 
			// tabSniffer
			// 
			this.tabSniffer.Controls.Add(this.dataSnifferGridView);
			this.tabSniffer.Controls.Add(this.btnRecordDataSniffer);
			this.tabSniffer.Controls.Add(this.RecordingActiveLabelDataSniffer);
			this.tabSniffer.Controls.Add(this.label73);
			this.tabSniffer.Controls.Add(this.cbRecordingPresetDataSniffer);
			this.tabSniffer.Controls.Add(this.label74);
			this.tabSniffer.Controls.Add(this.numericUpDownDataSniffer);
			this.tabSniffer.Controls.Add(this.cbToggleSelectionDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterRecordIDDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterVoltageDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterCurrentDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterTempDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterBalDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterStatusDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterSerialDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterFirmwareDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterProdIDDataSniffer);
			this.tabSniffer.Controls.Add(this.cbBatteryTesterBootloaderDataSniffer);
			this.tabSniffer.Controls.Add(this.SavedToLabelDataSniffer);
			this.tabSniffer.Controls.Add(this.groupBox7);
			this.tabSniffer.Controls.Add(this.label15);
			this.tabSniffer.Controls.Add(this.pictureBox4);
			this.tabSniffer.Location = new System.Drawing.Point(4, 22);
			this.tabSniffer.Name = "tabSniffer";
			this.tabSniffer.Padding = new System.Windows.Forms.Padding(3);
			this.tabSniffer.Size = new System.Drawing.Size(968, 670);
			this.tabSniffer.TabIndex = 3;
			this.tabSniffer.Text = "Data sniffer";
			this.tabSniffer.UseVisualStyleBackColor = true;
			// 
			// dataSnifferGridView
			// 
			this.dataSnifferGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataSnifferGridView.Location = new System.Drawing.Point(12, 12);
			this.dataSnifferGridView.Name = "dataSnifferGridView";
			this.dataSnifferGridView.Size = new System.Drawing.Size(944, 260);
			this.dataSnifferGridView.TabIndex = 0;
			// 
			// btnRecordDataSniffer
			// 
			this.btnRecordDataSniffer.Location = new System.Drawing.Point(12, 444);
			this.btnRecordDataSniffer.Name = "btnRecordDataSniffer";
			this.btnRecordDataSniffer.Size = new System.Drawing.Size(100, 27);
			this.btnRecordDataSniffer.TabIndex = 1;
			this.btnRecordDataSniffer.Text = "Record";
			this.btnRecordDataSniffer.UseVisualStyleBackColor = true;
			this.btnRecordDataSniffer.Click += new System.EventHandler(this.btnRecordDataSniffer_Click);
			// 
			// RecordingActiveLabelDataSniffer
			// 
			this.RecordingActiveLabelDataSniffer.AutoSize = true;
			this.RecordingActiveLabelDataSniffer.Location = new System.Drawing.Point(122, 451);
			this.RecordingActiveLabelDataSniffer.Name = "RecordingActiveLabelDataSniffer";
			this.RecordingActiveLabelDataSniffer.Size = new System.Drawing.Size(80, 13);
			this.RecordingActiveLabelDataSniffer.TabIndex = 2;
			this.RecordingActiveLabelDataSniffer.Text = "Not recording";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.Location = new System.Drawing.Point(262, 451);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(38, 13);
			this.label73.TabIndex = 3;
			this.label73.Text = "Preset";
			// 
			// cbRecordingPresetDataSniffer
			// 
			this.cbRecordingPresetDataSniffer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRecordingPresetDataSniffer.FormattingEnabled = true;
			this.cbRecordingPresetDataSniffer.Items.AddRange(new object[] {
				"Light",
				"Full",
				"Custom"});
			this.cbRecordingPresetDataSniffer.Location = new System.Drawing.Point(306, 447);
			this.cbRecordingPresetDataSniffer.Name = "cbRecordingPresetDataSniffer";
			this.cbRecordingPresetDataSniffer.Size = new System.Drawing.Size(100, 21);
			this.cbRecordingPresetDataSniffer.TabIndex = 4;
			this.cbRecordingPresetDataSniffer.SelectedIndexChanged += new System.EventHandler(this.cbRecordingPresetDataSniffer_SelectedIndexChanged);
			// 
			// label74
			// 
			this.label74.AutoSize = true;
			this.label74.Location = new System.Drawing.Point(426, 451);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(80, 13);
			this.label74.TabIndex = 5;
			this.label74.Text = "Interval (ms)";
			// 
			// numericUpDownDataSniffer
			// 
			this.numericUpDownDataSniffer.Increment = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDownDataSniffer.Location = new System.Drawing.Point(506, 448);
			this.numericUpDownDataSniffer.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.numericUpDownDataSniffer.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDownDataSniffer.Name = "numericUpDownDataSniffer";
			this.numericUpDownDataSniffer.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownDataSniffer.TabIndex = 6;
			this.numericUpDownDataSniffer.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDownDataSniffer.ValueChanged += new System.EventHandler(this.numericUpDownDataSniffer_ValueChanged);
			// 
			// cbToggleSelectionDataSniffer
			// 
			this.cbToggleSelectionDataSniffer.AutoSize = true;
			this.cbToggleSelectionDataSniffer.Location = new System.Drawing.Point(606, 450);
			this.cbToggleSelectionDataSniffer.Name = "cbToggleSelectionDataSniffer";
			this.cbToggleSelectionDataSniffer.Size = new System.Drawing.Size(110, 17);
			this.cbToggleSelectionDataSniffer.TabIndex = 7;
			this.cbToggleSelectionDataSniffer.Text = "Select all rows";
			this.cbToggleSelectionDataSniffer.UseVisualStyleBackColor = true;
			this.cbToggleSelectionDataSniffer.CheckedChanged += new System.EventHandler(this.cbToggleSelectionDataSniffer_CheckedChanged);
			// 
			// cbBatteryTesterRecordIDDataSniffer
			// 
			this.cbBatteryTesterRecordIDDataSniffer.AutoSize = true;
			this.cbBatteryTesterRecordIDDataSniffer.Location = new System.Drawing.Point(12, 480);
			this.cbBatteryTesterRecordIDDataSniffer.Name = "cbBatteryTesterRecordIDDataSniffer";
			this.cbBatteryTesterRecordIDDataSniffer.Size = new System.Drawing.Size(74, 17);
			this.cbBatteryTesterRecordIDDataSniffer.TabIndex = 8;
			this.cbBatteryTesterRecordIDDataSniffer.Text = "Record ID";
			this.cbBatteryTesterRecordIDDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterVoltageDataSniffer
			// 
			this.cbBatteryTesterVoltageDataSniffer.AutoSize = true;
			this.cbBatteryTesterVoltageDataSniffer.Location = new System.Drawing.Point(97, 480);
			this.cbBatteryTesterVoltageDataSniffer.Name = "cbBatteryTesterVoltageDataSniffer";
			this.cbBatteryTesterVoltageDataSniffer.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterVoltageDataSniffer.TabIndex = 9;
			this.cbBatteryTesterVoltageDataSniffer.Text = "Voltage";
			this.cbBatteryTesterVoltageDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterCurrentDataSniffer
			// 
			this.cbBatteryTesterCurrentDataSniffer.AutoSize = true;
			this.cbBatteryTesterCurrentDataSniffer.Location = new System.Drawing.Point(182, 480);
			this.cbBatteryTesterCurrentDataSniffer.Name = "cbBatteryTesterCurrentDataSniffer";
			this.cbBatteryTesterCurrentDataSniffer.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterCurrentDataSniffer.TabIndex = 10;
			this.cbBatteryTesterCurrentDataSniffer.Text = "Current";
			this.cbBatteryTesterCurrentDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterTempDataSniffer
			// 
			this.cbBatteryTesterTempDataSniffer.AutoSize = true;
			this.cbBatteryTesterTempDataSniffer.Location = new System.Drawing.Point(267, 480);
			this.cbBatteryTesterTempDataSniffer.Name = "cbBatteryTesterTempDataSniffer";
			this.cbBatteryTesterTempDataSniffer.Size = new System.Drawing.Size(50, 17);
			this.cbBatteryTesterTempDataSniffer.TabIndex = 11;
			this.cbBatteryTesterTempDataSniffer.Text = "Temp.";
			this.cbBatteryTesterTempDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterBalDataSniffer
			// 
			this.cbBatteryTesterBalDataSniffer.AutoSize = true;
			this.cbBatteryTesterBalDataSniffer.Location = new System.Drawing.Point(352, 480);
			this.cbBatteryTesterBalDataSniffer.Name = "cbBatteryTesterBalDataSniffer";
			this.cbBatteryTesterBalDataSniffer.Size = new System.Drawing.Size(62, 17);
			this.cbBatteryTesterBalDataSniffer.TabIndex = 12;
			this.cbBatteryTesterBalDataSniffer.Text = "Balance";
			this.cbBatteryTesterBalDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterStatusDataSniffer
			// 
			this.cbBatteryTesterStatusDataSniffer.AutoSize = true;
			this.cbBatteryTesterStatusDataSniffer.Location = new System.Drawing.Point(437, 480);
			this.cbBatteryTesterStatusDataSniffer.Name = "cbBatteryTesterStatusDataSniffer";
			this.cbBatteryTesterStatusDataSniffer.Size = new System.Drawing.Size(56, 17);
			this.cbBatteryTesterStatusDataSniffer.TabIndex = 13;
			this.cbBatteryTesterStatusDataSniffer.Text = "Status";
			this.cbBatteryTesterStatusDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterSerialDataSniffer
			// 
			this.cbBatteryTesterSerialDataSniffer.AutoSize = true;
			this.cbBatteryTesterSerialDataSniffer.Location = new System.Drawing.Point(522, 480);
			this.cbBatteryTesterSerialDataSniffer.Name = "cbBatteryTesterSerialDataSniffer";
			this.cbBatteryTesterSerialDataSniffer.Size = new System.Drawing.Size(56, 17);
			this.cbBatteryTesterSerialDataSniffer.TabIndex = 14;
			this.cbBatteryTesterSerialDataSniffer.Text = "Serial";
			this.cbBatteryTesterSerialDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterFirmwareDataSniffer
			// 
			this.cbBatteryTesterFirmwareDataSniffer.AutoSize = true;
			this.cbBatteryTesterFirmwareDataSniffer.Location = new System.Drawing.Point(607, 480);
			this.cbBatteryTesterFirmwareDataSniffer.Name = "cbBatteryTesterFirmwareDataSniffer";
			this.cbBatteryTesterFirmwareDataSniffer.Size = new System.Drawing.Size(68, 17);
			this.cbBatteryTesterFirmwareDataSniffer.TabIndex = 15;
			this.cbBatteryTesterFirmwareDataSniffer.Text = "Firmware";
			this.cbBatteryTesterFirmwareDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterProdIDDataSniffer
			// 
			this.cbBatteryTesterProdIDDataSniffer.AutoSize = true;
			this.cbBatteryTesterProdIDDataSniffer.Location = new System.Drawing.Point(692, 480);
			this.cbBatteryTesterProdIDDataSniffer.Name = "cbBatteryTesterProdIDDataSniffer";
			this.cbBatteryTesterProdIDDataSniffer.Size = new System.Drawing.Size(80, 17);
			this.cbBatteryTesterProdIDDataSniffer.TabIndex = 16;
			this.cbBatteryTesterProdIDDataSniffer.Text = "Product ID";
			this.cbBatteryTesterProdIDDataSniffer.UseVisualStyleBackColor = true;
			// 
			// cbBatteryTesterBootloaderDataSniffer
			// 
			this.cbBatteryTesterBootloaderDataSniffer.AutoSize = true;
			this.cbBatteryTesterBootloaderDataSniffer.Location = new System.Drawing.Point(777, 480);
			this.cbBatteryTesterBootloaderDataSniffer.Name = "cbBatteryTesterBootloaderDataSniffer";
			this.cbBatteryTesterBootloaderDataSniffer.Size = new System.Drawing.Size(80, 17);
			this.cbBatteryTesterBootloaderDataSniffer.TabIndex = 17;
			this.cbBatteryTesterBootloaderDataSniffer.Text = "Bootloader";
			this.cbBatteryTesterBootloaderDataSniffer.UseVisualStyleBackColor = true;
			// 
			// SavedToLabelDataSniffer
			// 
			this.SavedToLabelDataSniffer.AutoSize = true;
			this.SavedToLabelDataSniffer.Location = new System.Drawing.Point(12, 508);
			this.SavedToLabelDataSniffer.Name = "SavedToLabelDataSniffer";
			this.SavedToLabelDataSniffer.Size = new System.Drawing.Size(68, 13);
			this.SavedToLabelDataSniffer.TabIndex = 18;
			this.SavedToLabelDataSniffer.Text = "Saved to: -";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label57);
			this.groupBox7.Controls.Add(this.tbSnifferBMSSerial);
			this.groupBox7.Controls.Add(this.label60);
			this.groupBox7.Controls.Add(this.tbSnifferBMSpid);
			this.groupBox7.Controls.Add(this.label63);
			this.groupBox7.Controls.Add(this.tbSnifferBMSv);
			this.groupBox7.Controls.Add(this.label64);
			this.groupBox7.Controls.Add(this.tbSnifferBMSa);
			this.groupBox7.Controls.Add(this.label65);
			this.groupBox7.Controls.Add(this.tbSnifferBMSsetpoint);
			this.groupBox7.Controls.Add(this.label62);
			this.groupBox7.Controls.Add(this.tbSnifferBMSstatus);
			this.groupBox7.Location = new System.Drawing.Point(12, 530);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(944, 56);
			this.groupBox7.TabIndex = 19;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "BMS";
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(10, 25);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(38, 13);
			this.label57.TabIndex = 0;
			this.label57.Text = "Serial";
			// 
			// tbSnifferBMSSerial
			// 
			this.tbSnifferBMSSerial.Location = new System.Drawing.Point(82, 22);
			this.tbSnifferBMSSerial.Name = "tbSnifferBMSSerial";
			this.tbSnifferBMSSerial.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSSerial.TabIndex = 1;
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(165, 25);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(62, 13);
			this.label60.TabIndex = 2;
			this.label60.Text = "Product ID";
			// 
			// tbSnifferBMSpid
			// 
			this.tbSnifferBMSpid.Location = new System.Drawing.Point(237, 22);
			this.tbSnifferBMSpid.Name = "tbSnifferBMSpid";
			this.tbSnifferBMSpid.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSpid.TabIndex = 3;
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point(320, 25);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(44, 13);
			this.label63.TabIndex = 4;
			this.label63.Text = "Voltage";
			// 
			// tbSnifferBMSv
			// 
			this.tbSnifferBMSv.Location = new System.Drawing.Point(392, 22);
			this.tbSnifferBMSv.Name = "tbSnifferBMSv";
			this.tbSnifferBMSv.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSv.TabIndex = 5;
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(475, 25);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(44, 13);
			this.label64.TabIndex = 6;
			this.label64.Text = "Current";
			// 
			// tbSnifferBMSa
			// 
			this.tbSnifferBMSa.Location = new System.Drawing.Point(547, 22);
			this.tbSnifferBMSa.Name = "tbSnifferBMSa";
			this.tbSnifferBMSa.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSa.TabIndex = 7;
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Location = new System.Drawing.Point(630, 25);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(50, 13);
			this.label65.TabIndex = 8;
			this.label65.Text = "Setpoint";
			// 
			// tbSnifferBMSsetpoint
			// 
			this.tbSnifferBMSsetpoint.Location = new System.Drawing.Point(702, 22);
			this.tbSnifferBMSsetpoint.Name = "tbSnifferBMSsetpoint";
			this.tbSnifferBMSsetpoint.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSsetpoint.TabIndex = 9;
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(785, 25);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(38, 13);
			this.label62.TabIndex = 10;
			this.label62.Text = "Status";
			// 
			// tbSnifferBMSstatus
			// 
			this.tbSnifferBMSstatus.Location = new System.Drawing.Point(857, 22);
			this.tbSnifferBMSstatus.Name = "tbSnifferBMSstatus";
			this.tbSnifferBMSstatus.Size = new System.Drawing.Size(75, 20);
			this.tbSnifferBMSstatus.TabIndex = 11;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(12, 606);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(780, 50);
			this.label15.TabIndex = 20;
			this.label15.Text = "";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(806, 596);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(150, 60);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox4.TabIndex = 21;
			this.pictureBox4.TabStop = false;
			// 
			// tabCalibration
			// 
			this.tabCalibration.Controls.Add(this.calibrationGridView);
			this.tabCalibration.Controls.Add(this.groupBox3);
			this.tabCalibration.Controls.Add(this.label43);
			this.tabCalibration.Controls.Add(this.txtVoltageMeas);
			this.tabCalibration.Controls.Add(this.cmdCalVoltage);
			this.tabCalibration.Controls.Add(this.label45);
			this.tabCalibration.Controls.Add(this.txtCurrentHighMeas);
			this.tabCalibration.Controls.Add(this.cmdCalHighCurrent);
			this.tabCalibration.Controls.Add(this.cmdCalOffset);
			this.tabCalibration.Controls.Add(this.cmdSaveCal);
			this.tabCalibration.Controls.Add(this.label19);
			this.tabCalibration.Controls.Add(this.label58);
			this.tabCalibration.Controls.Add(this.label59);
			this.tabCalibration.Location = new System.Drawing.Point(4, 22);
			this.tabCalibration.Name = "tabCalibration";
			this.tabCalibration.Padding = new System.Windows.Forms.Padding(3);
			this.tabCalibration.Size = new System.Drawing.Size(968, 670);
			this.tabCalibration.TabIndex = 4;
			this.tabCalibration.Text = "Calibration";
			this.tabCalibration.UseVisualStyleBackColor = true;
			// 
			// calibrationGridView
			// 
			this.calibrationGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.calibrationGridView.Location = new System.Drawing.Point(12, 12);
			this.calibrationGridView.Name = "calibrationGridView";
			this.calibrationGridView.Size = new System.Drawing.Size(630, 580);
			this.calibrationGridView.TabIndex = 0;
			this.calibrationGridView.SelectionChanged += new System.EventHandler(this.cmdBmsListChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.button1);
			this.groupBox3.Controls.Add(this.button8);
			this.groupBox3.Controls.Add(this.button6);
			this.groupBox3.Location = new System.Drawing.Point(670, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(286, 110);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Test mode";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(116, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Test mode: disabled";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(10, 44);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(128, 25);
			this.button1.TabIndex = 1;
			this.button1.Text = "Test enable";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.cmdTstEnable_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(148, 44);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(128, 25);
			this.button8.TabIndex = 2;
			this.button8.Text = "Test release";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.cmdTstRelease_Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(10, 76);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(266, 25);
			this.button6.TabIndex = 3;
			this.button6.Text = "Read calibration";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.cmdReadCalData);
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(670, 136);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(122, 13);
			this.label43.TabIndex = 2;
			this.label43.Text = "Measured voltage (V)";
			// 
			// txtVoltageMeas
			// 
			this.txtVoltageMeas.Location = new System.Drawing.Point(670, 154);
			this.txtVoltageMeas.Name = "txtVoltageMeas";
			this.txtVoltageMeas.Size = new System.Drawing.Size(140, 20);
			this.txtVoltageMeas.TabIndex = 3;
			// 
			// cmdCalVoltage
			// 
			this.cmdCalVoltage.Location = new System.Drawing.Point(820, 152);
			this.cmdCalVoltage.Name = "cmdCalVoltage";
			this.cmdCalVoltage.Size = new System.Drawing.Size(136, 25);
			this.cmdCalVoltage.TabIndex = 4;
			this.cmdCalVoltage.Text = "Calibrate voltage";
			this.cmdCalVoltage.UseVisualStyleBackColor = true;
			this.cmdCalVoltage.Click += new System.EventHandler(this.cmdCalV_Click);
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(670, 186);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(122, 13);
			this.label45.TabIndex = 5;
			this.label45.Text = "Measured current (A)";
			// 
			// txtCurrentHighMeas
			// 
			this.txtCurrentHighMeas.Location = new System.Drawing.Point(670, 204);
			this.txtCurrentHighMeas.Name = "txtCurrentHighMeas";
			this.txtCurrentHighMeas.Size = new System.Drawing.Size(140, 20);
			this.txtCurrentHighMeas.TabIndex = 6;
			// 
			// cmdCalHighCurrent
			// 
			this.cmdCalHighCurrent.Location = new System.Drawing.Point(820, 202);
			this.cmdCalHighCurrent.Name = "cmdCalHighCurrent";
			this.cmdCalHighCurrent.Size = new System.Drawing.Size(136, 25);
			this.cmdCalHighCurrent.TabIndex = 7;
			this.cmdCalHighCurrent.Text = "Calibrate current";
			this.cmdCalHighCurrent.UseVisualStyleBackColor = true;
			this.cmdCalHighCurrent.Click += new System.EventHandler(this.cmdCalHigh_Click);
			// 
			// cmdCalOffset
			// 
			this.cmdCalOffset.Location = new System.Drawing.Point(670, 240);
			this.cmdCalOffset.Name = "cmdCalOffset";
			this.cmdCalOffset.Size = new System.Drawing.Size(286, 25);
			this.cmdCalOffset.TabIndex = 8;
			this.cmdCalOffset.Text = "Calibrate zero offset";
			this.cmdCalOffset.UseVisualStyleBackColor = true;
			this.cmdCalOffset.Click += new System.EventHandler(this.cmdCalOffset_Click);
			// 
			// cmdSaveCal
			// 
			this.cmdSaveCal.Location = new System.Drawing.Point(670, 272);
			this.cmdSaveCal.Name = "cmdSaveCal";
			this.cmdSaveCal.Size = new System.Drawing.Size(286, 25);
			this.cmdSaveCal.TabIndex = 9;
			this.cmdSaveCal.Text = "Save calibration";
			this.cmdSaveCal.UseVisualStyleBackColor = true;
			this.cmdSaveCal.Click += new System.EventHandler(this.cmdSaveCal_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(670, 312);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(176, 13);
			this.label19.TabIndex = 10;
			this.label19.Text = "1. Select a unit in the list.";
			this.label19.Click += new System.EventHandler(this.label19_Click);
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(670, 332);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(254, 13);
			this.label58.TabIndex = 11;
			this.label58.Text = "2. Enter the measured value and calibrate.";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(670, 352);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(146, 13);
			this.label59.TabIndex = 12;
			this.label59.Text = "3. Save the calibration.";
			this.label59.Click += new System.EventHandler(this.label59_Click);
			// 
			// tabActions
			// 
			this.tabActions.Controls.Add(this.groupBox8);
			this.tabActions.Location = new System.Drawing.Point(4, 22);
			this.tabActions.Name = "tabActions";
			this.tabActions.Padding = new System.Windows.Forms.Padding(3);
			this.tabActions.Size = new System.Drawing.Size(968, 670);
			this.tabActions.TabIndex = 5;
			this.tabActions.Text = "Actions";
			this.tabActions.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.cmdResetMicro);
			this.groupBox8.Controls.Add(this.cmdBootloader);
			this.groupBox8.Controls.Add(this.button2);
			this.groupBox8.Controls.Add(this.button3);
			this.groupBox8.Controls.Add(this.button4);
			this.groupBox8.Controls.Add(this.button5);
			this.groupBox8.Location = new System.Drawing.Point(12, 12);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(290, 130);
			this.groupBox8.TabIndex = 0;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Device";
			// 
			// cmdResetMicro
			// 
			this.cmdResetMicro.Location = new System.Drawing.Point(12, 22);
			this.cmdResetMicro.Name = "cmdResetMicro";
			this.cmdResetMicro.Size = new System.Drawing.Size(125, 27);
			this.cmdResetMicro.TabIndex = 0;
			this.cmdResetMicro.Text = "Reset";
			this.cmdResetMicro.UseVisualStyleBackColor = true;
			this.cmdResetMicro.Click += new System.EventHandler(this.cmdResetMicro_Click);
			// 
			// cmdBootloader
			// 
			this.cmdBootloader.Location = new System.Drawing.Point(150, 22);
			this.cmdBootloader.Name = "cmdBootloader";
			this.cmdBootloader.Size = new System.Drawing.Size(125, 27);
			this.cmdBootloader.TabIndex = 1;
			this.cmdBootloader.Text = "Bootloader";
			this.cmdBootloader.UseVisualStyleBackColor = true;
			this.cmdBootloader.Click += new System.EventHandler(this.cmdBootloader_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 56);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(125, 27);
			this.button2.TabIndex = 2;
			this.button2.Text = "Switch on";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.cmdSwitchOn_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(150, 56);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(125, 27);
			this.button3.TabIndex = 3;
			this.button3.Text = "Switch off";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.cmdSwitchOff_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(12, 90);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(125, 27);
			this.button4.TabIndex = 4;
			this.button4.Text = "Remote";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.cmdRemote_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(150, 90);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(125, 27);
			this.button5.TabIndex = 5;
			this.button5.Text = "Enable BLE";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.cmdEnableBle);
			// 
			// tabMetrics
			// 
			this.tabMetrics.Controls.Add(this.groupBox17);
			this.tabMetrics.Controls.Add(this.groupBox21);
			this.tabMetrics.Controls.Add(this.groupBox19);
			this.tabMetrics.Controls.Add(this.groupBox18);
			this.tabMetrics.Controls.Add(this.btnToggleFormattingMetrics);
			this.tabMetrics.Location = new System.Drawing.Point(4, 22);
			this.tabMetrics.Name = "tabMetrics";
			this.tabMetrics.Padding = new System.Windows.Forms.Padding(3);
			this.tabMetrics.Size = new System.Drawing.Size(968, 670);
			this.tabMetrics.TabIndex = 6;
			this.tabMetrics.Text = "Metrics";
			this.tabMetrics.UseVisualStyleBackColor = true;
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.listBox2);
			this.groupBox17.Location = new System.Drawing.Point(12, 12);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(300, 100);
			this.groupBox17.TabIndex = 0;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "Metrics file (drop it here)";
			// 
			// listBox2
			// 
			this.listBox2.AllowDrop = true;
			this.listBox2.FormattingEnabled = true;
			this.listBox2.Location = new System.Drawing.Point(10, 20);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(280, 69);
			this.listBox2.TabIndex = 0;
			this.listBox2.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropParseMetricsFile);
			this.listBox2.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox2_DragEnter);
			// 
			// groupBox21
			// 
			this.groupBox21.Controls.Add(this.label143);
			this.groupBox21.Controls.Add(this.button13);
			this.groupBox21.Controls.Add(this.button12);
			this.groupBox21.Controls.Add(this.button14);
			this.groupBox21.Controls.Add(this.listBox4);
			this.groupBox21.Controls.Add(this.label145);
			this.groupBox21.Controls.Add(this.tbLifeSpan);
			this.groupBox21.Location = new System.Drawing.Point(12, 118);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new System.Drawing.Size(300, 220);
			this.groupBox21.TabIndex = 1;
			this.groupBox21.TabStop = false;
			this.groupBox21.Text = "Device metrics";
			// 
			// label143
			// 
			this.label143.AutoSize = true;
			this.label143.Location = new System.Drawing.Point(10, 22);
			this.label143.Name = "label143";
			this.label143.Size = new System.Drawing.Size(68, 13);
			this.label143.TabIndex = 0;
			this.label143.Text = "Instance: -";
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(10, 42);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(85, 25);
			this.button13.TabIndex = 1;
			this.button13.Text = "Previous";
			this.button13.UseVisualStyleBackColor = true;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(105, 42);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(85, 25);
			this.button12.TabIndex = 2;
			this.button12.Text = "Next";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button14
			// 
			this.button14.Location = new System.Drawing.Point(200, 42);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(90, 25);
			this.button14.TabIndex = 3;
			this.button14.Text = "Fetch all";
			this.button14.UseVisualStyleBackColor = true;
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// listBox4
			// 
			this.listBox4.FormattingEnabled = true;
			this.listBox4.Location = new System.Drawing.Point(10, 74);
			this.listBox4.Name = "listBox4";
			this.listBox4.Size = new System.Drawing.Size(280, 108);
			this.listBox4.TabIndex = 4;
			// 
			// label145
			// 
			this.label145.AutoSize = true;
			this.label145.Location = new System.Drawing.Point(10, 192);
			this.label145.Name = "label145";
			this.label145.Size = new System.Drawing.Size(50, 13);
			this.label145.TabIndex = 5;
			this.label145.Text = "Lifespan";
			// 
			// tbLifeSpan
			// 
			this.tbLifeSpan.Location = new System.Drawing.Point(90, 189);
			this.tbLifeSpan.Name = "tbLifeSpan";
			this.tbLifeSpan.Size = new System.Drawing.Size(200, 20);
			this.tbLifeSpan.TabIndex = 6;
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.label104);
			this.groupBox19.Controls.Add(this.tbCyclesBeforeEOL);
			this.groupBox19.Controls.Add(this.label132);
			this.groupBox19.Controls.Add(this.tbIR100_110);
			this.groupBox19.Controls.Add(this.label131);
			this.groupBox19.Controls.Add(this.tbIR110_120);
			this.groupBox19.Controls.Add(this.label130);
			this.groupBox19.Controls.Add(this.tbIR120_130);
			this.groupBox19.Controls.Add(this.label129);
			this.groupBox19.Controls.Add(this.tbIR130_150);
			this.groupBox19.Controls.Add(this.label128);
			this.groupBox19.Controls.Add(this.tbIR150_175);
			this.groupBox19.Controls.Add(this.label127);
			this.groupBox19.Controls.Add(this.tbIR175_200);
			this.groupBox19.Controls.Add(this.label124);
			this.groupBox19.Controls.Add(this.tbIR200_225);
			this.groupBox19.Controls.Add(this.label133);
			this.groupBox19.Controls.Add(this.tbIROver225);
			this.groupBox19.Controls.Add(this.label123);
			this.groupBox19.Controls.Add(this.tbSecsInUndervoltage);
			this.groupBox19.Controls.Add(this.label126);
			this.groupBox19.Controls.Add(this.tbSecsInOvervoltage);
			this.groupBox19.Controls.Add(this.label125);
			this.groupBox19.Controls.Add(this.tbSecsInSub01C);
			this.groupBox19.Location = new System.Drawing.Point(12, 344);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(300, 312);
			this.groupBox19.TabIndex = 2;
			this.groupBox19.TabStop = false;
			this.groupBox19.Text = "Details";
			// 
			// label104
			// 
			this.label104.AutoSize = true;
			this.label104.Location = new System.Drawing.Point(10, 23);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(104, 13);
			this.label104.TabIndex = 0;
			this.label104.Text = "Cycles before EOL";
			// 
			// tbCyclesBeforeEOL
			// 
			this.tbCyclesBeforeEOL.Location = new System.Drawing.Point(180, 20);
			this.tbCyclesBeforeEOL.Name = "tbCyclesBeforeEOL";
			this.tbCyclesBeforeEOL.Size = new System.Drawing.Size(110, 20);
			this.tbCyclesBeforeEOL.TabIndex = 1;
			// 
			// label132
			// 
			this.label132.AutoSize = true;
			this.label132.Location = new System.Drawing.Point(10, 47);
			this.label132.Name = "label132";
			this.label132.Size = new System.Drawing.Size(104, 13);
			this.label132.TabIndex = 2;
			this.label132.Text = "Current 100-110 %";
			// 
			// tbIR100_110
			// 
			this.tbIR100_110.Location = new System.Drawing.Point(180, 44);
			this.tbIR100_110.Name = "tbIR100_110";
			this.tbIR100_110.Size = new System.Drawing.Size(110, 20);
			this.tbIR100_110.TabIndex = 3;
			// 
			// label131
			// 
			this.label131.AutoSize = true;
			this.label131.Location = new System.Drawing.Point(10, 71);
			this.label131.Name = "label131";
			this.label131.Size = new System.Drawing.Size(104, 13);
			this.label131.TabIndex = 4;
			this.label131.Text = "Current 110-120 %";
			// 
			// tbIR110_120
			// 
			this.tbIR110_120.Location = new System.Drawing.Point(180, 68);
			this.tbIR110_120.Name = "tbIR110_120";
			this.tbIR110_120.Size = new System.Drawing.Size(110, 20);
			this.tbIR110_120.TabIndex = 5;
			// 
			// label130
			// 
			this.label130.AutoSize = true;
			this.label130.Location = new System.Drawing.Point(10, 95);
			this.label130.Name = "label130";
			this.label130.Size = new System.Drawing.Size(104, 13);
			this.label130.TabIndex = 6;
			this.label130.Text = "Current 120-130 %";
			// 
			// tbIR120_130
			// 
			this.tbIR120_130.Location = new System.Drawing.Point(180, 92);
			this.tbIR120_130.Name = "tbIR120_130";
			this.tbIR120_130.Size = new System.Drawing.Size(110, 20);
			this.tbIR120_130.TabIndex = 7;
			// 
			// label129
			// 
			this.label129.AutoSize = true;
			this.label129.Location = new System.Drawing.Point(10, 119);
			this.label129.Name = "label129";
			this.label129.Size = new System.Drawing.Size(104, 13);
			this.label129.TabIndex = 8;
			this.label129.Text = "Current 130-150 %";
			// 
			// tbIR130_150
			// 
			this.tbIR130_150.Location = new System.Drawing.Point(180, 116);
			this.tbIR130_150.Name = "tbIR130_150";
			this.tbIR130_150.Size = new System.Drawing.Size(110, 20);
			this.tbIR130_150.TabIndex = 9;
			// 
			// label128
			// 
			this.label128.AutoSize = true;
			this.label128.Location = new System.Drawing.Point(10, 143);
			this.label128.Name = "label128";
			this.label128.Size = new System.Drawing.Size(104, 13);
			this.label128.TabIndex = 10;
			this.label128.Text = "Current 150-175 %";
			// 
			// tbIR150_175
			// 
			this.tbIR150_175.Location = new System.Drawing.Point(180, 140);
			this.tbIR150_175.Name = "tbIR150_175";
			this.tbIR150_175.Size = new System.Drawing.Size(110, 20);
			this.tbIR150_175.TabIndex = 11;
			// 
			// label127
			// 
			this.label127.AutoSize = true;
			this.label127.Location = new System.Drawing.Point(10, 167);
			this.label127.Name = "label127";
			this.label127.Size = new System.Drawing.Size(104, 13);
			this.label127.TabIndex = 12;
			this.label127.Text = "Current 175-200 %";
			// 
			// tbIR175_200
			// 
			this.tbIR175_200.Location = new System.Drawing.Point(180, 164);
			this.tbIR175_200.Name = "tbIR175_200";
			this.tbIR175_200.Size = new System.Drawing.Size(110, 20);
			this.tbIR175_200.TabIndex = 13;
			// 
			// label124
			// 
			this.label124.AutoSize = true;
			this.label124.Location = new System.Drawing.Point(10, 191);
			this.label124.Name = "label124";
			this.label124.Size = new System.Drawing.Size(104, 13);
			this.label124.TabIndex = 14;
			this.label124.Text = "Current 200-225 %";
			// 
			// tbIR200_225
			// 
			this.tbIR200_225.Location = new System.Drawing.Point(180, 188);
			this.tbIR200_225.Name = "tbIR200_225";
			this.tbIR200_225.Size = new System.Drawing.Size(110, 20);
			this.tbIR200_225.TabIndex = 15;
			// 
			// label133
			// 
			this.label133.AutoSize = true;
			this.label133.Location = new System.Drawing.Point(10, 215);
			this.label133.Name = "label133";
			this.label133.Size = new System.Drawing.Size(110, 13);
			this.label133.TabIndex = 16;
			this.label133.Text = "Current over 225 %";
			// 
			// tbIROver225
			// 
			this.tbIROver225.Location = new System.Drawing.Point(180, 212);
			this.tbIROver225.Name = "tbIROver225";
			this.tbIROver225.Size = new System.Drawing.Size(110, 20);
			this.tbIROver225.TabIndex = 17;
			// 
			// label123
			// 
			this.label123.AutoSize = true;
			this.label123.Location = new System.Drawing.Point(10, 239);
			this.label123.Name = "label123";
			this.label123.Size = new System.Drawing.Size(104, 13);
			this.label123.TabIndex = 18;
			this.label123.Text = "Secs undervoltage";
			// 
			// tbSecsInUndervoltage
			// 
			this.tbSecsInUndervoltage.Location = new System.Drawing.Point(180, 236);
			this.tbSecsInUndervoltage.Name = "tbSecsInUndervoltage";
			this.tbSecsInUndervoltage.Size = new System.Drawing.Size(110, 20);
			this.tbSecsInUndervoltage.TabIndex = 19;
			// 
			// label126
			// 
			this.label126.AutoSize = true;
			this.label126.Location = new System.Drawing.Point(10, 263);
			this.label126.Name = "label126";
			this.label126.Size = new System.Drawing.Size(98, 13);
			this.label126.TabIndex = 20;
			this.label126.Text = "Secs overvoltage";
			// 
			// tbSecsInOvervoltage
			// 
			this.tbSecsInOvervoltage.Location = new System.Drawing.Point(180, 260);
			this.tbSecsInOvervoltage.Name = "tbSecsInOvervoltage";
			this.tbSecsInOvervoltage.Size = new System.Drawing.Size(110, 20);
			this.tbSecsInOvervoltage.TabIndex = 21;
			// 
			// label125
			// 
			this.label125.AutoSize = true;
			this.label125.Location = new System.Drawing.Point(10, 287);
			this.label125.Name = "label125";
			this.label125.Size = new System.Drawing.Size(92, 13);
			this.label125.TabIndex = 22;
			this.label125.Text = "Secs below 0.1C";
			// 
			// tbSecsInSub01C
			// 
			this.tbSecsInSub01C.Location = new System.Drawing.Point(180, 284);
			this.tbSecsInSub01C.Name = "tbSecsInSub01C";
			this.tbSecsInSub01C.Size = new System.Drawing.Size(110, 20);
			this.tbSecsInSub01C.TabIndex = 23;
			// 
			// groupBox18
			// 
			this.groupBox18.Controls.Add(this.MetricsMatrix);
			this.groupBox18.Location = new System.Drawing.Point(324, 12);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new System.Drawing.Size(632, 578);
			this.groupBox18.TabIndex = 3;
			this.groupBox18.TabStop = false;
			this.groupBox18.Text = "Usage matrix";
			// 
			// MetricsMatrix
			// 
			this.MetricsMatrix.ColumnCount = 6;
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.5F));
			this.MetricsMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.MetricsMatrix.Location = new System.Drawing.Point(10, 20);
			this.MetricsMatrix.Name = "MetricsMatrix";
			this.MetricsMatrix.RowCount = 26;
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.MetricsMatrix.Size = new System.Drawing.Size(612, 548);
			this.MetricsMatrix.TabIndex = 0;
			this.MetricsMatrix.Paint += new System.Windows.Forms.PaintEventHandler(this.MetricsMatrix_Paint);
			// 
			// btnToggleFormattingMetrics
			// 
			this.btnToggleFormattingMetrics.Location = new System.Drawing.Point(324, 598);
			this.btnToggleFormattingMetrics.Name = "btnToggleFormattingMetrics";
			this.btnToggleFormattingMetrics.Size = new System.Drawing.Size(180, 25);
			this.btnToggleFormattingMetrics.TabIndex = 4;
			this.btnToggleFormattingMetrics.Text = "Toggle time format";
			this.btnToggleFormattingMetrics.UseVisualStyleBackColor = true;
			this.btnToggleFormattingMetrics.Click += new System.EventHandler(this.btnToggleFormattingMetrics_Click);
			// 
			// fwtimer
			// 
			this.fwtimer.Interval = 100;
			this.fwtimer.Tick += new System.EventHandler(this.timerFw_Tick);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// RecordingTimer
			// 
			this.RecordingTimer.Tick += new System.EventHandler(this.RecordingTimer_Tick);
			// 
			// RecordingTimerDataSniffer
			// 
			this.RecordingTimerDataSniffer.Tick += new System.EventHandler(this.RecordingTimerDataSniffer_Tick);
			// 
			// serialPort1
			// 
			this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
			// 
			// diag_form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1000, 720);
			this.Controls.Add(this.tabControl1);
			this.Name = "diag_form";
			this.Text = "";
			this.Activated += new System.EventHandler(this.diag_form_Activated);
			this.Shown += new System.EventHandler(this.diag_form_Shown);
			this.Enter += new System.EventHandler(this.diag_form_Enter);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CurrentTrackbar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryTesterGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSnifferGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataSniffer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationGridView)).EndInit();
			for (int cell = 0; cell < cellGroupBoxes.Length; cell++)
			{
				((System.ComponentModel.ISupportInitialize)(cellVoltageTrackbars[cell])).EndInit();
				((System.ComponentModel.ISupportInitialize)(cellTempTrackbars[cell])).EndInit();
				cellGroupBoxes[cell].ResumeLayout(false);
				cellGroupBoxes[cell].PerformLayout();
			}
			this.tabControl1.ResumeLayout(false);
			this.tabConnection.ResumeLayout(false);
			this.tabConnection.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabBattery.ResumeLayout(false);
			this.tabBattery.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.GroupboxSentBMSInfo.ResumeLayout(false);
			this.GroupboxSentBMSInfo.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.tabBMS.ResumeLayout(false);
			this.tabBMS.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.tabSniffer.ResumeLayout(false);
			this.tabSniffer.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.tabCalibration.ResumeLayout(false);
			this.tabCalibration.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabActions.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.tabMetrics.ResumeLayout(false);
			this.groupBox17.ResumeLayout(false);
			this.groupBox21.ResumeLayout(false);
			this.groupBox21.PerformLayout();
			this.groupBox19.ResumeLayout(false);
			this.groupBox19.PerformLayout();
			this.groupBox18.ResumeLayout(false);
			this.MetricsMatrix.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private void KeyPressCellVoltage(object sender, System.Windows.Forms.KeyPressEventArgs e) {

			if (e.KeyChar == (char)13)
			{
				TrackBar trackMV;

				int mV;

				if (sender.Equals(tbCell16Voltage))
				{
					trackMV = mVTrackbarCell16;
				}
				else if (sender.Equals(tbCell15Voltage))
				{
					trackMV = mVTrackbarCell15;
				}
				else if (sender.Equals(tbCell14Voltage))
				{
					trackMV = mVTrackbarCell14;
				}
				else if (sender.Equals(tbCell13Voltage))
				{
					trackMV = mVTrackbarCell13;
				}
				else if (sender.Equals(tbCell12Voltage))
				{
					trackMV = mVTrackbarCell12;
				}
				else if (sender.Equals(tbCell11Voltage))
				{
					trackMV = mVTrackbarCell11;
				}
				else if (sender.Equals(tbCell10Voltage))
				{
					trackMV = mVTrackbarCell10;
				}
				else if (sender.Equals(tbCell9Voltage))
				{
					trackMV = mVTrackbarCell9;
				}
				else if (sender.Equals(tbCell8Voltage))
				{
					trackMV = mVTrackbarCell8;
				}
				else if (sender.Equals(tbCell7Voltage))
				{
					trackMV = mVTrackbarCell7;
				}
				else if (sender.Equals(tbCell6Voltage))
				{
					trackMV = mVTrackbarCell6;
				}
				else if (sender.Equals(tbCell5Voltage))
				{
					trackMV = mVTrackbarCell5;
				}
				else if (sender.Equals(tbCell4Voltage))
				{
					trackMV = mVTrackbarCell4;
				}
				else if (sender.Equals(tbCell3Voltage))
				{
					trackMV = mVTrackbarCell3;
				}
				else if (sender.Equals(tbCell2Voltage))
				{
					trackMV = mVTrackbarCell2;
				}
				else
				{
					trackMV = mVTrackbarCell1;
				}


				if (Module1.isInteger(((TextBox) sender).Text))
				{
					trackMV.Value = ((Convert.ToInt32(((TextBox) sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox) sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
					if (Module1.editAllCells)
					{
						mVTrackbarCell1.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell2.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell3.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell4.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell5.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell6.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell7.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell8.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell9.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell10.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell11.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell12.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell13.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell14.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell15.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;
						mVTrackbarCell16.Value = ((Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum) ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) > trackMV.Minimum ? (Convert.ToInt32(((TextBox)sender).Text) < trackMV.Maximum ? (Convert.ToInt32(((TextBox)sender).Text)) : trackMV.Maximum) : trackMV.Minimum;


						mV = 0;
						if (sender.Equals(tbCell16Voltage))
						{
							mV = mVTrackbarCell16.Value;
						}
						if (sender.Equals(tbCell15Voltage))
						{
							mV = mVTrackbarCell15.Value;
						}
						if (sender.Equals(tbCell14Voltage))
						{
							mV = mVTrackbarCell14.Value;
						}
						if (sender.Equals(tbCell13Voltage))
						{
							mV = mVTrackbarCell13.Value;
						}
						if (sender.Equals(tbCell12Voltage))
						{
							mV = mVTrackbarCell12.Value;
						}
						if (sender.Equals(tbCell11Voltage))
						{
							mV = mVTrackbarCell11.Value;
						}
						if (sender.Equals(tbCell10Voltage))
						{
							mV = mVTrackbarCell10.Value;
						}
						if (sender.Equals(tbCell9Voltage))
						{
							mV = mVTrackbarCell9.Value;
						}
						if (sender.Equals(tbCell8Voltage))
						{
							mV = mVTrackbarCell8.Value;
						}
						if (sender.Equals(tbCell7Voltage))
						{
							mV = mVTrackbarCell7.Value;
						}
						if (sender.Equals(tbCell6Voltage))
						{
							mV = mVTrackbarCell6.Value;
						}
						if (sender.Equals(tbCell5Voltage))
						{
							mV = mVTrackbarCell5.Value;
						}
						if (sender.Equals(tbCell4Voltage))
						{
							mV = mVTrackbarCell4.Value;
						}
						if (sender.Equals(tbCell3Voltage))
						{
							mV = mVTrackbarCell3.Value;
						}
						if (sender.Equals(tbCell2Voltage))
						{
							mV = mVTrackbarCell2.Value;
						}
						if (sender.Equals(tbCell1Voltage))
						{
							mV = mVTrackbarCell1.Value;
						}

						mVTrackbarCell1.Value = mV;
						mVTrackbarCell2.Value = mV;
						mVTrackbarCell3.Value = mV;
						mVTrackbarCell4.Value = mV;
						mVTrackbarCell5.Value = mV;
						mVTrackbarCell6.Value = mV;
						mVTrackbarCell7.Value = mV;
						mVTrackbarCell8.Value = mV;
						mVTrackbarCell9.Value = mV;
						mVTrackbarCell10.Value = mV;
						mVTrackbarCell11.Value = mV;
						mVTrackbarCell12.Value = mV;
						mVTrackbarCell13.Value = mV;
						mVTrackbarCell14.Value = mV;
						mVTrackbarCell15.Value = mV;
						mVTrackbarCell16.Value = mV;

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
				}
				updateSentBmsInfo();
			}
		}
	}
}
