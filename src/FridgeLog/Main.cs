using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using FridgeLog.Visualizer;



namespace FridgeLog
{
  public partial class Main : Form
  {
    private CommonApplicationData commonApplicationData;
    private OptionsData optionsData;
    private AutoCompleteStringCollection autoCompleteDataSource;
    private List<TabPage> m_tabs = new List<TabPage>();
    private bool LastTabPageWasSetup = false;
    private bool ProcessOnExit = true;
    private int PrintingPage = 0, PrintTablePoint = 0, PrintingTotalPage = 1;

    private ResourceManager locRM;

    private DateTime LastCheck;
    private Data DataSource;
    private Data.User CurrentUser;
    private Data.Analysis Analysis;
    private string LastUserName;
    private SECURITY.Security Protection;
    private byte[] ProtectionData;
    private string ADLastBranch, ADLastFridge;
    private DateTime ADLastBegin, ADLastEnd;
    private string ADLastProfile;
    private ZalnoTecCloud.ZalnoTecCloudUpdate OnlineUpdater;
    private DateTime lastVisualView = DateTime.MinValue;

    private static Splash.Splash splash;
    private EventHandler ehSetCurrentAction, ehSetTitle;
    private Thread splashThread;
    private ListAlarmFridge LAF = null;
    private VisualData visualData;
    private VisualViewForm visualViewForm = null;

    private STORAGE_DEVICE SD;

    // Startup directives args
    private string[] args;


    //************************************************************************************************
    // Splash Management
    //************************************************************************************************
    static void StartSplash()
    {
      splash = new Splash.Splash();
      Application.Run(splash);
    }

    private void SetTitleSplash(string T)
    {
      if (splash == null) return;
      splash.Invoke(ehSetTitle, T, EventArgs.Empty);
    }

    private void SetActionSplash(string A)
    {
      if (splash == null) return;
      splash.Invoke(ehSetCurrentAction, A, EventArgs.Empty);
    }

    private void CloseSplash()
    {
      if (splash == null) return;
      splash.Invoke(new EventHandler(splash.FadeAndClose), splash, EventArgs.Empty);
      splash = null;
    }

    private void Halt()
    {
      Thread.Sleep(5000);
      CloseSplash();
      while (splashThread.IsAlive) { }
    }

    //************************************************************************************************
    // General settings
    //************************************************************************************************
    private int SyrinxCount;

