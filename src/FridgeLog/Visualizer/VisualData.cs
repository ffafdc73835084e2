/*
 * Holds a visualizer layout as a tree of views, each with an image, a thumbnail and a list of
 * positioned sensors, and saves or loads that tree as visual.xml in a folder with XmlSerializer.
 * Fields marked XmlIgnore carry live readings and status that are never written to the file. The
 * thumbnail control shows one view, tints itself by the worst status among that view's sensors,
 * and raises ViewRequest with the view when double-clicked. The form hosts ucVisualView, hides
 * instead of closing unless EnableClose is set, and raises HideCloseRequest each time it becomes
 * hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using ZalnoTec;

namespace FridgeLog.Visualizer
{
    public class VisualSensor
    {
        public class Color
        {
            public int A;
            public int R;
            public int G;
            public int B; 

            /// <summary>
            /// Defaults to opaque black, which is what XmlSerializer leaves in place for any
            /// channel element missing from the file.
            /// </summary>
            void Init()
            {
                A = 255;
                R = 0;
                G = 0;
                B = 0;
            }
            public Color()
            {
                Init();
            }
            public Color(int A, int R, int G, int B)
            {
                Init();
                this.A = A;
                this.R = R;
                this.G = G;
                this.B = B;
            }
            public System.Drawing.Color Get()
            {
                return System.Drawing.Color.FromArgb(A, R, G, B);
            }
            public void Set(System.Drawing.Color c)
            {
                A = c.A;
                R = c.R;
                G = c.G;
                B = c.B;
            }
        }
        /// <summary>
        /// Mode is persisted, but CurrentUnit is runtime-only even though it uses the same enum.
        /// </summary>
        public enum MODE { PLACEHOLDER, TEMPERATURE, HUMIDITY, TEMPERATURE_AND_HUMIDITY };
        /// <summary>
        /// UpdateVisualView ranks these as ALARM over WARNING over GOOD over NONE when it combines
        /// sensors.
        /// </summary>
        public enum STATUS { NONE, GOOD, ALARM, WARNING };



        public string FontFamily;
        public float FontSize;
        public string FontStyle;
        public MODE Mode;
        [XmlIgnore] public MODE CurrentUnit;
        public Size Size;
        public Color ForeColor;
        public Color BackColor;
        /// <summary>
        /// Runtime-only fields: readings, status and last event or data text are rebuilt each
        /// session and start empty after Load.
        /// </summary>
        [XmlIgnore] public double[] Values;
        [XmlIgnore] public STATUS status;
        [XmlIgnore] public string lastEvent;
        [XmlIgnore] public string lastData;
        public double X;
        public double Y;
        public bool Visible;
        public string Branch;
        public string BranchLabel;
        public string Fridge;
        public string FridgeLabel;

        /// <summary>
        /// XmlSerializer calls the parameterless constructor first, so these values are the
        /// defaults for any element absent from visual.xml.
        /// </summary>
        void Init()
        {
            X = 0;
            Y = 0;
            Visible = false;
            Branch = string.Empty;
            BranchLabel = string.Empty;
            Fridge = string.Empty;
            FridgeLabel = string.Empty;
            status = STATUS.NONE;
            lastEvent = string.Empty;
            lastData = string.Empty;
            Mode = MODE.PLACEHOLDER;
            CurrentUnit = MODE.TEMPERATURE;
            Size = new Size(48, 48);
            ForeColor = new Color(255, 0, 0, 0);
            // Alpha 0 makes the default background fully transparent, while the foreground above
            // is opaque black.
            BackColor = new Color(0, 0, 0, 0);
            FontFamily = string.Empty;
            FontSize = 0.0F;
            FontStyle = string.Empty;
            Values = null;
        }
        public VisualSensor()
        {
            Init();
        }
        /// <summary>
        /// Falls back to the raw identifier when a label is empty, e.g. BranchLabel "" with Branch
        /// "B1", and FridgeLabel "Cold", gives "B1 - Cold". Expects both label fields to be
        /// non-null, as Init leaves them.
        /// </summary>
        public override string ToString()
        {
            string branchlabel = (!BranchLabel.Equals(string.Empty)) ? BranchLabel : Branch;
            string fridgelabel = (!FridgeLabel.Equals(string.Empty)) ? FridgeLabel : Fridge;
            return branchlabel + " - " + fridgelabel;
        }
    }
    public class VisualView
    {
        public string Image;
        public string Thumbnail;
        public string Title;
        public List<VisualSensor> Sensors;
        public Point Location;
        public Size Size;

        void Init()
        {
            Image = "";
            Thumbnail = "";
            Title = "";
            Sensors = new List<VisualSensor>();
            Location = new Point();
            Size = new Size();
        }
        public VisualView()
        {
            Init();
        }
        public override string ToString()
        {
            return Title;
        }
    }
    public class VisualData
    {
        public List<VisualView> Views;

        void Init()
        {
            Views = new List<VisualView>();
        }
        public VisualData()
        {
            Init();
        } 

        /// <summary>
        /// Returns null when PathExists.Check rejects the folder or visual.xml is absent; errors
        /// from reading or deserializing reach the caller.
        /// </summary>
        public static VisualData Load(string Folder)
        {
            if (!PathExists.Check(Folder, 10000, 60000)) return null;

            string path = Path.Combine(Folder, "visual.xml");

            if (!File.Exists(path)) return null;

            VisualData res = null;
            using (TextReader reader = new StreamReader(path))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(VisualData));
                res = (VisualData)serializer.Deserialize(reader);
            }

            return res;
        }
        /// <summary>
        /// Returns false instead of throwing, both when the folder cannot be created and when
        /// writing fails; an existing visual.xml is overwritten.
        /// </summary>
        public bool Save(string Folder)
        {
            try
            {
                if (!Directory.Exists(Folder)) Directory.CreateDirectory(Folder);
            }
            catch (Exception) { return false; }
            try
            {
                string path = Path.Combine(Folder, "visual.xml");
                using (TextWriter writer = new StreamWriter(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(VisualData));
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); return false; }
                    
            return true;
        }
    }

    public partial class ucVisualViewThumbnail : UserControl
    {
        public delegate void ViewRequestHandler(object sender, ViewRequestArgs e);
        public event ViewRequestHandler ViewRequest;
        /// <summary>
        /// Passes this control as sender, so handlers can tell which thumbnail asked.
        /// </summary>
        protected virtual void OnViewRequest(ViewRequestArgs e)
        {
            if (ViewRequest != null) ViewRequest(this, e);
        }
        void Init()
        {
            ViewRequest = null;
            Tag = null;
        }
        public ucVisualViewThumbnail()
        {
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// Init runs before the handler is assigned, because Init clears ViewRequest and Tag.
        /// </summary>
        public ucVisualViewThumbnail(VisualView VV, ViewRequestHandler VRH)
        {
            InitializeComponent();

            Init();

            ViewRequest = VRH;
            set(VV);
        }

        /// <summary>
        /// Tag must hold the VisualView; anything else leaves BackColor unchanged.
        /// </summary>
        public void UpdateVisualView()
        {
            if (Tag == null) return;
            if (!(Tag is VisualView)) return;
            VisualView VV = (VisualView)Tag;
            VisualSensor.STATUS status = VisualSensor.STATUS.NONE;
            // Keeps the worst status, e.g. GOOD, WARNING, GOOD ends as WARNING, because GOOD only
            // replaces NONE; the first ALARM stops the scan. An empty sensor list stays NONE and
            // gives a transparent background.
            foreach(VisualSensor S in VV.Sensors)
            {
                if (S.status == VisualSensor.STATUS.ALARM) { status = VisualSensor.STATUS.ALARM; break; }
                if (S.status == VisualSensor.STATUS.WARNING) status = VisualSensor.STATUS.WARNING;
                if ((S.status == VisualSensor.STATUS.GOOD) && (status == VisualSensor.STATUS.NONE)) status = VisualSensor.STATUS.GOOD;
            }
            switch(status)
            {
                case VisualSensor.STATUS.GOOD: BackColor = Color.FromArgb(200, 255, 200); break;
                case VisualSensor.STATUS.WARNING: BackColor = Color.FromArgb(255, 255, 200); break;
                case VisualSensor.STATUS.ALARM: BackColor = Color.FromArgb(255, 200, 200); break;
                default: BackColor = Color.Transparent; break;
            }
        }
        /// <summary>
        /// Tag is set before UpdateVisualView, which reads it; the previous image is disposed
        /// before a new one is loaded, and a missing thumbnail file leaves the box empty.
        /// </summary>
        void set(VisualView VV)
        {
            Tag = VV;

            lTitle.Text = VV.Title;
            UpdateVisualView();
            if (pbThumbnail.Image != null) { pbThumbnail.Image.Dispose(); pbThumbnail.Image = null; }
            if (File.Exists(VV.Thumbnail)) pbThumbnail.Image = Image.FromFile(VV.Thumbnail);
        }
        public void setTitle(string s)
        {
            lTitle.Text = s;
        }
        public void Clear()
        {
            if (pbThumbnail.Image != null) { pbThumbnail.Image.Dispose(); pbThumbnail.Image = null; }
        }

        private void ucVisualViewThumbnail_Enter(object sender, EventArgs e)
        {
            lTitle.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
        }

        private void ucVisualViewThumbnail_Leave(object sender, EventArgs e)
        {
            lTitle.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Focusing the control fires Enter, which highlights the title; Leave clears it again.
        /// </summary>
        private void pbThumbnail_Click(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// The designer routes double-clicks on the label and the control itself here as well.
        /// </summary>
        private void pbThumbnail_DoubleClick(object sender, EventArgs e)
        {
            if (!(Tag is VisualView)) return;

            OnViewRequest(new ViewRequestArgs((VisualView)Tag));
        }

        private void pbThumbnail_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
        }
    }

    public class ViewRequestArgs : EventArgs
    {
        VisualView visualview;
        public ViewRequestArgs(VisualView VV)
        {
            visualview = VV;
        }
        public VisualView visualView
        {
            get { return visualview; }
        }
    }

    public class SensorViewRequestArgs : EventArgs
    {
        VisualSensor visualsensor;
        public SensorViewRequestArgs(VisualSensor VS)
        {
            visualsensor = VS;
        }
        public VisualSensor visualSensor
        {
            get { return visualsensor; }
        }
    }

    public partial class VisualViewForm : Form
    {
        public delegate void HideCloseRequestHandler(object sender);
        public event HideCloseRequestHandler HideCloseRequest;

        public bool EnableClose;



        /// <summary>
        /// DelayMinutes is only passed on to ucVisualView.SetMaxDelay.
        /// </summary>
        public VisualViewForm(uint DelayMinutes)
        {
            InitializeComponent();

            EnableClose = false;

            ucVisualView.MyDoubleClick += new ucVisualView.MyDoubleClickHandler(ucVisualView_MyDoubleClick);
            ucVisualView.SetMaxDelay(DelayMinutes);
        }

        public bool IsMenuOpen()
        {
            return ucVisualView.IsMenuOpen();
        }

        /// <summary>
        /// Toggles the border; going borderless also maximizes, while returning to Sizable keeps
        /// the current window state.
        /// </summary>
        void ucVisualView_MyDoubleClick(object sender)
        {
            FormBorderStyle = (FormBorderStyle == FormBorderStyle.None) ? FormBorderStyle.Sizable : FormBorderStyle.None;
            if (FormBorderStyle == FormBorderStyle.None) WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Always hides; the close is cancelled unless EnableClose is true, so a user close leaves
        /// the form alive for reuse.
        /// </summary>
        private void VisualViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            if (EnableClose) { }
            else e.Cancel = true;
        }
        private void ucVisualView_CloseRequest()
        {
            Hide();
        }

        /// <summary>
        /// Fires for every hide, whether from FormClosing or a CloseRequest from the hosted
        /// control.
        /// </summary>
        private void VisualViewForm_VisibleChanged(object sender, EventArgs e)
        {
            if ((Visible == false) && (HideCloseRequest != null)) HideCloseRequest(sender);
        }
    }
}
