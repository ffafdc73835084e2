namespace FridgeLog
{
    public partial class Main : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpLogin = new System.Windows.Forms.TabPage();
            this.gbAlarm = new System.Windows.Forms.GroupBox();
            this.lvAlarm = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.lTAddress3 = new System.Windows.Forms.Label();
            this.lZalnotec = new System.Windows.Forms.Label();
            this.lTAddress2 = new System.Windows.Forms.Label();
            this.lTAddress1 = new System.Windows.Forms.Label();
            this.pbZalnotec = new System.Windows.Forms.PictureBox();
            this.bHelp = new System.Windows.Forms.Button();
            this.lLTitle = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.gbLogin = new System.Windows.Forms.GroupBox();
            this.bExit = new System.Windows.Forms.Button();
            this.bEnter = new System.Windows.Forms.Button();
            this.lLPassword = new System.Windows.Forms.Label();
            this.lLUser = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbUser = new System.Windows.Forms.ComboBox();
            this.tpDownload = new System.Windows.Forms.TabPage();
            this.lLook4FLI = new System.Windows.Forms.Label();
            this.gbSD = new System.Windows.Forms.GroupBox();
            this.bFLIAddProfile = new System.Windows.Forms.Button();
            this.pbSD = new System.Windows.Forms.ProgressBar();
            this.bFLIDownload = new System.Windows.Forms.Button();
            this.bFLISetClock = new System.Windows.Forms.Button();
            this.lSDL4 = new System.Windows.Forms.Label();
            this.lSDL3 = new System.Windows.Forms.Label();
            this.lSDL2 = new System.Windows.Forms.Label();
            this.lSDL1 = new System.Windows.Forms.Label();
            this.lvLogs = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tpView = new System.Windows.Forms.TabPage();
            this.gbADSelectFridge = new System.Windows.Forms.GroupBox();
            this.lADSFFridge = new System.Windows.Forms.Label();
            this.cbADSFridge = new System.Windows.Forms.ComboBox();
            this.lADSFBranch = new System.Windows.Forms.Label();
            this.cbADSBranch = new System.Windows.Forms.ComboBox();
            this.bADView = new System.Windows.Forms.Button();
            this.cADGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.bADRefresh = new System.Windows.Forms.Button();
            this.gbAProfile = new System.Windows.Forms.GroupBox();
            this.lADPVHMin = new System.Windows.Forms.Label();
            this.lADPHMin = new System.Windows.Forms.Label();
            this.lADPVHMax = new System.Windows.Forms.Label();
            this.lADPHMax = new System.Windows.Forms.Label();
            this.lADPVAct = new System.Windows.Forms.Label();
            this.lADPAct = new System.Windows.Forms.Label();
            this.lADPVMinA = new System.Windows.Forms.Label();
            this.lADPMinA = new System.Windows.Forms.Label();
            this.lADPVMax = new System.Windows.Forms.Label();
            this.lADPMax = new System.Windows.Forms.Label();
            this.lADPVMin = new System.Windows.Forms.Label();
            this.lADPMin = new System.Windows.Forms.Label();
            this.lADPVMaxA = new System.Windows.Forms.Label();
            this.lADPMaxA = new System.Windows.Forms.Label();
            this.cbADProfiles = new System.Windows.Forms.ComboBox();
            this.lADSProfile = new System.Windows.Forms.Label();
            this.bADTable = new System.Windows.Forms.Button();
            this.bADPrint = new System.Windows.Forms.Button();
            this.bGraph = new System.Windows.Forms.Button();
            this.gbADError = new System.Windows.Forms.GroupBox();
            this.lvADErrors = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.lADError = new System.Windows.Forms.Label();
            this.gbADStat = new System.Windows.Forms.GroupBox();
            this.lHStatus = new System.Windows.Forms.Label();
            this.lADSHStatus = new System.Windows.Forms.Label();
            this.lHMin = new System.Windows.Forms.Label();
            this.lADSHMin = new System.Windows.Forms.Label();
            this.lHMax = new System.Windows.Forms.Label();
            this.lADSHMax = new System.Windows.Forms.Label();
            this.lADTSExpiry = new System.Windows.Forms.Label();
            this.lADTExpiry = new System.Windows.Forms.Label();
            this.lDatalogger = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.lMax = new System.Windows.Forms.Label();
            this.BatteryStatus = new FridgeLog.ucBatteryStatus();
            this.lMKT = new System.Windows.Forms.Label();
            this.lStatus = new System.Windows.Forms.Label();
            this.lADSDatalogger = new System.Windows.Forms.Label();
            this.lADSMKT = new System.Windows.Forms.Label();
            this.lADSMin = new System.Windows.Forms.Label();
            this.lADSMax = new System.Windows.Forms.Label();
            this.lADSStatus = new System.Windows.Forms.Label();
            this.lADStat = new System.Windows.Forms.Label();
            this.gbADFilter = new System.Windows.Forms.GroupBox();
            this.dtpADFTo = new System.Windows.Forms.DateTimePicker();
            this.lADFTo = new System.Windows.Forms.Label();
            this.dtpADFFrom = new System.Windows.Forms.DateTimePicker();
            this.lADFFrom = new System.Windows.Forms.Label();
            this.lADSFilter = new System.Windows.Forms.Label();
            this.tpVisualData = new System.Windows.Forms.TabPage();
            this.tbHelp = new System.Windows.Forms.TextBox();
            this.VisualDataViewer = new FridgeLog.Visualizer.ucVisualDataViewer();
            this.tpArchive = new System.Windows.Forms.TabPage();
            this.tcData = new System.Windows.Forms.TabControl();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.bUDelete = new System.Windows.Forms.Button();
            this.bUEdit = new System.Windows.Forms.Button();
            this.bUAdd = new System.Windows.Forms.Button();
            this.lvUsers = new System.Windows.Forms.ListView();
            this.chUName = new System.Windows.Forms.ColumnHeader();
            this.chULevel = new System.Windows.Forms.ColumnHeader();
            this.tpProfile = new System.Windows.Forms.TabPage();
            this.bP2FLI = new System.Windows.Forms.Button();
            this.bPDelete = new System.Windows.Forms.Button();
            this.bPEdit = new System.Windows.Forms.Button();
            this.bPAdd = new System.Windows.Forms.Button();
            this.lvProfiles = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chRate = new System.Windows.Forms.ColumnHeader();
            this.chAMin = new System.Windows.Forms.ColumnHeader();
            this.chMin = new System.Windows.Forms.ColumnHeader();
            this.chMax = new System.Windows.Forms.ColumnHeader();
            this.chAMax = new System.Windows.Forms.ColumnHeader();
            this.chHMin = new System.Windows.Forms.ColumnHeader();
            this.chHMax = new System.Windows.Forms.ColumnHeader();
            this.tpBranch = new System.Windows.Forms.TabPage();
            this.bBAutoAdd = new System.Windows.Forms.Button();
            this.bBranchPrint = new System.Windows.Forms.Button();
            this.bFDelete = new System.Windows.Forms.Button();
            this.bFEdit = new System.Windows.Forms.Button();
            this.bFAdd = new System.Windows.Forms.Button();
            this.lvFridges = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.bBDelete = new System.Windows.Forms.Button();
            this.bBEdit = new System.Windows.Forms.Button();
            this.bBAdd = new System.Windows.Forms.Button();
            this.lvBranches = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tpSyrinx = new System.Windows.Forms.TabPage();
            this.ucSyrinxConfigurator1 = new Syrinx.ucSyrinxConfigurator();
            this.tpBackupRestore = new System.Windows.Forms.TabPage();
            this.gbClean = new System.Windows.Forms.GroupBox();
            this.dtCBeforeTime = new System.Windows.Forms.DateTimePicker();
            this.lCBefore = new System.Windows.Forms.Label();
            this.dtCBeforeDate = new System.Windows.Forms.DateTimePicker();
            this.bClean = new System.Windows.Forms.Button();
            this.gbBRStatus = new System.Windows.Forms.GroupBox();
            this.lBRProcess = new System.Windows.Forms.Label();
            this.pbBRProgress = new System.Windows.Forms.ProgressBar();
            this.gbRestore = new System.Windows.Forms.GroupBox();
            this.bRestore = new System.Windows.Forms.Button();
            this.lSource = new System.Windows.Forms.Label();
            this.bRBrowse = new System.Windows.Forms.Button();
            this.tbRestore = new System.Windows.Forms.TextBox();
            this.gbBackup = new System.Windows.Forms.GroupBox();
            this.lDestination = new System.Windows.Forms.Label();
            this.bBBrowse = new System.Windows.Forms.Button();
            this.tbBackup = new System.Windows.Forms.TextBox();
            this.bBackup = new System.Windows.Forms.Button();
            this.tpSetup = new System.Windows.Forms.TabPage();
            this.gbDataSource = new System.Windows.Forms.GroupBox();
            this.gbVisualView = new System.Windows.Forms.GroupBox();
            this.nudMaxDelayMinutes = new System.Windows.Forms.NumericUpDown();
            this.lMaxDelayMinutes = new System.Windows.Forms.Label();
            this.nudToggleVisualizationIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.lToggleVisualizationIntervalSeconds = new System.Windows.Forms.Label();
            this.cCycleVisualizations = new System.Windows.Forms.CheckBox();
            this.nudToggleUnitIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.bVVStatusAlarm = new System.Windows.Forms.Button();
            this.lToggleUnitIntervalSeconds = new System.Windows.Forms.Label();
            this.bVVStatusWarning = new System.Windows.Forms.Button();
            this.bVVStatusGood = new System.Windows.Forms.Button();
            this.bVVStatusNone = new System.Windows.Forms.Button();
            this.gbBattery = new System.Windows.Forms.GroupBox();
            this.tbBatteryFull = new System.Windows.Forms.TextBox();
            this.tbBatteryEmpty = new System.Windows.Forms.TextBox();
            this.lBatteryFull = new System.Windows.Forms.Label();
            this.lBatteryEmpty = new System.Windows.Forms.Label();
            this.cBatteryCheckEnabled = new System.Windows.Forms.CheckBox();
            this.gbSyrinx = new System.Windows.Forms.GroupBox();
            this.cbSyrinx = new System.Windows.Forms.CheckBox();
            this.cbZ2F = new System.Windows.Forms.CheckBox();
            this.bPackData = new System.Windows.Forms.Button();
            this.gbAnalisys = new System.Windows.Forms.GroupBox();
            this.tbAView = new System.Windows.Forms.TextBox();
            this.lAView = new System.Windows.Forms.Label();
            this.cbEnableAverage = new System.Windows.Forms.CheckBox();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.tbSensorLabel = new System.Windows.Forms.TextBox();
            this.lSensorLabel = new System.Windows.Forms.Label();
            this.tbGroupLabel = new System.Windows.Forms.TextBox();
            this.lGroupLabel = new System.Windows.Forms.Label();
            this.lSDataSourcePath = new System.Windows.Forms.Label();
            this.tbSDPath = new System.Windows.Forms.TextBox();
            this.bSDBrowse = new System.Windows.Forms.Button();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lLanguage = new System.Windows.Forms.Label();
            this.gbExit = new System.Windows.Forms.GroupBox();
            this.lQuitBatch = new System.Windows.Forms.Label();
            this.tbQuitBatch = new System.Windows.Forms.TextBox();
            this.rAsk = new System.Windows.Forms.RadioButton();
            this.rExecute = new System.Windows.Forms.RadioButton();
            this.rNone = new System.Windows.Forms.RadioButton();
            this.tbZIPName = new System.Windows.Forms.TextBox();
            this.lZIPName = new System.Windows.Forms.Label();
            this.gbDatalogger = new System.Windows.Forms.GroupBox();
            this.cDownloadEnabled = new System.Windows.Forms.CheckBox();
            this.cbProfileAddEnabled = new System.Windows.Forms.CheckBox();
            this.gbPrint = new System.Windows.Forms.GroupBox();
            this.pPageMargin = new System.Windows.Forms.Panel();
            this.pPage = new System.Windows.Forms.Panel();
            this.nudReportOverscanLeft = new System.Windows.Forms.NumericUpDown();
            this.nudReportOverscanRight = new System.Windows.Forms.NumericUpDown();
            this.nudReportOverscanBottom = new System.Windows.Forms.NumericUpDown();
            this.nudReportOverscanTop = new System.Windows.Forms.NumericUpDown();
            this.lReportMarginOverscan = new System.Windows.Forms.Label();
            this.lPBranch = new System.Windows.Forms.Label();
            this.tbBPD = new System.Windows.Forms.TextBox();
            this.cbPrintTable = new System.Windows.Forms.CheckBox();
            this.gbAlarms = new System.Windows.Forms.GroupBox();
            this.lSAlarm = new System.Windows.Forms.Label();
            this.tbSAlarmDays = new System.Windows.Forms.TextBox();
            this.tbSNoDataHours = new System.Windows.Forms.TextBox();
            this.lSNoDataHours = new System.Windows.Forms.Label();
            this.gbStart = new System.Windows.Forms.GroupBox();
            this.cbVisualDataView = new System.Windows.Forms.ComboBox();
            this.cVisualDataViewerShow = new System.Windows.Forms.CheckBox();
            this.cbShowListAlarmFridge = new System.Windows.Forms.CheckBox();
            this.cbSDBranch = new System.Windows.Forms.ComboBox();
            this.lSDBranch = new System.Windows.Forms.Label();
            this.dlgFolderSelect = new System.Windows.Forms.FolderBrowserDialog();
            this.tSD = new System.Windows.Forms.Timer(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.dlgFileSelect = new System.Windows.Forms.OpenFileDialog();
            this.ttHint = new System.Windows.Forms.ToolTip(this.components);
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.tcMain.SuspendLayout();
            this.tpLogin.SuspendLayout();
            this.gbAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbZalnotec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.gbLogin.SuspendLayout();
            this.tpDownload.SuspendLayout();
            this.gbSD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpView.SuspendLayout();
            this.gbADSelectFridge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cADGraph)).BeginInit();
            this.gbAProfile.SuspendLayout();
            this.gbADError.SuspendLayout();
            this.gbADStat.SuspendLayout();
            this.gbADFilter.SuspendLayout();
            this.tpVisualData.SuspendLayout();
            this.tpArchive.SuspendLayout();
            this.tcData.SuspendLayout();
            this.tpUser.SuspendLayout();
            this.tpProfile.SuspendLayout();
            this.tpBranch.SuspendLayout();
            this.tpSyrinx.SuspendLayout();
            this.tpBackupRestore.SuspendLayout();
            this.gbClean.SuspendLayout();
            this.gbBRStatus.SuspendLayout();
            this.gbRestore.SuspendLayout();
            this.gbBackup.SuspendLayout();
            this.tpSetup.SuspendLayout();
            this.gbDataSource.SuspendLayout();
            this.gbVisualView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDelayMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToggleVisualizationIntervalSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToggleUnitIntervalSeconds)).BeginInit();
            this.gbBattery.SuspendLayout();
            this.gbSyrinx.SuspendLayout();
            this.gbAnalisys.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.gbExit.SuspendLayout();
            this.gbDatalogger.SuspendLayout();
            this.gbPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanTop)).BeginInit();
            this.gbAlarms.SuspendLayout();
            this.gbStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpLogin);
            this.tcMain.Controls.Add(this.tpDownload);
            this.tcMain.Controls.Add(this.tpView);
            this.tcMain.Controls.Add(this.tpVisualData);
            this.tcMain.Controls.Add(this.tpArchive);
            this.tcMain.Controls.Add(this.tpSetup);
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            // 
            // tpLogin
            // 
            this.tpLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpLogin.Controls.Add(this.gbAlarm);
            this.tpLogin.Controls.Add(this.lTAddress3);
            this.tpLogin.Controls.Add(this.lZalnotec);
            this.tpLogin.Controls.Add(this.lTAddress2);
            this.tpLogin.Controls.Add(this.lTAddress1);
            this.tpLogin.Controls.Add(this.pbZalnotec);
            this.tpLogin.Controls.Add(this.bHelp);
            this.tpLogin.Controls.Add(this.lLTitle);
            this.tpLogin.Controls.Add(this.pbLogo);
            this.tpLogin.Controls.Add(this.gbLogin);
            resources.ApplyResources(this.tpLogin, "tpLogin");
            this.tpLogin.Name = "tpLogin";
            // 
            // gbAlarm
            // 
            this.gbAlarm.Controls.Add(this.lvAlarm);
            resources.ApplyResources(this.gbAlarm, "gbAlarm");
            this.gbAlarm.Name = "gbAlarm";
            this.gbAlarm.TabStop = false;
            // 
            // lvAlarm
            // 
            this.lvAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.lvAlarm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            resources.ApplyResources(this.lvAlarm, "lvAlarm");
            this.lvAlarm.FullRowSelect = true;
            this.lvAlarm.GridLines = true;
            this.lvAlarm.HideSelection = false;
            this.lvAlarm.MultiSelect = false;
            this.lvAlarm.Name = "lvAlarm";
            this.lvAlarm.ShowGroups = false;
            this.lvAlarm.UseCompatibleStateImageBehavior = false;
            this.lvAlarm.View = System.Windows.Forms.View.Details;
            this.lvAlarm.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAlarm_ColumnClick);
            this.lvAlarm.DoubleClick += new System.EventHandler(this.lvAlarm_DoubleClick);
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // columnHeader16
            // 
            resources.ApplyResources(this.columnHeader16, "columnHeader16");
            // 
            // columnHeader17
            // 
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
            // 
            // columnHeader18
            // 
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
            // 
            // lTAddress3
            // 
            resources.ApplyResources(this.lTAddress3, "lTAddress3");
            this.lTAddress3.Name = "lTAddress3";
            // 
            // lZalnotec
            // 
            resources.ApplyResources(this.lZalnotec, "lZalnotec");
            this.lZalnotec.Name = "lZalnotec";
            // 
            // lTAddress2
            // 
            resources.ApplyResources(this.lTAddress2, "lTAddress2");
            this.lTAddress2.Name = "lTAddress2";
            // 
            // lTAddress1
            // 
            resources.ApplyResources(this.lTAddress1, "lTAddress1");
            this.lTAddress1.Name = "lTAddress1";
            // 
            // pbZalnotec
            // 
            resources.ApplyResources(this.pbZalnotec, "pbZalnotec");
            this.pbZalnotec.Name = "pbZalnotec";
            this.pbZalnotec.TabStop = false;
            this.pbZalnotec.DoubleClick += new System.EventHandler(this.pbZalnotec_DoubleClick);
            // 
            // bHelp
            // 
            resources.ApplyResources(this.bHelp, "bHelp");
            this.bHelp.Name = "bHelp";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            // 
            // lLTitle
            // 
            resources.ApplyResources(this.lLTitle, "lLTitle");
            this.lLTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.lLTitle.Name = "lLTitle";
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // gbLogin
            // 
            this.gbLogin.Controls.Add(this.bExit);
            this.gbLogin.Controls.Add(this.bEnter);
            this.gbLogin.Controls.Add(this.lLPassword);
            this.gbLogin.Controls.Add(this.lLUser);
            this.gbLogin.Controls.Add(this.tbPassword);
            this.gbLogin.Controls.Add(this.cbUser);
            resources.ApplyResources(this.gbLogin, "gbLogin");
            this.gbLogin.Name = "gbLogin";
            this.gbLogin.TabStop = false;
            // 
            // bExit
            // 
            resources.ApplyResources(this.bExit, "bExit");
            this.bExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bExit.Name = "bExit";
            this.bExit.UseVisualStyleBackColor = true;
            this.bExit.Click += new System.EventHandler(this.bExit_Click);
            // 
            // bEnter
            // 
            resources.ApplyResources(this.bEnter, "bEnter");
            this.bEnter.Name = "bEnter";
            this.bEnter.UseVisualStyleBackColor = true;
            this.bEnter.Click += new System.EventHandler(this.bEnter_Click);
            // 
            // lLPassword
            // 
            resources.ApplyResources(this.lLPassword, "lLPassword");
            this.lLPassword.Name = "lLPassword";
            // 
            // lLUser
            // 
            resources.ApplyResources(this.lLUser, "lLUser");
            this.lLUser.Name = "lLUser";
            // 
            // tbPassword
            // 
            this.tbPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // cbUser
            // 
            this.cbUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cbUser.FormattingEnabled = true;
            resources.ApplyResources(this.cbUser, "cbUser");
            this.cbUser.Name = "cbUser";
            this.cbUser.Sorted = true;
            this.cbUser.SelectedIndexChanged += new System.EventHandler(this.cbUser_SelectedIndexChanged);
            // 
            // tpDownload
            // 
            this.tpDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpDownload.Controls.Add(this.lLook4FLI);
            this.tpDownload.Controls.Add(this.gbSD);
            resources.ApplyResources(this.tpDownload, "tpDownload");
            this.tpDownload.Name = "tpDownload";
            // 
            // lLook4FLI
            // 
            this.lLook4FLI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lLook4FLI, "lLook4FLI");
            this.lLook4FLI.Name = "lLook4FLI";
            // 
            // gbSD
            // 
            this.gbSD.Controls.Add(this.bFLIAddProfile);
            this.gbSD.Controls.Add(this.pbSD);
            this.gbSD.Controls.Add(this.bFLIDownload);
            this.gbSD.Controls.Add(this.bFLISetClock);
            this.gbSD.Controls.Add(this.lSDL4);
            this.gbSD.Controls.Add(this.lSDL3);
            this.gbSD.Controls.Add(this.lSDL2);
            this.gbSD.Controls.Add(this.lSDL1);
            this.gbSD.Controls.Add(this.lvLogs);
            this.gbSD.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.gbSD, "gbSD");
            this.gbSD.Name = "gbSD";
            this.gbSD.TabStop = false;
            // 
            // bFLIAddProfile
            // 
            resources.ApplyResources(this.bFLIAddProfile, "bFLIAddProfile");
            this.bFLIAddProfile.Name = "bFLIAddProfile";
            this.bFLIAddProfile.UseVisualStyleBackColor = true;
            this.bFLIAddProfile.Click += new System.EventHandler(this.bFLIAddProfile_Click);
            // 
            // pbSD
            // 
            resources.ApplyResources(this.pbSD, "pbSD");
            this.pbSD.Name = "pbSD";
            this.pbSD.Value = 50;
            // 
            // bFLIDownload
            // 
            resources.ApplyResources(this.bFLIDownload, "bFLIDownload");
            this.bFLIDownload.Name = "bFLIDownload";
            this.bFLIDownload.UseVisualStyleBackColor = true;
            this.bFLIDownload.Click += new System.EventHandler(this.bFLIDownload_Click);
            // 
            // bFLISetClock
            // 
            resources.ApplyResources(this.bFLISetClock, "bFLISetClock");
            this.bFLISetClock.Name = "bFLISetClock";
            this.bFLISetClock.UseVisualStyleBackColor = true;
            this.bFLISetClock.Click += new System.EventHandler(this.bFLISetClock_Click);
            // 
            // lSDL4
            // 
            this.lSDL4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lSDL4, "lSDL4");
            this.lSDL4.Name = "lSDL4";
            // 
            // lSDL3
            // 
            this.lSDL3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lSDL3, "lSDL3");
            this.lSDL3.Name = "lSDL3";
            // 
            // lSDL2
            // 
            this.lSDL2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lSDL2, "lSDL2");
            this.lSDL2.Name = "lSDL2";
            // 
            // lSDL1
            // 
            this.lSDL1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lSDL1, "lSDL1");
            this.lSDL1.Name = "lSDL1";
            // 
            // lvLogs
            // 
            this.lvLogs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvLogs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader15});
            resources.ApplyResources(this.lvLogs, "lvLogs");
            this.lvLogs.FullRowSelect = true;
            this.lvLogs.GridLines = true;
            this.lvLogs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvLogs.HideSelection = false;
            this.lvLogs.Name = "lvLogs";
            this.lvLogs.ShowGroups = false;
            this.lvLogs.UseCompatibleStateImageBehavior = false;
            this.lvLogs.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // columnHeader15
            // 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::FridgeLog.Properties.Resources.fli;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tpView
            // 
            this.tpView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpView.Controls.Add(this.gbADSelectFridge);
            this.tpView.Controls.Add(this.bADView);
            this.tpView.Controls.Add(this.cADGraph);
            this.tpView.Controls.Add(this.bADRefresh);
            this.tpView.Controls.Add(this.gbAProfile);
            this.tpView.Controls.Add(this.bADTable);
            this.tpView.Controls.Add(this.bADPrint);
            this.tpView.Controls.Add(this.bGraph);
            this.tpView.Controls.Add(this.gbADError);
            this.tpView.Controls.Add(this.gbADStat);
            this.tpView.Controls.Add(this.gbADFilter);
            resources.ApplyResources(this.tpView, "tpView");
            this.tpView.Name = "tpView";
            // 
            // gbADSelectFridge
            // 
            this.gbADSelectFridge.Controls.Add(this.lADSFFridge);
            this.gbADSelectFridge.Controls.Add(this.cbADSFridge);
            this.gbADSelectFridge.Controls.Add(this.lADSFBranch);
            this.gbADSelectFridge.Controls.Add(this.cbADSBranch);
            resources.ApplyResources(this.gbADSelectFridge, "gbADSelectFridge");
            this.gbADSelectFridge.Name = "gbADSelectFridge";
            this.gbADSelectFridge.TabStop = false;
            // 
            // lADSFFridge
            // 
            resources.ApplyResources(this.lADSFFridge, "lADSFFridge");
            this.lADSFFridge.Name = "lADSFFridge";
            // 
            // cbADSFridge
            // 
            this.cbADSFridge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cbADSFridge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbADSFridge.FormattingEnabled = true;
            resources.ApplyResources(this.cbADSFridge, "cbADSFridge");
            this.cbADSFridge.Name = "cbADSFridge";
            this.cbADSFridge.Sorted = true;
            this.cbADSFridge.SelectedIndexChanged += new System.EventHandler(this.cbADSFridge_SelectedIndexChanged);
            // 
            // lADSFBranch
            // 
            resources.ApplyResources(this.lADSFBranch, "lADSFBranch");
            this.lADSFBranch.Name = "lADSFBranch";
            // 
            // cbADSBranch
            // 
            this.cbADSBranch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cbADSBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbADSBranch.FormattingEnabled = true;
            resources.ApplyResources(this.cbADSBranch, "cbADSBranch");
            this.cbADSBranch.Name = "cbADSBranch";
            this.cbADSBranch.SelectedIndexChanged += new System.EventHandler(this.cbADSBranch_SelectedIndexChanged);
            // 
            // bADView
            // 
            resources.ApplyResources(this.bADView, "bADView");
            this.bADView.Name = "bADView";
            this.bADView.UseVisualStyleBackColor = true;
            this.bADView.Click += new System.EventHandler(this.bADView_Click);
            // 
            // cADGraph
            // 
            this.cADGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cADGraph.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.cADGraph.BackSecondaryColor = System.Drawing.Color.White;
            this.cADGraph.BorderlineColor = System.Drawing.Color.Transparent;
            this.cADGraph.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.cADGraph.BorderSkin.BackColor = System.Drawing.Color.CornflowerBlue;
            this.cADGraph.BorderSkin.BackSecondaryColor = System.Drawing.Color.CornflowerBlue;
            this.cADGraph.BorderSkin.PageColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.Format = "g";
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX2.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "F1";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY2.LabelStyle.Format = "F1";
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 2;
            this.cADGraph.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.White;
            legend1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            legend1.Enabled = false;
            legend1.Name = "Default";
            legend1.ShadowOffset = 2;
            this.cADGraph.Legends.Add(legend1);
            resources.ApplyResources(this.cADGraph, "cADGraph");
            this.cADGraph.Name = "cADGraph";
            this.cADGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Default";
            series1.Name = "Series1";
            series1.ShadowOffset = 2;
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            series2.BorderWidth = 2;
            series2.ChartArea = "Default";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Default";
            series2.Name = "Series2";
            series2.ShadowOffset = 2;
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.cADGraph.Series.Add(series1);
            this.cADGraph.Series.Add(series2);
            title1.Name = "Title1";
            this.cADGraph.Titles.Add(title1);
            this.cADGraph.DoubleClick += new System.EventHandler(this.bGraph_Click);
            // 
            // bADRefresh
            // 
            resources.ApplyResources(this.bADRefresh, "bADRefresh");
            this.bADRefresh.Name = "bADRefresh";
            this.bADRefresh.UseVisualStyleBackColor = true;
            this.bADRefresh.Click += new System.EventHandler(this.bADRefresh_Click);
            // 
            // gbAProfile
            // 
            this.gbAProfile.Controls.Add(this.lADPVHMin);
            this.gbAProfile.Controls.Add(this.lADPHMin);
            this.gbAProfile.Controls.Add(this.lADPVHMax);
            this.gbAProfile.Controls.Add(this.lADPHMax);
            this.gbAProfile.Controls.Add(this.lADPVAct);
            this.gbAProfile.Controls.Add(this.lADPAct);
            this.gbAProfile.Controls.Add(this.lADPVMinA);
            this.gbAProfile.Controls.Add(this.lADPMinA);
            this.gbAProfile.Controls.Add(this.lADPVMax);
            this.gbAProfile.Controls.Add(this.lADPMax);
            this.gbAProfile.Controls.Add(this.lADPVMin);
            this.gbAProfile.Controls.Add(this.lADPMin);
            this.gbAProfile.Controls.Add(this.lADPVMaxA);
            this.gbAProfile.Controls.Add(this.lADPMaxA);
            this.gbAProfile.Controls.Add(this.cbADProfiles);
            this.gbAProfile.Controls.Add(this.lADSProfile);
            resources.ApplyResources(this.gbAProfile, "gbAProfile");
            this.gbAProfile.Name = "gbAProfile";
            this.gbAProfile.TabStop = false;
            // 
            // lADPVHMin
            // 
            this.lADPVHMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVHMin, "lADPVHMin");
            this.lADPVHMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVHMin.Name = "lADPVHMin";
            // 
            // lADPHMin
            // 
            resources.ApplyResources(this.lADPHMin, "lADPHMin");
            this.lADPHMin.Name = "lADPHMin";
            // 
            // lADPVHMax
            // 
            this.lADPVHMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVHMax, "lADPVHMax");
            this.lADPVHMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVHMax.Name = "lADPVHMax";
            // 
            // lADPHMax
            // 
            resources.ApplyResources(this.lADPHMax, "lADPHMax");
            this.lADPHMax.Name = "lADPHMax";
            // 
            // lADPVAct
            // 
            this.lADPVAct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVAct, "lADPVAct");
            this.lADPVAct.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVAct.Name = "lADPVAct";
            // 
            // lADPAct
            // 
            resources.ApplyResources(this.lADPAct, "lADPAct");
            this.lADPAct.Name = "lADPAct";
            // 
            // lADPVMinA
            // 
            this.lADPVMinA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVMinA, "lADPVMinA");
            this.lADPVMinA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVMinA.Name = "lADPVMinA";
            // 
            // lADPMinA
            // 
            resources.ApplyResources(this.lADPMinA, "lADPMinA");
            this.lADPMinA.Name = "lADPMinA";
            // 
            // lADPVMax
            // 
            this.lADPVMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVMax, "lADPVMax");
            this.lADPVMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVMax.Name = "lADPVMax";
            // 
            // lADPMax
            // 
            resources.ApplyResources(this.lADPMax, "lADPMax");
            this.lADPMax.Name = "lADPMax";
            // 
            // lADPVMin
            // 
            this.lADPVMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVMin, "lADPVMin");
            this.lADPVMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVMin.Name = "lADPVMin";
            // 
            // lADPMin
            // 
            resources.ApplyResources(this.lADPMin, "lADPMin");
            this.lADPMin.Name = "lADPMin";
            // 
            // lADPVMaxA
            // 
            this.lADPVMaxA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADPVMaxA, "lADPVMaxA");
            this.lADPVMaxA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADPVMaxA.Name = "lADPVMaxA";
            // 
            // lADPMaxA
            // 
            resources.ApplyResources(this.lADPMaxA, "lADPMaxA");
            this.lADPMaxA.Name = "lADPMaxA";
            // 
            // cbADProfiles
            // 
            this.cbADProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbADProfiles, "cbADProfiles");
            this.cbADProfiles.FormattingEnabled = true;
            this.cbADProfiles.Name = "cbADProfiles";
            this.cbADProfiles.SelectedIndexChanged += new System.EventHandler(this.cbADProfiles_SelectedIndexChanged);
            // 
            // lADSProfile
            // 
            resources.ApplyResources(this.lADSProfile, "lADSProfile");
            this.lADSProfile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSProfile.Name = "lADSProfile";
            // 
            // bADTable
            // 
            resources.ApplyResources(this.bADTable, "bADTable");
            this.bADTable.Name = "bADTable";
            this.bADTable.UseVisualStyleBackColor = true;
            this.bADTable.Click += new System.EventHandler(this.bADTable_Click);
            // 
            // bADPrint
            // 
            resources.ApplyResources(this.bADPrint, "bADPrint");
            this.bADPrint.Name = "bADPrint";
            this.bADPrint.UseVisualStyleBackColor = true;
            this.bADPrint.Click += new System.EventHandler(this.bADPrint_Click);
            // 
            // bGraph
            // 
            resources.ApplyResources(this.bGraph, "bGraph");
            this.bGraph.Name = "bGraph";
            this.bGraph.UseVisualStyleBackColor = true;
            this.bGraph.Click += new System.EventHandler(this.bGraph_Click);
            // 
            // gbADError
            // 
            this.gbADError.Controls.Add(this.lvADErrors);
            this.gbADError.Controls.Add(this.lADError);
            resources.ApplyResources(this.gbADError, "gbADError");
            this.gbADError.Name = "gbADError";
            this.gbADError.TabStop = false;
            // 
            // lvADErrors
            // 
            this.lvADErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvADErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader7,
            this.columnHeader10});
            resources.ApplyResources(this.lvADErrors, "lvADErrors");
            this.lvADErrors.FullRowSelect = true;
            this.lvADErrors.GridLines = true;
            this.lvADErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvADErrors.HideSelection = false;
            this.lvADErrors.MultiSelect = false;
            this.lvADErrors.Name = "lvADErrors";
            this.lvADErrors.ShowGroups = false;
            this.lvADErrors.ShowItemToolTips = true;
            this.lvADErrors.UseCompatibleStateImageBehavior = false;
            this.lvADErrors.View = System.Windows.Forms.View.Details;
            this.lvADErrors.DoubleClick += new System.EventHandler(this.lvADErrors_DoubleClick);
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // lADError
            // 
            resources.ApplyResources(this.lADError, "lADError");
            this.lADError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADError.Name = "lADError";
            // 
            // gbADStat
            // 
            this.gbADStat.Controls.Add(this.lHStatus);
            this.gbADStat.Controls.Add(this.lADSHStatus);
            this.gbADStat.Controls.Add(this.lHMin);
            this.gbADStat.Controls.Add(this.lADSHMin);
            this.gbADStat.Controls.Add(this.lHMax);
            this.gbADStat.Controls.Add(this.lADSHMax);
            this.gbADStat.Controls.Add(this.lADTSExpiry);
            this.gbADStat.Controls.Add(this.lADTExpiry);
            this.gbADStat.Controls.Add(this.lDatalogger);
            this.gbADStat.Controls.Add(this.lMin);
            this.gbADStat.Controls.Add(this.lMax);
            this.gbADStat.Controls.Add(this.BatteryStatus);
            this.gbADStat.Controls.Add(this.lMKT);
            this.gbADStat.Controls.Add(this.lStatus);
            this.gbADStat.Controls.Add(this.lADSDatalogger);
            this.gbADStat.Controls.Add(this.lADSMKT);
            this.gbADStat.Controls.Add(this.lADSMin);
            this.gbADStat.Controls.Add(this.lADSMax);
            this.gbADStat.Controls.Add(this.lADSStatus);
            this.gbADStat.Controls.Add(this.lADStat);
            resources.ApplyResources(this.gbADStat, "gbADStat");
            this.gbADStat.Name = "gbADStat";
            this.gbADStat.TabStop = false;
            // 
            // lHStatus
            // 
            this.lHStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lHStatus, "lHStatus");
            this.lHStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lHStatus.Name = "lHStatus";
            // 
            // lADSHStatus
            // 
            resources.ApplyResources(this.lADSHStatus, "lADSHStatus");
            this.lADSHStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSHStatus.Name = "lADSHStatus";
            // 
            // lHMin
            // 
            this.lHMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lHMin, "lHMin");
            this.lHMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lHMin.Name = "lHMin";
            // 
            // lADSHMin
            // 
            resources.ApplyResources(this.lADSHMin, "lADSHMin");
            this.lADSHMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSHMin.Name = "lADSHMin";
            // 
            // lHMax
            // 
            this.lHMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lHMax, "lHMax");
            this.lHMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lHMax.Name = "lHMax";
            // 
            // lADSHMax
            // 
            resources.ApplyResources(this.lADSHMax, "lADSHMax");
            this.lADSHMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSHMax.Name = "lADSHMax";
            // 
            // lADTSExpiry
            // 
            this.lADTSExpiry.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lADTSExpiry, "lADTSExpiry");
            this.lADTSExpiry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADTSExpiry.Name = "lADTSExpiry";
            // 
            // lADTExpiry
            // 
            resources.ApplyResources(this.lADTExpiry, "lADTExpiry");
            this.lADTExpiry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADTExpiry.Name = "lADTExpiry";
            // 
            // lDatalogger
            // 
            this.lDatalogger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lDatalogger, "lDatalogger");
            this.lDatalogger.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lDatalogger.Name = "lDatalogger";
            // 
            // lMin
            // 
            this.lMin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lMin, "lMin");
            this.lMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lMin.Name = "lMin";
            // 
            // lMax
            // 
            this.lMax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lMax, "lMax");
            this.lMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lMax.Name = "lMax";
            // 
            // BatteryStatus
            // 
            resources.ApplyResources(this.BatteryStatus, "BatteryStatus");
            this.BatteryStatus.EmptyValue = 2.5;
            this.BatteryStatus.FullValue = 3D;
            this.BatteryStatus.Name = "BatteryStatus";
            this.BatteryStatus.Value = double.NaN;
            // 
            // lMKT
            // 
            this.lMKT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lMKT, "lMKT");
            this.lMKT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lMKT.Name = "lMKT";
            // 
            // lStatus
            // 
            this.lStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lStatus, "lStatus");
            this.lStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lStatus.Name = "lStatus";
            // 
            // lADSDatalogger
            // 
            resources.ApplyResources(this.lADSDatalogger, "lADSDatalogger");
            this.lADSDatalogger.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSDatalogger.Name = "lADSDatalogger";
            // 
            // lADSMKT
            // 
            resources.ApplyResources(this.lADSMKT, "lADSMKT");
            this.lADSMKT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSMKT.Name = "lADSMKT";
            // 
            // lADSMin
            // 
            resources.ApplyResources(this.lADSMin, "lADSMin");
            this.lADSMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSMin.Name = "lADSMin";
            // 
            // lADSMax
            // 
            resources.ApplyResources(this.lADSMax, "lADSMax");
            this.lADSMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSMax.Name = "lADSMax";
            // 
            // lADSStatus
            // 
            resources.ApplyResources(this.lADSStatus, "lADSStatus");
            this.lADSStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSStatus.Name = "lADSStatus";
            // 
            // lADStat
            // 
            resources.ApplyResources(this.lADStat, "lADStat");
            this.lADStat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADStat.Name = "lADStat";
            // 
            // gbADFilter
            // 
            this.gbADFilter.Controls.Add(this.dtpADFTo);
            this.gbADFilter.Controls.Add(this.lADFTo);
            this.gbADFilter.Controls.Add(this.dtpADFFrom);
            this.gbADFilter.Controls.Add(this.lADFFrom);
            this.gbADFilter.Controls.Add(this.lADSFilter);
            resources.ApplyResources(this.gbADFilter, "gbADFilter");
            this.gbADFilter.Name = "gbADFilter";
            this.gbADFilter.TabStop = false;
            // 
            // dtpADFTo
            // 
            resources.ApplyResources(this.dtpADFTo, "dtpADFTo");
            this.dtpADFTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpADFTo.Name = "dtpADFTo";
            this.dtpADFTo.ValueChanged += new System.EventHandler(this.dtpADFTo_ValueChanged);
            // 
            // lADFTo
            // 
            resources.ApplyResources(this.lADFTo, "lADFTo");
            this.lADFTo.Name = "lADFTo";
            // 
            // dtpADFFrom
            // 
            resources.ApplyResources(this.dtpADFFrom, "dtpADFFrom");
            this.dtpADFFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpADFFrom.Name = "dtpADFFrom";
            this.dtpADFFrom.ValueChanged += new System.EventHandler(this.dtpADFFrom_ValueChanged);
            // 
            // lADFFrom
            // 
            resources.ApplyResources(this.lADFFrom, "lADFFrom");
            this.lADFFrom.Name = "lADFFrom";
            // 
            // lADSFilter
            // 
            resources.ApplyResources(this.lADSFilter, "lADSFilter");
            this.lADSFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lADSFilter.Name = "lADSFilter";
            // 
            // tpVisualData
            // 
            this.tpVisualData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpVisualData.Controls.Add(this.tbHelp);
            this.tpVisualData.Controls.Add(this.VisualDataViewer);
            resources.ApplyResources(this.tpVisualData, "tpVisualData");
            this.tpVisualData.Name = "tpVisualData";
            // 
            // tbHelp
            // 
            resources.ApplyResources(this.tbHelp, "tbHelp");
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.ReadOnly = true;
            // 
            // VisualDataViewer
            // 
            this.VisualDataViewer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.VisualDataViewer, "VisualDataViewer");
            this.VisualDataViewer.Name = "VisualDataViewer";
            this.VisualDataViewer.ViewRequest += new FridgeLog.Visualizer.ucVisualDataViewer.ViewRequestHandler(this.VisualDataViewer_ViewRequest);
            // 
            // tpArchive
            // 
            this.tpArchive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpArchive.Controls.Add(this.tcData);
            resources.ApplyResources(this.tpArchive, "tpArchive");
            this.tpArchive.Name = "tpArchive";
            // 
            // tcData
            // 
            this.tcData.Controls.Add(this.tpUser);
            this.tcData.Controls.Add(this.tpProfile);
            this.tcData.Controls.Add(this.tpBranch);
            this.tcData.Controls.Add(this.tpSyrinx);
            this.tcData.Controls.Add(this.tpBackupRestore);
            resources.ApplyResources(this.tcData, "tcData");
            this.tcData.Name = "tcData";
            this.tcData.SelectedIndex = 0;
            this.tcData.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcData_Selecting);
            this.tcData.Leave += new System.EventHandler(this.tcData_Leave);
            this.tcData.Validating += new System.ComponentModel.CancelEventHandler(this.tcData_Validating);
            // 
            // tpUser
            // 
            this.tpUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpUser.Controls.Add(this.bUDelete);
            this.tpUser.Controls.Add(this.bUEdit);
            this.tpUser.Controls.Add(this.bUAdd);
            this.tpUser.Controls.Add(this.lvUsers);
            resources.ApplyResources(this.tpUser, "tpUser");
            this.tpUser.Name = "tpUser";
            // 
            // bUDelete
            // 
            resources.ApplyResources(this.bUDelete, "bUDelete");
            this.bUDelete.Name = "bUDelete";
            this.bUDelete.UseVisualStyleBackColor = true;
            this.bUDelete.Click += new System.EventHandler(this.bUDelete_Click);
            // 
            // bUEdit
            // 
            resources.ApplyResources(this.bUEdit, "bUEdit");
            this.bUEdit.Name = "bUEdit";
            this.bUEdit.UseVisualStyleBackColor = true;
            this.bUEdit.Click += new System.EventHandler(this.bUEdit_Click);
            // 
            // bUAdd
            // 
            resources.ApplyResources(this.bUAdd, "bUAdd");
            this.bUAdd.Name = "bUAdd";
            this.bUAdd.UseVisualStyleBackColor = true;
            this.bUAdd.Click += new System.EventHandler(this.bUAdd_Click);
            // 
            // lvUsers
            // 
            this.lvUsers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUName,
            this.chULevel});
            resources.ApplyResources(this.lvUsers, "lvUsers");
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.GridLines = true;
            this.lvUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvUsers.HideSelection = false;
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.ShowGroups = false;
            this.lvUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            this.lvUsers.DoubleClick += new System.EventHandler(this.bUEdit_Click);
            // 
            // chUName
            // 
            resources.ApplyResources(this.chUName, "chUName");
            // 
            // chULevel
            // 
            resources.ApplyResources(this.chULevel, "chULevel");
            // 
            // tpProfile
            // 
            this.tpProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpProfile.Controls.Add(this.bP2FLI);
            this.tpProfile.Controls.Add(this.bPDelete);
            this.tpProfile.Controls.Add(this.bPEdit);
            this.tpProfile.Controls.Add(this.bPAdd);
            this.tpProfile.Controls.Add(this.lvProfiles);
            resources.ApplyResources(this.tpProfile, "tpProfile");
            this.tpProfile.Name = "tpProfile";
            // 
            // bP2FLI
            // 
            resources.ApplyResources(this.bP2FLI, "bP2FLI");
            this.bP2FLI.Name = "bP2FLI";
            this.bP2FLI.UseVisualStyleBackColor = true;
            this.bP2FLI.Click += new System.EventHandler(this.bP2FLI_Click);
            // 
            // bPDelete
            // 
            resources.ApplyResources(this.bPDelete, "bPDelete");
            this.bPDelete.Name = "bPDelete";
            this.bPDelete.UseVisualStyleBackColor = true;
            this.bPDelete.Click += new System.EventHandler(this.bPDelete_Click);
            // 
            // bPEdit
            // 
            resources.ApplyResources(this.bPEdit, "bPEdit");
            this.bPEdit.Name = "bPEdit";
            this.bPEdit.UseVisualStyleBackColor = true;
            this.bPEdit.Click += new System.EventHandler(this.bPEdit_Click);
            // 
            // bPAdd
            // 
            resources.ApplyResources(this.bPAdd, "bPAdd");
            this.bPAdd.Name = "bPAdd";
            this.bPAdd.UseVisualStyleBackColor = true;
            this.bPAdd.Click += new System.EventHandler(this.bPAdd_Click);
            // 
            // lvProfiles
            // 
            this.lvProfiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chRate,
            this.chAMin,
            this.chMin,
            this.chMax,
            this.chAMax,
            this.chHMin,
            this.chHMax});
            resources.ApplyResources(this.lvProfiles, "lvProfiles");
            this.lvProfiles.FullRowSelect = true;
            this.lvProfiles.GridLines = true;
            this.lvProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProfiles.HideSelection = false;
            this.lvProfiles.MultiSelect = false;
            this.lvProfiles.Name = "lvProfiles";
            this.lvProfiles.ShowGroups = false;
            this.lvProfiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvProfiles.UseCompatibleStateImageBehavior = false;
            this.lvProfiles.View = System.Windows.Forms.View.Details;
            this.lvProfiles.DoubleClick += new System.EventHandler(this.bPEdit_Click);
            // 
            // chName
            // 
            resources.ApplyResources(this.chName, "chName");
            // 
            // chRate
            // 
            resources.ApplyResources(this.chRate, "chRate");
            // 
            // chAMin
            // 
            resources.ApplyResources(this.chAMin, "chAMin");
            // 
            // chMin
            // 
            resources.ApplyResources(this.chMin, "chMin");
            // 
            // chMax
            // 
            resources.ApplyResources(this.chMax, "chMax");
            // 
            // chAMax
            // 
            resources.ApplyResources(this.chAMax, "chAMax");
            // 
            // chHMin
            // 
            resources.ApplyResources(this.chHMin, "chHMin");
            // 
            // chHMax
            // 
            resources.ApplyResources(this.chHMax, "chHMax");
            // 
            // tpBranch
            // 
            this.tpBranch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpBranch.Controls.Add(this.bBAutoAdd);
            this.tpBranch.Controls.Add(this.bBranchPrint);
            this.tpBranch.Controls.Add(this.bFDelete);
            this.tpBranch.Controls.Add(this.bFEdit);
            this.tpBranch.Controls.Add(this.bFAdd);
            this.tpBranch.Controls.Add(this.lvFridges);
            this.tpBranch.Controls.Add(this.bBDelete);
            this.tpBranch.Controls.Add(this.bBEdit);
            this.tpBranch.Controls.Add(this.bBAdd);
            this.tpBranch.Controls.Add(this.lvBranches);
            resources.ApplyResources(this.tpBranch, "tpBranch");
            this.tpBranch.Name = "tpBranch";
            // 
            // bBAutoAdd
            // 
            resources.ApplyResources(this.bBAutoAdd, "bBAutoAdd");
            this.bBAutoAdd.Name = "bBAutoAdd";
            this.bBAutoAdd.UseVisualStyleBackColor = true;
            this.bBAutoAdd.Click += new System.EventHandler(this.bAutoAdd_Click);
            // 
            // bBranchPrint
            // 
            resources.ApplyResources(this.bBranchPrint, "bBranchPrint");
            this.bBranchPrint.Name = "bBranchPrint";
            this.bBranchPrint.UseVisualStyleBackColor = true;
            this.bBranchPrint.Click += new System.EventHandler(this.bBranchPrint_Click);
            // 
            // bFDelete
            // 
            resources.ApplyResources(this.bFDelete, "bFDelete");
            this.bFDelete.Name = "bFDelete";
            this.bFDelete.UseVisualStyleBackColor = true;
            this.bFDelete.Click += new System.EventHandler(this.bFDelete_Click);
            // 
            // bFEdit
            // 
            resources.ApplyResources(this.bFEdit, "bFEdit");
            this.bFEdit.Name = "bFEdit";
            this.bFEdit.UseVisualStyleBackColor = true;
            this.bFEdit.Click += new System.EventHandler(this.bFEdit_Click);
            // 
            // bFAdd
            // 
            resources.ApplyResources(this.bFAdd, "bFAdd");
            this.bFAdd.Name = "bFAdd";
            this.bFAdd.UseVisualStyleBackColor = true;
            this.bFAdd.Click += new System.EventHandler(this.bFAdd_Click);
            // 
            // lvFridges
            // 
            this.lvFridges.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvFridges.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lvFridges.FullRowSelect = true;
            this.lvFridges.GridLines = true;
            this.lvFridges.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFridges.HideSelection = false;
            resources.ApplyResources(this.lvFridges, "lvFridges");
            this.lvFridges.MultiSelect = false;
            this.lvFridges.Name = "lvFridges";
            this.lvFridges.ShowGroups = false;
            this.lvFridges.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvFridges.UseCompatibleStateImageBehavior = false;
            this.lvFridges.View = System.Windows.Forms.View.Details;
            this.lvFridges.DoubleClick += new System.EventHandler(this.bFEdit_Click);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // bBDelete
            // 
            resources.ApplyResources(this.bBDelete, "bBDelete");
            this.bBDelete.Name = "bBDelete";
            this.bBDelete.UseVisualStyleBackColor = true;
            this.bBDelete.Click += new System.EventHandler(this.bBDelete_Click);
            // 
            // bBEdit
            // 
            resources.ApplyResources(this.bBEdit, "bBEdit");
            this.bBEdit.Name = "bBEdit";
            this.bBEdit.UseVisualStyleBackColor = true;
            this.bBEdit.Click += new System.EventHandler(this.bBEdit_Click);
            // 
            // bBAdd
            // 
            resources.ApplyResources(this.bBAdd, "bBAdd");
            this.bBAdd.Name = "bBAdd";
            this.bBAdd.UseVisualStyleBackColor = true;
            this.bBAdd.Click += new System.EventHandler(this.bBAdd_Click);
            // 
            // lvBranches
            // 
            this.lvBranches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.lvBranches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.lvBranches, "lvBranches");
            this.lvBranches.FullRowSelect = true;
            this.lvBranches.GridLines = true;
            this.lvBranches.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvBranches.HideSelection = false;
            this.lvBranches.MultiSelect = false;
            this.lvBranches.Name = "lvBranches";
            this.lvBranches.ShowGroups = false;
            this.lvBranches.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvBranches.UseCompatibleStateImageBehavior = false;
            this.lvBranches.View = System.Windows.Forms.View.Details;
            this.lvBranches.SelectedIndexChanged += new System.EventHandler(this.lvBranches_SelectedIndexChanged);
            this.lvBranches.DoubleClick += new System.EventHandler(this.bBEdit_Click);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // tpSyrinx
            // 
            this.tpSyrinx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpSyrinx.Controls.Add(this.ucSyrinxConfigurator1);
            resources.ApplyResources(this.tpSyrinx, "tpSyrinx");
            this.tpSyrinx.Name = "tpSyrinx";
            this.tpSyrinx.Enter += new System.EventHandler(this.tpSyrinx_Enter);
            this.tpSyrinx.Leave += new System.EventHandler(this.tpSyrinx_Leave);
            // 
            // ucSyrinxConfigurator1
            // 
            this.ucSyrinxConfigurator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(63)))), ((int)(((byte)(65)))));
            resources.ApplyResources(this.ucSyrinxConfigurator1, "ucSyrinxConfigurator1");
            this.ucSyrinxConfigurator1.Name = "ucSyrinxConfigurator1";
            this.ucSyrinxConfigurator1.ResultEvent += new Syrinx.ucSyrinxConfigurator.ResultEventHandler(this.ucSyrinxConfigurator1_ResultEvent);
            this.ucSyrinxConfigurator1.DatasourceEvent += new Syrinx.ucSyrinxConfigurator.DatasourceEventHandler(this.ucSyrinxConfigurator1_DatasourceEvent);
            this.ucSyrinxConfigurator1.FTPCredentialEvent += new Syrinx.ucSyrinxConfigurator.FTPCredentialEventHandler(this.ucSyrinxConfigurator1_FTPCredentialEvent);
            // 
            // tpBackupRestore
            // 
            this.tpBackupRestore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpBackupRestore.Controls.Add(this.gbClean);
            this.tpBackupRestore.Controls.Add(this.gbBRStatus);
            this.tpBackupRestore.Controls.Add(this.gbRestore);
            this.tpBackupRestore.Controls.Add(this.gbBackup);
            resources.ApplyResources(this.tpBackupRestore, "tpBackupRestore");
            this.tpBackupRestore.Name = "tpBackupRestore";
            // 
            // gbClean
            // 
            this.gbClean.Controls.Add(this.dtCBeforeTime);
            this.gbClean.Controls.Add(this.lCBefore);
            this.gbClean.Controls.Add(this.dtCBeforeDate);
            this.gbClean.Controls.Add(this.bClean);
            resources.ApplyResources(this.gbClean, "gbClean");
            this.gbClean.Name = "gbClean";
            this.gbClean.TabStop = false;
            // 
            // dtCBeforeTime
            // 
            this.dtCBeforeTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtCBeforeTime, "dtCBeforeTime");
            this.dtCBeforeTime.Name = "dtCBeforeTime";
            // 
            // lCBefore
            // 
            resources.ApplyResources(this.lCBefore, "lCBefore");
            this.lCBefore.Name = "lCBefore";
            // 
            // dtCBeforeDate
            // 
            resources.ApplyResources(this.dtCBeforeDate, "dtCBeforeDate");
            this.dtCBeforeDate.Name = "dtCBeforeDate";
            // 
            // bClean
            // 
            resources.ApplyResources(this.bClean, "bClean");
            this.bClean.Name = "bClean";
            this.bClean.UseVisualStyleBackColor = true;
            this.bClean.Click += new System.EventHandler(this.bClean_Click);
            // 
            // gbBRStatus
            // 
            this.gbBRStatus.Controls.Add(this.lBRProcess);
            this.gbBRStatus.Controls.Add(this.pbBRProgress);
            resources.ApplyResources(this.gbBRStatus, "gbBRStatus");
            this.gbBRStatus.Name = "gbBRStatus";
            this.gbBRStatus.TabStop = false;
            // 
            // lBRProcess
            // 
            this.lBRProcess.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lBRProcess, "lBRProcess");
            this.lBRProcess.Name = "lBRProcess";
            // 
            // pbBRProgress
            // 
            resources.ApplyResources(this.pbBRProgress, "pbBRProgress");
            this.pbBRProgress.Name = "pbBRProgress";
            // 
            // gbRestore
            // 
            this.gbRestore.Controls.Add(this.bRestore);
            this.gbRestore.Controls.Add(this.lSource);
            this.gbRestore.Controls.Add(this.bRBrowse);
            this.gbRestore.Controls.Add(this.tbRestore);
            resources.ApplyResources(this.gbRestore, "gbRestore");
            this.gbRestore.Name = "gbRestore";
            this.gbRestore.TabStop = false;
            // 
            // bRestore
            // 
            resources.ApplyResources(this.bRestore, "bRestore");
            this.bRestore.Name = "bRestore";
            this.bRestore.UseVisualStyleBackColor = true;
            this.bRestore.Click += new System.EventHandler(this.bRestore_Click);
            // 
            // lSource
            // 
            resources.ApplyResources(this.lSource, "lSource");
            this.lSource.Name = "lSource";
            // 
            // bRBrowse
            // 
            resources.ApplyResources(this.bRBrowse, "bRBrowse");
            this.bRBrowse.Name = "bRBrowse";
            this.bRBrowse.UseVisualStyleBackColor = true;
            this.bRBrowse.Click += new System.EventHandler(this.bRBrowse_Click);
            // 
            // tbRestore
            // 
            resources.ApplyResources(this.tbRestore, "tbRestore");
            this.tbRestore.Name = "tbRestore";
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.lDestination);
            this.gbBackup.Controls.Add(this.bBBrowse);
            this.gbBackup.Controls.Add(this.tbBackup);
            this.gbBackup.Controls.Add(this.bBackup);
            resources.ApplyResources(this.gbBackup, "gbBackup");
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.TabStop = false;
            // 
            // lDestination
            // 
            resources.ApplyResources(this.lDestination, "lDestination");
            this.lDestination.Name = "lDestination";
            // 
            // bBBrowse
            // 
            this.bBBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.bBBrowse, "bBBrowse");
            this.bBBrowse.Name = "bBBrowse";
            this.bBBrowse.UseVisualStyleBackColor = true;
            this.bBBrowse.Click += new System.EventHandler(this.bBBrowse_Click);
            // 
            // tbBackup
            // 
            resources.ApplyResources(this.tbBackup, "tbBackup");
            this.tbBackup.Name = "tbBackup";
            // 
            // bBackup
            // 
            resources.ApplyResources(this.bBackup, "bBackup");
            this.bBackup.Name = "bBackup";
            this.bBackup.UseVisualStyleBackColor = true;
            this.bBackup.Click += new System.EventHandler(this.bBackup_Click);
            // 
            // tpSetup
            // 
            this.tpSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.tpSetup.Controls.Add(this.gbDataSource);
            resources.ApplyResources(this.tpSetup, "tpSetup");
            this.tpSetup.Name = "tpSetup";
            // 
            // gbDataSource
            // 
            this.gbDataSource.Controls.Add(this.gbVisualView);
            this.gbDataSource.Controls.Add(this.gbBattery);
            this.gbDataSource.Controls.Add(this.gbSyrinx);
            this.gbDataSource.Controls.Add(this.bPackData);
            this.gbDataSource.Controls.Add(this.gbAnalisys);
            this.gbDataSource.Controls.Add(this.gbGeneral);
            this.gbDataSource.Controls.Add(this.gbExit);
            this.gbDataSource.Controls.Add(this.gbDatalogger);
            this.gbDataSource.Controls.Add(this.gbPrint);
            this.gbDataSource.Controls.Add(this.gbAlarms);
            this.gbDataSource.Controls.Add(this.gbStart);
            resources.ApplyResources(this.gbDataSource, "gbDataSource");
            this.gbDataSource.Name = "gbDataSource";
            this.gbDataSource.TabStop = false;
            // 
            // gbVisualView
            // 
            this.gbVisualView.Controls.Add(this.nudMaxDelayMinutes);
            this.gbVisualView.Controls.Add(this.lMaxDelayMinutes);
            this.gbVisualView.Controls.Add(this.nudToggleVisualizationIntervalSeconds);
            this.gbVisualView.Controls.Add(this.lToggleVisualizationIntervalSeconds);
            this.gbVisualView.Controls.Add(this.cCycleVisualizations);
            this.gbVisualView.Controls.Add(this.nudToggleUnitIntervalSeconds);
            this.gbVisualView.Controls.Add(this.bVVStatusAlarm);
            this.gbVisualView.Controls.Add(this.lToggleUnitIntervalSeconds);
            this.gbVisualView.Controls.Add(this.bVVStatusWarning);
            this.gbVisualView.Controls.Add(this.bVVStatusGood);
            this.gbVisualView.Controls.Add(this.bVVStatusNone);
            resources.ApplyResources(this.gbVisualView, "gbVisualView");
            this.gbVisualView.Name = "gbVisualView";
            this.gbVisualView.TabStop = false;
            // 
            // nudMaxDelayMinutes
            // 
            resources.ApplyResources(this.nudMaxDelayMinutes, "nudMaxDelayMinutes");
            this.nudMaxDelayMinutes.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudMaxDelayMinutes.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudMaxDelayMinutes.Name = "nudMaxDelayMinutes";
            this.nudMaxDelayMinutes.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            // 
            // lMaxDelayMinutes
            // 
            resources.ApplyResources(this.lMaxDelayMinutes, "lMaxDelayMinutes");
            this.lMaxDelayMinutes.Name = "lMaxDelayMinutes";
            // 
            // nudToggleVisualizationIntervalSeconds
            // 
            resources.ApplyResources(this.nudToggleVisualizationIntervalSeconds, "nudToggleVisualizationIntervalSeconds");
            this.nudToggleVisualizationIntervalSeconds.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.nudToggleVisualizationIntervalSeconds.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudToggleVisualizationIntervalSeconds.Name = "nudToggleVisualizationIntervalSeconds";
            this.nudToggleVisualizationIntervalSeconds.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lToggleVisualizationIntervalSeconds
            // 
            resources.ApplyResources(this.lToggleVisualizationIntervalSeconds, "lToggleVisualizationIntervalSeconds");
            this.lToggleVisualizationIntervalSeconds.Name = "lToggleVisualizationIntervalSeconds";
            // 
            // cCycleVisualizations
            // 
            resources.ApplyResources(this.cCycleVisualizations, "cCycleVisualizations");
            this.cCycleVisualizations.Name = "cCycleVisualizations";
            this.cCycleVisualizations.UseVisualStyleBackColor = true;
            // 
            // nudToggleUnitIntervalSeconds
            // 
            resources.ApplyResources(this.nudToggleUnitIntervalSeconds, "nudToggleUnitIntervalSeconds");
            this.nudToggleUnitIntervalSeconds.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.nudToggleUnitIntervalSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudToggleUnitIntervalSeconds.Name = "nudToggleUnitIntervalSeconds";
            this.nudToggleUnitIntervalSeconds.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // bVVStatusAlarm
            // 
            resources.ApplyResources(this.bVVStatusAlarm, "bVVStatusAlarm");
            this.bVVStatusAlarm.FlatAppearance.BorderSize = 0;
            this.bVVStatusAlarm.Name = "bVVStatusAlarm";
            this.bVVStatusAlarm.UseVisualStyleBackColor = true;
            this.bVVStatusAlarm.Click += new System.EventHandler(this.bVVStatus_Click);
            // 
            // lToggleUnitIntervalSeconds
            // 
            resources.ApplyResources(this.lToggleUnitIntervalSeconds, "lToggleUnitIntervalSeconds");
            this.lToggleUnitIntervalSeconds.Name = "lToggleUnitIntervalSeconds";
            // 
            // bVVStatusWarning
            // 
            resources.ApplyResources(this.bVVStatusWarning, "bVVStatusWarning");
            this.bVVStatusWarning.FlatAppearance.BorderSize = 0;
            this.bVVStatusWarning.Name = "bVVStatusWarning";
            this.bVVStatusWarning.UseVisualStyleBackColor = true;
            this.bVVStatusWarning.Click += new System.EventHandler(this.bVVStatus_Click);
            // 
            // bVVStatusGood
            // 
            resources.ApplyResources(this.bVVStatusGood, "bVVStatusGood");
            this.bVVStatusGood.FlatAppearance.BorderSize = 0;
            this.bVVStatusGood.Name = "bVVStatusGood";
            this.bVVStatusGood.UseVisualStyleBackColor = true;
            this.bVVStatusGood.Click += new System.EventHandler(this.bVVStatus_Click);
            // 
            // bVVStatusNone
            // 
            resources.ApplyResources(this.bVVStatusNone, "bVVStatusNone");
            this.bVVStatusNone.FlatAppearance.BorderSize = 0;
            this.bVVStatusNone.Name = "bVVStatusNone";
            this.bVVStatusNone.UseVisualStyleBackColor = true;
            this.bVVStatusNone.Click += new System.EventHandler(this.bVVStatus_Click);
            // 
            // gbBattery
            // 
            this.gbBattery.Controls.Add(this.tbBatteryFull);
            this.gbBattery.Controls.Add(this.tbBatteryEmpty);
            this.gbBattery.Controls.Add(this.lBatteryFull);
            this.gbBattery.Controls.Add(this.lBatteryEmpty);
            this.gbBattery.Controls.Add(this.cBatteryCheckEnabled);
            resources.ApplyResources(this.gbBattery, "gbBattery");
            this.gbBattery.Name = "gbBattery";
            this.gbBattery.TabStop = false;
            // 
            // tbBatteryFull
            // 
            this.tbBatteryFull.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbBatteryFull, "tbBatteryFull");
            this.tbBatteryFull.Name = "tbBatteryFull";
            // 
            // tbBatteryEmpty
            // 
            this.tbBatteryEmpty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbBatteryEmpty, "tbBatteryEmpty");
            this.tbBatteryEmpty.Name = "tbBatteryEmpty";
            // 
            // lBatteryFull
            // 
            resources.ApplyResources(this.lBatteryFull, "lBatteryFull");
            this.lBatteryFull.Name = "lBatteryFull";
            // 
            // lBatteryEmpty
            // 
            resources.ApplyResources(this.lBatteryEmpty, "lBatteryEmpty");
            this.lBatteryEmpty.Name = "lBatteryEmpty";
            // 
            // cBatteryCheckEnabled
            // 
            resources.ApplyResources(this.cBatteryCheckEnabled, "cBatteryCheckEnabled");
            this.cBatteryCheckEnabled.Name = "cBatteryCheckEnabled";
            this.cBatteryCheckEnabled.UseVisualStyleBackColor = true;
            // 
            // gbSyrinx
            // 
            this.gbSyrinx.Controls.Add(this.cbSyrinx);
            this.gbSyrinx.Controls.Add(this.cbZ2F);
            resources.ApplyResources(this.gbSyrinx, "gbSyrinx");
            this.gbSyrinx.Name = "gbSyrinx";
            this.gbSyrinx.TabStop = false;
            // 
            // cbSyrinx
            // 
            resources.ApplyResources(this.cbSyrinx, "cbSyrinx");
            this.cbSyrinx.Name = "cbSyrinx";
            this.cbSyrinx.UseVisualStyleBackColor = true;
            this.cbSyrinx.CheckedChanged += new System.EventHandler(this.cbSyrinx_CheckedChanged);
            // 
            // cbZ2F
            // 
            resources.ApplyResources(this.cbZ2F, "cbZ2F");
            this.cbZ2F.Name = "cbZ2F";
            this.cbZ2F.UseVisualStyleBackColor = true;
            this.cbZ2F.CheckedChanged += new System.EventHandler(this.cbZ2F_CheckedChanged);
            // 
            // bPackData
            // 
            resources.ApplyResources(this.bPackData, "bPackData");
            this.bPackData.Name = "bPackData";
            this.bPackData.UseVisualStyleBackColor = true;
            this.bPackData.Click += new System.EventHandler(this.bPackData_Click);
            // 
            // gbAnalisys
            // 
            this.gbAnalisys.Controls.Add(this.tbAView);
            this.gbAnalisys.Controls.Add(this.lAView);
            this.gbAnalisys.Controls.Add(this.cbEnableAverage);
            resources.ApplyResources(this.gbAnalisys, "gbAnalisys");
            this.gbAnalisys.Name = "gbAnalisys";
            this.gbAnalisys.TabStop = false;
            // 
            // tbAView
            // 
            this.tbAView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbAView, "tbAView");
            this.tbAView.Name = "tbAView";
            // 
            // lAView
            // 
            resources.ApplyResources(this.lAView, "lAView");
            this.lAView.Name = "lAView";
            // 
            // cbEnableAverage
            // 
            resources.ApplyResources(this.cbEnableAverage, "cbEnableAverage");
            this.cbEnableAverage.Name = "cbEnableAverage";
            this.cbEnableAverage.UseVisualStyleBackColor = true;
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.tbSensorLabel);
            this.gbGeneral.Controls.Add(this.lSensorLabel);
            this.gbGeneral.Controls.Add(this.tbGroupLabel);
            this.gbGeneral.Controls.Add(this.lGroupLabel);
            this.gbGeneral.Controls.Add(this.lSDataSourcePath);
            this.gbGeneral.Controls.Add(this.tbSDPath);
            this.gbGeneral.Controls.Add(this.bSDBrowse);
            this.gbGeneral.Controls.Add(this.cbLanguage);
            this.gbGeneral.Controls.Add(this.lLanguage);
            resources.ApplyResources(this.gbGeneral, "gbGeneral");
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.TabStop = false;
            // 
            // tbSensorLabel
            // 
            resources.ApplyResources(this.tbSensorLabel, "tbSensorLabel");
            this.tbSensorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.tbSensorLabel.Name = "tbSensorLabel";
            // 
            // lSensorLabel
            // 
            resources.ApplyResources(this.lSensorLabel, "lSensorLabel");
            this.lSensorLabel.Name = "lSensorLabel";
            // 
            // tbGroupLabel
            // 
            resources.ApplyResources(this.tbGroupLabel, "tbGroupLabel");
            this.tbGroupLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.tbGroupLabel.Name = "tbGroupLabel";
            // 
            // lGroupLabel
            // 
            resources.ApplyResources(this.lGroupLabel, "lGroupLabel");
            this.lGroupLabel.Name = "lGroupLabel";
            // 
            // lSDataSourcePath
            // 
            resources.ApplyResources(this.lSDataSourcePath, "lSDataSourcePath");
            this.lSDataSourcePath.Name = "lSDataSourcePath";
            // 
            // tbSDPath
            // 
            resources.ApplyResources(this.tbSDPath, "tbSDPath");
            this.tbSDPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.tbSDPath.Name = "tbSDPath";
            // 
            // bSDBrowse
            // 
            resources.ApplyResources(this.bSDBrowse, "bSDBrowse");
            this.bSDBrowse.Name = "bSDBrowse";
            this.bSDBrowse.UseVisualStyleBackColor = true;
            this.bSDBrowse.Click += new System.EventHandler(this.bSDBrowse_Click);
            // 
            // cbLanguage
            // 
            this.cbLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1"),
            resources.GetString("cbLanguage.Items2")});
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.Name = "cbLanguage";
            // 
            // lLanguage
            // 
            resources.ApplyResources(this.lLanguage, "lLanguage");
            this.lLanguage.Name = "lLanguage";
            // 
            // gbExit
            // 
            this.gbExit.Controls.Add(this.lQuitBatch);
            this.gbExit.Controls.Add(this.tbQuitBatch);
            this.gbExit.Controls.Add(this.rAsk);
            this.gbExit.Controls.Add(this.rExecute);
            this.gbExit.Controls.Add(this.rNone);
            this.gbExit.Controls.Add(this.tbZIPName);
            this.gbExit.Controls.Add(this.lZIPName);
            resources.ApplyResources(this.gbExit, "gbExit");
            this.gbExit.Name = "gbExit";
            this.gbExit.TabStop = false;
            // 
            // lQuitBatch
            // 
            resources.ApplyResources(this.lQuitBatch, "lQuitBatch");
            this.lQuitBatch.Name = "lQuitBatch";
            // 
            // tbQuitBatch
            // 
            this.tbQuitBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbQuitBatch, "tbQuitBatch");
            this.tbQuitBatch.Name = "tbQuitBatch";
            // 
            // rAsk
            // 
            resources.ApplyResources(this.rAsk, "rAsk");
            this.rAsk.Name = "rAsk";
            this.rAsk.TabStop = true;
            this.rAsk.UseVisualStyleBackColor = true;
            // 
            // rExecute
            // 
            resources.ApplyResources(this.rExecute, "rExecute");
            this.rExecute.Name = "rExecute";
            this.rExecute.TabStop = true;
            this.rExecute.UseVisualStyleBackColor = true;
            // 
            // rNone
            // 
            resources.ApplyResources(this.rNone, "rNone");
            this.rNone.Name = "rNone";
            this.rNone.TabStop = true;
            this.rNone.UseVisualStyleBackColor = true;
            // 
            // tbZIPName
            // 
            resources.ApplyResources(this.tbZIPName, "tbZIPName");
            this.tbZIPName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.tbZIPName.Name = "tbZIPName";
            // 
            // lZIPName
            // 
            resources.ApplyResources(this.lZIPName, "lZIPName");
            this.lZIPName.Name = "lZIPName";
            // 
            // gbDatalogger
            // 
            this.gbDatalogger.Controls.Add(this.cDownloadEnabled);
            this.gbDatalogger.Controls.Add(this.cbProfileAddEnabled);
            resources.ApplyResources(this.gbDatalogger, "gbDatalogger");
            this.gbDatalogger.Name = "gbDatalogger";
            this.gbDatalogger.TabStop = false;
            // 
            // cDownloadEnabled
            // 
            resources.ApplyResources(this.cDownloadEnabled, "cDownloadEnabled");
            this.cDownloadEnabled.Name = "cDownloadEnabled";
            this.cDownloadEnabled.UseVisualStyleBackColor = true;
            // 
            // cbProfileAddEnabled
            // 
            resources.ApplyResources(this.cbProfileAddEnabled, "cbProfileAddEnabled");
            this.cbProfileAddEnabled.Name = "cbProfileAddEnabled";
            this.cbProfileAddEnabled.UseVisualStyleBackColor = true;
            // 
            // gbPrint
            // 
            this.gbPrint.Controls.Add(this.pPageMargin);
            this.gbPrint.Controls.Add(this.pPage);
            this.gbPrint.Controls.Add(this.nudReportOverscanLeft);
            this.gbPrint.Controls.Add(this.nudReportOverscanRight);
            this.gbPrint.Controls.Add(this.nudReportOverscanBottom);
            this.gbPrint.Controls.Add(this.nudReportOverscanTop);
            this.gbPrint.Controls.Add(this.lReportMarginOverscan);
            this.gbPrint.Controls.Add(this.lPBranch);
            this.gbPrint.Controls.Add(this.tbBPD);
            this.gbPrint.Controls.Add(this.cbPrintTable);
            resources.ApplyResources(this.gbPrint, "gbPrint");
            this.gbPrint.Name = "gbPrint";
            this.gbPrint.TabStop = false;
            // 
            // pPageMargin
            // 
            this.pPageMargin.BackColor = System.Drawing.Color.White;
            this.pPageMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pPageMargin, "pPageMargin");
            this.pPageMargin.Name = "pPageMargin";
            // 
            // pPage
            // 
            this.pPage.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pPage, "pPage");
            this.pPage.Name = "pPage";
            // 
            // nudReportOverscanLeft
            // 
            resources.ApplyResources(this.nudReportOverscanLeft, "nudReportOverscanLeft");
            this.nudReportOverscanLeft.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudReportOverscanLeft.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudReportOverscanLeft.Name = "nudReportOverscanLeft";
            // 
            // nudReportOverscanRight
            // 
            resources.ApplyResources(this.nudReportOverscanRight, "nudReportOverscanRight");
            this.nudReportOverscanRight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudReportOverscanRight.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudReportOverscanRight.Name = "nudReportOverscanRight";
            // 
            // nudReportOverscanBottom
            // 
            resources.ApplyResources(this.nudReportOverscanBottom, "nudReportOverscanBottom");
            this.nudReportOverscanBottom.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudReportOverscanBottom.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudReportOverscanBottom.Name = "nudReportOverscanBottom";
            // 
            // nudReportOverscanTop
            // 
            resources.ApplyResources(this.nudReportOverscanTop, "nudReportOverscanTop");
            this.nudReportOverscanTop.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudReportOverscanTop.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudReportOverscanTop.Name = "nudReportOverscanTop";
            // 
            // lReportMarginOverscan
            // 
            resources.ApplyResources(this.lReportMarginOverscan, "lReportMarginOverscan");
            this.lReportMarginOverscan.Name = "lReportMarginOverscan";
            // 
            // lPBranch
            // 
            resources.ApplyResources(this.lPBranch, "lPBranch");
            this.lPBranch.Name = "lPBranch";
            // 
            // tbBPD
            // 
            this.tbBPD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbBPD, "tbBPD");
            this.tbBPD.Name = "tbBPD";
            // 
            // cbPrintTable
            // 
            resources.ApplyResources(this.cbPrintTable, "cbPrintTable");
            this.cbPrintTable.Name = "cbPrintTable";
            this.cbPrintTable.UseVisualStyleBackColor = true;
            // 
            // gbAlarms
            // 
            this.gbAlarms.Controls.Add(this.lSAlarm);
            this.gbAlarms.Controls.Add(this.tbSAlarmDays);
            this.gbAlarms.Controls.Add(this.tbSNoDataHours);
            this.gbAlarms.Controls.Add(this.lSNoDataHours);
            resources.ApplyResources(this.gbAlarms, "gbAlarms");
            this.gbAlarms.Name = "gbAlarms";
            this.gbAlarms.TabStop = false;
            // 
            // lSAlarm
            // 
            resources.ApplyResources(this.lSAlarm, "lSAlarm");
            this.lSAlarm.Name = "lSAlarm";
            // 
            // tbSAlarmDays
            // 
            this.tbSAlarmDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbSAlarmDays, "tbSAlarmDays");
            this.tbSAlarmDays.Name = "tbSAlarmDays";
            // 
            // tbSNoDataHours
            // 
            this.tbSNoDataHours.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            resources.ApplyResources(this.tbSNoDataHours, "tbSNoDataHours");
            this.tbSNoDataHours.Name = "tbSNoDataHours";
            // 
            // lSNoDataHours
            // 
            resources.ApplyResources(this.lSNoDataHours, "lSNoDataHours");
            this.lSNoDataHours.Name = "lSNoDataHours";
            // 
            // gbStart
            // 
            this.gbStart.Controls.Add(this.cbVisualDataView);
            this.gbStart.Controls.Add(this.cVisualDataViewerShow);
            this.gbStart.Controls.Add(this.cbShowListAlarmFridge);
            this.gbStart.Controls.Add(this.cbSDBranch);
            this.gbStart.Controls.Add(this.lSDBranch);
            resources.ApplyResources(this.gbStart, "gbStart");
            this.gbStart.Name = "gbStart";
            this.gbStart.TabStop = false;
            // 
            // cbVisualDataView
            // 
            resources.ApplyResources(this.cbVisualDataView, "cbVisualDataView");
            this.cbVisualDataView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVisualDataView.FormattingEnabled = true;
            this.cbVisualDataView.Name = "cbVisualDataView";
            // 
            // cVisualDataViewerShow
            // 
            resources.ApplyResources(this.cVisualDataViewerShow, "cVisualDataViewerShow");
            this.cVisualDataViewerShow.Name = "cVisualDataViewerShow";
            this.cVisualDataViewerShow.UseVisualStyleBackColor = true;
            // 
            // cbShowListAlarmFridge
            // 
            resources.ApplyResources(this.cbShowListAlarmFridge, "cbShowListAlarmFridge");
            this.cbShowListAlarmFridge.Name = "cbShowListAlarmFridge";
            this.cbShowListAlarmFridge.UseVisualStyleBackColor = true;
            // 
            // cbSDBranch
            // 
            resources.ApplyResources(this.cbSDBranch, "cbSDBranch");
            this.cbSDBranch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(232)))), ((int)(((byte)(250)))));
            this.cbSDBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSDBranch.FormattingEnabled = true;
            this.cbSDBranch.Name = "cbSDBranch";
            // 
            // lSDBranch
            // 
            resources.ApplyResources(this.lSDBranch, "lSDBranch");
            this.lSDBranch.Name = "lSDBranch";
            // 
            // tSD
            // 
            this.tSD.Enabled = true;
            this.tSD.Interval = 1000;
            this.tSD.Tick += new System.EventHandler(this.tSD_Tick);
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // printPreviewDialog
            // 
            resources.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.ShowIcon = false;
            // 
            // dlgFileSelect
            // 
            this.dlgFileSelect.DefaultExt = "zip";
            this.dlgFileSelect.FileName = "*.zip";
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // Main
            // 
            this.AcceptButton = this.bEnter;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
            this.CancelButton = this.bExit;
            this.Controls.Add(this.tcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.tcMain.ResumeLayout(false);
            this.tpLogin.ResumeLayout(false);
            this.tpLogin.PerformLayout();
            this.gbAlarm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbZalnotec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.gbLogin.ResumeLayout(false);
            this.gbLogin.PerformLayout();
            this.tpDownload.ResumeLayout(false);
            this.gbSD.ResumeLayout(false);
            this.gbSD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpView.ResumeLayout(false);
            this.gbADSelectFridge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cADGraph)).EndInit();
            this.gbAProfile.ResumeLayout(false);
            this.gbAProfile.PerformLayout();
            this.gbADError.ResumeLayout(false);
            this.gbADError.PerformLayout();
            this.gbADStat.ResumeLayout(false);
            this.gbADStat.PerformLayout();
            this.gbADFilter.ResumeLayout(false);
            this.gbADFilter.PerformLayout();
            this.tpVisualData.ResumeLayout(false);
            this.tpVisualData.PerformLayout();
            this.tpArchive.ResumeLayout(false);
            this.tcData.ResumeLayout(false);
            this.tpUser.ResumeLayout(false);
            this.tpProfile.ResumeLayout(false);
            this.tpBranch.ResumeLayout(false);
            this.tpSyrinx.ResumeLayout(false);
            this.tpBackupRestore.ResumeLayout(false);
            this.gbClean.ResumeLayout(false);
            this.gbClean.PerformLayout();
            this.gbBRStatus.ResumeLayout(false);
            this.gbRestore.ResumeLayout(false);
            this.gbRestore.PerformLayout();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            this.tpSetup.ResumeLayout(false);
            this.gbDataSource.ResumeLayout(false);
            this.gbVisualView.ResumeLayout(false);
            this.gbVisualView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDelayMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToggleVisualizationIntervalSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToggleUnitIntervalSeconds)).EndInit();
            this.gbBattery.ResumeLayout(false);
            this.gbBattery.PerformLayout();
            this.gbSyrinx.ResumeLayout(false);
            this.gbSyrinx.PerformLayout();
            this.gbAnalisys.ResumeLayout(false);
            this.gbAnalisys.PerformLayout();
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.gbExit.ResumeLayout(false);
            this.gbExit.PerformLayout();
            this.gbDatalogger.ResumeLayout(false);
            this.gbDatalogger.PerformLayout();
            this.gbPrint.ResumeLayout(false);
            this.gbPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReportOverscanTop)).EndInit();
            this.gbAlarms.ResumeLayout(false);
            this.gbAlarms.PerformLayout();
            this.gbStart.ResumeLayout(false);
            this.gbStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