    //************************************************************************************************
    // Controls
    //************************************************************************************************
    private System.ComponentModel.IContainer components = null;
    private TabPage tpLogin;
    private TabPage tpView;
    private TabPage tpArchive;
    private TabPage tpSetup;
    private GroupBox gbDataSource;
    private Button bSDBrowse;
    private TextBox tbSDPath;
    private FolderBrowserDialog dlgFolderSelect;
    private GroupBox gbLogin;
    private Label lLPassword;
    private Label lLUser;
    private TextBox tbPassword;
    private ComboBox cbUser;
    private Button bExit;
    private Button bEnter;
    private PictureBox pbLogo;
    private Label lLTitle;
    private ComboBox cbSDBranch;
    private Label lSDBranch;
    private TabControl tcData;
    private TabPage tpUser;
    private TabPage tpProfile;
    private TabPage tpBranch;
    private ListView lvUsers;
    private ColumnHeader chUName;
    private ColumnHeader chULevel;
    private Button bUDelete;
    private Button bUEdit;
    private Button bUAdd;
    private ListView lvProfiles;
    private ColumnHeader chName;
    private ColumnHeader chRate;
    private Button bPDelete;
    private Button bPEdit;
    private Button bPAdd;
    private ColumnHeader chAMin;
    private ColumnHeader chMin;
    private ColumnHeader chMax;
    private ColumnHeader chAMax;
    private ListView lvBranches;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private Button bBDelete;
    private Button bBEdit;
    private Button bBAdd;
    private ListView lvFridges;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private Button bFDelete;
    private Button bFEdit;
    private Button bFAdd;
    private ColumnHeader columnHeader5;
    private GroupBox gbADError;
    private GroupBox gbADStat;
    private GroupBox gbADFilter;
    private GroupBox gbADSelectFridge;
    private Label lADSFBranch;
    private Label lADSFFridge;
    private Label lADFFrom;
    private Label lADSFilter;
    private Label lADFTo;
    private Label lADSStatus;
    private Label lADStat;
    private Label lADSMin;
    private Label lADSMax;
    private Label lADSMKT;
    private Label lADSDatalogger;
    private Label lADError;
    private ListView lvADErrors;
    private ColumnHeader columnHeader6;
    private ColumnHeader columnHeader7;
    private Label lStatus;
    private Label lMKT;
    private Label lMin;
    private Label lMax;
    private Label lDatalogger;
    private ColumnHeader columnHeader10;
    private PictureBox pictureBox1;
    private GroupBox gbSD;
    private Label lLook4FLI;
    private System.Windows.Forms.Timer tSD;
    private ListView lvLogs;
    private ColumnHeader columnHeader11;
    private ColumnHeader columnHeader12;
    private Label lSDL4;
    private Label lSDL3;
    private Label lSDL2;
    private Label lSDL1;
    private Button bFLISetClock;
    private ColumnHeader columnHeader14;
    private ColumnHeader columnHeader15;
    private Button bFLIDownload;
    private Button bHelp;
    private PictureBox pbZalnotec;
    private Label lTAddress2;
    private Label lTAddress1;
    private Label lTAddress3;
    private Label lZalnotec;
    private ProgressBar pbSD;
    private Button bGraph;
    private Button bP2FLI;
    private Button bADPrint;
    private PrintDocument printDocument;
    private PrintDialog printDialog;
    private PrintPreviewDialog printPreviewDialog;
    private Button bADTable;
    private GroupBox gbAlarm;
    private ListView lvAlarm;
    private ColumnHeader columnHeader13;
    private ColumnHeader columnHeader16;
    private ColumnHeader columnHeader17;
    private ColumnHeader columnHeader18;
    private Label lSDataSourcePath;
    private GroupBox gbAProfile;
    private ComboBox cbADProfiles;
    private Label lADSProfile;
    private Label lADTSExpiry;
    private Label lADTExpiry;
    private Label lADPMaxA;
    private Label lADPVMin;
    private Label lADPMin;
    private Label lADPVMaxA;
    private Label lADPVMinA;
    private Label lADPMinA;
    private Label lADPVMax;
    private Label lADPMax;
    private Label lADPVAct;
    private Label lADPAct;
    private TabPage tpBackupRestore;
    private GroupBox gbBackup;
    private Label lDestination;
    private Button bBBrowse;
    private TextBox tbBackup;
    private Button bBackup;
    private GroupBox gbRestore;
    private Button bRestore;
    private Label lSource;
    private Button bRBrowse;
    private TextBox tbRestore;
    private OpenFileDialog dlgFileSelect;
    private GroupBox gbBRStatus;
    private Label lBRProcess;
    private ProgressBar pbBRProgress;
    private TextBox tbZIPName;
    private Label lZIPName;
    private GroupBox gbClean;
    private Label lCBefore;
    private DateTimePicker dtCBeforeDate;
    private Button bClean;
    private ColumnHeader columnHeader8;
    private Label lLanguage;
    private ComboBox cbLanguage;
    private Button bADRefresh;
    private CheckBox cbZ2F;
    private CheckBox cbPrintTable;
    private RadioButton rNone;
    private RadioButton rExecute;
    private RadioButton rAsk;
    private TextBox tbQuitBatch;
    private Label lQuitBatch;
    private TextBox tbSAlarmDays;
    private Label lSAlarm;
    private TextBox tbBPD;
    private Label lPBranch;
    private Button bBranchPrint;
    private CheckBox cbProfileAddEnabled;
    private Button bFLIAddProfile;
    private Button bBAutoAdd;
    private TextBox tbAView;
    private Label lAView;
    private CheckBox cbShowListAlarmFridge;
    public TabControl tcMain;
    public TabPage tpDownload;
    public DateTimePicker dtpADFFrom;
    public DateTimePicker dtpADFTo;
    public ComboBox cbADSBranch;
    public ComboBox cbADSFridge;
    private Label lADPVHMin;
    private Label lADPHMin;
    private Label lADPVHMax;
    private Label lADPHMax;
    private Label lHMin;
    private Label lADSHMin;
    private Label lHMax;
    private Label lADSHMax;
    private Label lHStatus;
    private Label lADSHStatus;
    private ColumnHeader chHMin;
    private ColumnHeader chHMax;
    private CheckBox cbEnableAverage;
    private System.Windows.Forms.DataVisualization.Charting.Chart cADGraph;
    private TabPage tpVisualData;
    private ucVisualDataViewer VisualDataViewer;
    private CheckBox cDownloadEnabled;
    private TextBox tbHelp;
    private ucBatteryStatus BatteryStatus;
    private ToolTip ttHint;
    private CheckBox cVisualDataViewerShow;
    private ComboBox cbVisualDataView;
    private Button bADView;
    private TextBox tbSNoDataHours;
    private Label lSNoDataHours;
    private GroupBox gbStart;
    private GroupBox gbDatalogger;
    private GroupBox gbPrint;
    private GroupBox gbAlarms;
    private GroupBox gbAnalisys;
    private GroupBox gbGeneral;
    private GroupBox gbExit;
    private DateTimePicker dtCBeforeTime;
    private NumericUpDown nudReportOverscanLeft;
    private NumericUpDown nudReportOverscanRight;
    private NumericUpDown nudReportOverscanBottom;
    private NumericUpDown nudReportOverscanTop;
    private Panel pPageMargin;
    private Label lReportMarginOverscan;
    private Panel pPage;
    private TextBox tbSensorLabel;
    private Label lSensorLabel;
    private TextBox tbGroupLabel;
    private Label lGroupLabel;
    private Button bPackData;
    private GroupBox gbSyrinx;
    private CheckBox cbSyrinx;
    private TabPage tpSyrinx;
    private Syrinx.ucSyrinxConfigurator ucSyrinxConfigurator1;
    private GroupBox gbBattery;
    private CheckBox cBatteryCheckEnabled;
    private TextBox tbBatteryFull;
    private TextBox tbBatteryEmpty;
    private Label lBatteryFull;
    private Label lBatteryEmpty;
    private GroupBox gbVisualView;
    private Button bVVStatusAlarm;
    private Button bVVStatusWarning;
    private Button bVVStatusGood;
    private Button bVVStatusNone;
    private ErrorProvider epError;
    private NumericUpDown nudToggleUnitIntervalSeconds;
    private Label lToggleUnitIntervalSeconds;
    private NumericUpDown nudToggleVisualizationIntervalSeconds;
    private Label lToggleVisualizationIntervalSeconds;
    private CheckBox cCycleVisualizations;
    private NumericUpDown nudMaxDelayMinutes;
    private Label lMaxDelayMinutes;

    /// <summary>
    /// Main form
    /// </summary>
    public Main(string[] args)
    {
      this.args = args;
      OnlineUpdater = null;
      commonApplicationData = new CommonApplicationData(Application.CompanyName, Application.ProductName);
      optionsData = OptionsData.Load(commonApplicationData.ToString());
      if (optionsData == null) optionsData = new OptionsData(commonApplicationData);
      LastCheck = DateTime.MinValue;
      // Set the culture programmatically
      switch (optionsData.Language) {
        case 0:
          Thread.CurrentThread.CurrentUICulture = new CultureInfo("it");
          break;
        case 1:
          Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
          break;
        case 2:
          Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
          break;
      }

      locRM = new System.Resources.ResourceManager("FridgeLog.Strings", System.Reflection.Assembly.GetExecutingAssembly());

      // Launch of splash
      splashThread = new Thread(new ThreadStart(Main.StartSplash));
      splashThread.Start();
      while (splash == null || !splash.Visible) Application.DoEvents();

      ehSetCurrentAction = new EventHandler(splash.SetCurrentAction);
      ehSetTitle = new EventHandler(splash.SetTitle);
      this.SetTitleSplash(this.ProductName + "  " + this.ProductVersion + " ");
      this.SetActionSplash(locRM.GetString("strFLStart"));

      Console.WriteLine("FridgeLog Started");

      InitializeComponent();

      this.Cursor = Cursors.WaitCursor;

      // Protection system
      this.SetActionSplash(locRM.GetString("strFLSecurityCheck"));
      Protection = new SECURITY.SecureMetric(@"PRIMARY_KEY_ID_PLACEHOLDER",
        new Byte[10, 8] /* primary key placeholder */);
      if (!Protection.Check())
      {
        Protection = new SECURITY.SecureMetric(@"SECONDARY_KEY_ID_PLACEHOLDER",
          new Byte[10, 8] /* secondary key placeholder */);
        Protection.Check();
      }
      ProtectionData = Protection.Read(64);
      if (ProtectionData != null)
      {
        if ((ProtectionData[0] == 0xff) || (ProtectionData[0] == 0))
         ProtectionData[0] = 12;
      }

      // Clean all not necessary tab pages
      foreach (TabPage t in tcMain.TabPages) m_tabs.Add(t);
      int max = tcMain.TabPages.Count;
      for (int i = 1; i < max; i++) tcMain.TabPages.RemoveAt(1);

      lLTitle.Text = this.CompanyName + " " + this.ProductName + "  " + this.ProductVersion;

      this.SetActionSplash(locRM.GetString("strFLLoadSetup"));
      LoadSetup();

#if !DEBUG
      if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) bPackData.Visible = true;
#endif

      if (((DateTime.Now - optionsData.LastUpdateCheck).TotalDays > 7) || ((Control.ModifierKeys & Keys.Shift) == Keys.Shift))
      {
        this.SetActionSplash(locRM.GetString("strFLCheckUpdate"));
        try {
          this.Cursor = Cursors.WaitCursor;
          AssemblyName an = Assembly.GetExecutingAssembly().GetName();
          OnlineUpdater = new ZalnoTecCloud.ZalnoTecCloudUpdate("FridgeLog", new ZalnoTecCloud.ZalnoTecCloudUpdate.VersionNumber(an.Version.Major, an.Version.Minor, an.Version.Build, an.Version.Revision));
          optionsData.LastUpdateCheck = DateTime.Now;
          optionsData.Save(commonApplicationData.ToString());
          if (!OnlineUpdater.Check()) OnlineUpdater = null;
        }
        finally {
          this.Cursor = Cursors.Default;
        }
      }

      this.SetActionSplash(locRM.GetString("strFLLoadData"));
      DataSource = new Data(tbSDPath.Text, locRM);
      DataSource.splash = new Data.Splash(this.SetActionSplash);
      this.Cursor = Cursors.WaitCursor;
      DataSource.Load();
      cbSDBranch.Items.Clear();
      foreach (Data.Branch B in DataSource.Branches)
      {
        cbSDBranch.Items.Add(B);
      }
      if (cbSDBranch.SelectedItem == null)
      {
        foreach (object o in cbSDBranch.Items)
        {
          if (o.ToString().Equals(optionsData.Branch))
          {
            cbSDBranch.SelectedItem = o;
            break;
          }
        }
      }
      this.SetActionSplash(locRM.GetString("strAlarmCheck"));
      UpdateAlarms();
      this.Cursor = Cursors.Default;

      cbUser.Items.Clear();
      Data.User FoundUser = null;
      foreach (Data.User U in DataSource.Users)
      {
        if (U.Name == LastUserName) FoundUser = U;
        cbUser.Items.Add(U);
      }
      if (FoundUser != null) cbUser.SelectedItem = FoundUser;
      CurrentUser = null;

      this.SetActionSplash(locRM.GetString("strFLViewSetup"));
      FillData();

      int days = 30;
      try
      {
        days = Convert.ToInt32(tbAView.Text);
      }
      catch (Exception) { }
      DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
      if (days > 1) dt = dt.AddDays(-(days - 1));
      dtpADFFrom.Value = dt;
      dtpADFTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
      dtCBeforeDate.Value = DateTime.Now.AddYears(-2);
      Analysis = null;
      ADLastBranch = "";
      ADLastFridge = "";
      ADLastBegin = dtpADFFrom.Value;
      ADLastEnd = dtpADFTo.Value;
      ADLastProfile = "";

      cbADSBranch.SelectedItem = cbSDBranch.SelectedItem;

      SD = null;

      DataSource.splash = null;

      this.SetActionSplash("");
      this.CloseSplash();
      while (splashThread.IsAlive) { }
      this.Cursor = Cursors.Default;
    }

    private void UpdateAlarms()
    {
      if (optionsData.AlarmDays > 0)
      {
        DateTime NDTo = (optionsData.NoDataAlarmHours == 0 ? DateTime.MinValue : DateTime.Now.AddHours(-optionsData.NoDataAlarmHours));
        DataSource.UpdateAlarm(DateTime.Now.AddDays(-optionsData.AlarmDays), NDTo);
      }

      if (optionsData.ShowListAlarmFridge && (DataSource.Alarms.Count != 0))
      {
        lvAlarm.Items.Clear();
        Application.DoEvents();
        foreach (Data.Alarm A in DataSource.Alarms)
        {
          ListViewItem lvi = new ListViewItem(A.When.ToString());
          lvi.SubItems.Add(A.B.ToString());
          lvi.SubItems.Add(A.F.ToString());
          lvi.SubItems.Add(A.ToString());
          lvAlarm.Items.Add(lvi);
        }
        gbAlarm.Visible = true;
      }
      else
      {
        gbAlarm.Visible = false;
      }
    }

    private void lvAlarm_DoubleClick(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        UpdateAlarms();
      }
      catch (Exception ex) { MessageBox.Show(ex.Message, locRM.GetString("strError")); }
      finally {
        this.Cursor = Cursors.Default;
      }
    }

    private void UpdateLabels()
    {
      if (!lSDBranch.Text.Equals(optionsData.GroupLabel)) lSDBranch.Text = optionsData.GroupLabel;
      if (!lADSFBranch.Text.Equals(optionsData.GroupLabel)) lADSFBranch.Text = optionsData.GroupLabel;
      if (!lADSFFridge.Text.Equals(optionsData.SensorLabel)) lADSFFridge.Text = optionsData.SensorLabel;
      string A = optionsData.GroupLabel + " | " + optionsData.SensorLabel;
      if (!tpBranch.Text.Equals(A)) tpBranch.Text = A;

      if (!lvAlarm.Columns[1].Text.Equals(optionsData.GroupLabel)) lvAlarm.Columns[1].Text = optionsData.GroupLabel;
      if (!lvAlarm.Columns[2].Text.Equals(optionsData.SensorLabel)) lvAlarm.Columns[2].Text = optionsData.SensorLabel;

      if (!lvBranches.Columns[0].Text.Equals(optionsData.GroupLabel)) lvBranches.Columns[0].Text = optionsData.GroupLabel;
      if (!lvFridges.Columns[0].Text.Equals(optionsData.SensorLabel)) lvFridges.Columns[0].Text = optionsData.SensorLabel;
    }

    private void Main_Load(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;

      // Load VisualData
      string filename = Path.Combine(optionsData.DataSource, "VisualData");
      visualData = VisualData.Load(filename);
      if (visualData == null) {
        visualData = new VisualData();
        visualData.Save(filename);
      }
      VisualDataViewer.set(filename, visualData);

      // Start visualview
      StartViewSetup();

      Activate();
      if (OnlineUpdater != null)
      {
        if (new OnlineUpdate(OnlineUpdater).ShowDialog() == DialogResult.OK)
        {
          OnlineUpdater.Update();
          Application.Exit();
        }
      }
      UpdateLabels();

      if (!optionsData.SyrinxEnabled) // Syrinx lite
      {
        tcData.TabPages.Remove(tpSyrinx);
      }
      else
      {
        tcData.TabPages.Remove(tpProfile);
        tcData.TabPages.Remove(tpBranch);
      }

      try
      {
        // Auto completo
        autoCompleteDataSource = new AutoCompleteStringCollection();
        string ACFile = Path.Combine(commonApplicationData.ToString(), "acDataSource.xml");
        if (File.Exists(ACFile))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(AutoCompleteStringCollection));
          using (StreamReader r = new StreamReader(ACFile))
          {
            autoCompleteDataSource = (AutoCompleteStringCollection)serializer.Deserialize(r);
          }
        }
        tbSDPath.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        tbSDPath.AutoCompleteSource = AutoCompleteSource.CustomSource;
        tbSDPath.AutoCompleteCustomSource = autoCompleteDataSource;
        autoCompleteDataSource.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(autoCompleteDataSource_CollectionChanged);
      }
      catch (Exception) { }

      // Gestione eventuale login automatico via linea di comando
      if ((args != null) && (args.Length > 1))
      {
        Data.User ApplUser = null;
        foreach (object o in cbUser.Items)
        {
          if ((o is Data.User) && (((Data.User)o).Name.ToUpper().Equals(args[0].ToUpper())))
          {
            ApplUser = (Data.User)o;
            break;
          }
        }
        if (ApplUser != null)
        {
          cbUser.SelectedIndex = cbUser.Items.IndexOf(ApplUser);
          this.Cursor = Cursors.Default;
          tbPassword.Text = args[1];
          bEnter_Click(null, null);
        }
      }

      this.Cursor = Cursors.Default;
    }

    private void autoCompleteDataSource_CollectionChanged(object sender, CollectionChangeEventArgs e)
    {
      try
      {
        string ACFile = Path.Combine(commonApplicationData.ToString(), "acDataSource.xml");
        XmlSerializer serializer = new XmlSerializer(typeof(AutoCompleteStringCollection));
        using (StreamWriter W = new StreamWriter(ACFile))
        {
          serializer.Serialize(W, autoCompleteDataSource);
        }
      }
      catch (Exception) { }
    }

    private void Main_Shown(object sender, EventArgs e)
    {
      Activate();
      this.Focus();
      this.BringToFront();
      if (cbUser.SelectedItem == null) cbUser.Focus(); else tbPassword.Focus();
    }

    private void ExitProcess()
    {
      tcMain.SelectedIndex = 4;         // Force to archive pages
      tcData.SelectedIndex = 3;
      bBackup_Click(null, null);
      try {
        if (tbQuitBatch.Text.Length != 0) System.Diagnostics.Process.Start(tbQuitBatch.Text);
      }
      catch (Exception exc) {
        Console.WriteLine(exc.Message);
      }
    }

    private void Main_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (LastTabPageWasSetup) SaveSetup();

      if (VisualDataViewer.NeedSave || (null != visualViewForm && visualViewForm.ucVisualView.NeedSave)) {
        visualData = VisualDataViewer.get();
        string filename = Path.Combine(optionsData.DataSource, "VisualData");
        visualData.Save(filename);
      }

      if (visualViewForm != null) visualViewForm.EnableClose = true;

      if (!ProcessOnExit) return;
      if (rAsk.Checked)
        {
        if (MessageBox.Show(locRM.GetString("strBackupRequest"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) ExitProcess();
      }
      else
      {
        if (rExecute.Checked) ExitProcess();
      }
    }

    private void Main_FormClosed(object sender, FormClosedEventArgs e)
    {
      if ((SD != null) && (SD.Connected))
      {
        SD.Leave();
        SD.Dispose();
        SD = null;
      }
      SaveLastUser();
    }
  }
}
