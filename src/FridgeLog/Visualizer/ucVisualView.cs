/*
 * Shows a floor-plan picture with a clickable marker button for each sensor of a VisualView, and
 * keeps the markers' readings current. After construction the host calls set. _set then loads and
 * caches the picture, rebuilds one button per sensor, registers each non-placeholder sensor's
 * folder path with the LiveUpdater shared by all instances, and lays the buttons out over the
 * scaled picture. Readings arrive through ValueUpdated, and a timer alternates combined sensors
 * between temperature and humidity. A right click records a point that the context menu uses to
 * add, remove or edit markers, and edits that change the view set NeedSave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using FridgeLog.Visualizer;
using System.IO;
using Syrinx;


namespace FridgeLog.Visualizer
{
    /// <summary>
    /// Re-declaring IDisposable lets the explicit IDisposable.Dispose below route to
    /// Control.Dispose, which ends in the Dispose(bool) override.
    /// </summary>
    public class ucVisualView : UserControl, IDisposable
    {
        /// <summary>
        /// Adapter handed to PropertyEditor. Every setter writes straight to the marker button, so
        /// edits show at once. The caller afterwards compares the values with the VisualSensor to
        /// decide what to save. Only Mode is kept here; the other values live on the button.
        /// </summary>
        public class ButtonProperties
        {
            private Button button;
            private VisualSensor.MODE mode;
            public ButtonProperties(Button button, VisualSensor.MODE mode) { this.button = button; this.mode = mode; }
            public VisualSensor.MODE Mode
            {
                // Placeholders show image 0 of the shared status list; other modes show no image
                // (-1) and rely on their text.
                set { mode = value; button.ImageIndex = mode == VisualSensor.MODE.PLACEHOLDER ? 0 : -1; }
                get { return mode; }
            }
            public Font Font { set { button.Font = value; } get { return button.Font; } }
            public Color BackColor { set { button.BackColor = value; } get { return button.BackColor; } }
            public Color ForeColor { set { button.ForeColor = value; } get { return button.ForeColor; } }
            public Size Size { set { button.Size = value; } get { return button.Size; } }
        }


        /// <summary>
        /// Raised when the picture or the control itself is double-clicked; the handler gets only
        /// the sender.
        /// </summary>
        public delegate void MyDoubleClickHandler(object sender);
        public event MyDoubleClickHandler MyDoubleClick;
        protected virtual void OnMyDoubleClick()
        {
            if (MyDoubleClick != null)
                MyDoubleClick(this);
        }
        /// <summary>
        /// Raised when a marker is clicked, carrying that marker's VisualSensor.
        /// </summary>
        public delegate void SensorViewRequestHandler(object sender, SensorViewRequestArgs e);
        public event SensorViewRequestHandler SensorViewRequest;
        protected virtual void OnSensorViewRequest(SensorViewRequestArgs e)
        {
            if (SensorViewRequest != null)
                SensorViewRequest(this, e);
        }
        /// <summary>
        /// Raised by the Close menu item; the control itself only raises the event.
        /// </summary>
        public delegate void CloseRequestHandler();
        public event CloseRequestHandler CloseRequest;
        protected virtual void OnCloseRequest()
        {
            if (CloseRequest != null)
                CloseRequest();
        }
        /// <summary>
        /// Resets the per-view state. It runs before InitializeComponent, so the designer controls
        /// are still null here and must not be touched.
        /// </summary>
        private void Init()
        {
            visualData = null;
            visualView = null;
            buttonSensors = new List<Button>();
            branches = null;
            NeedSave = false;
            root = String.Empty;
        }
        /// <summary>
        /// Base folder that BuildPath puts in front of every sensor path; empty until set is
        /// called.
        /// </summary>
        private string root;
        /// <summary>
        /// The view being shown. The add and remove handlers edit its Sensors list in place, and a
        /// null view makes _set show nothing.
        /// </summary>
        public VisualView visualView;
        /// <summary>
        /// One button per shown sensor, each with its VisualSensor in Tag; the layout, hit-test,
        /// toggle and update code all walk this list.
        /// </summary>
        private List<Button> buttonSensors;
        private BindingList<Data.Branch> branches;
        private VisualData visualData;
        /// <summary>
        /// Set by add, remove and property edits that change a sensor; nothing in this class clears
        /// it.
        /// </summary>
        public bool NeedSave;

        /// <summary>
        /// Acts on the shared updater, which may belong to a newer view than this one.
        /// </summary>
        public void SetMaxDelay(uint DelayMinutes)
        {
            if (liveUpdater != null)
                liveUpdater.SetMaxDelay(DelayMinutes);
        }

        /// <summary>
        /// One updater for all instances: every constructor disposes the current one and installs
        /// its own, so only the newest view gets live values.
        /// </summary>
        private static LiveUpdater liveUpdater;
        /// <summary>
        /// The updater this view made; disposing the view stops the shared one only while it is
        /// still this one, so a view created later keeps its updates.
        /// </summary>
        private LiveUpdater ownUpdater;
        /// <summary>
        /// Pictures loaded by _set, keyed by file path, so showing the same plan again reuses the
        /// loaded Image; they are disposed only with the control.
        /// </summary>
        private Dictionary<string, Image> images;
        /// <summary>
        /// Holds picture coordinates after a right click on the picture or on a marker; Find
        /// compares it with marker bounds and the add handler turns it into image pixels.
        /// </summary>
        private Point LastRightMouseDown;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pbMain;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem addSensorToolStripMenuItem;
        private ToolStripMenuItem removeSensorToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private Button bSample;
        private ToolTip ttHint;
        private ImageList ilStatus;
        private ToolStripMenuItem propertySensorToolStripMenuItem;
        /// <summary>
        /// Alternates combined temperature/humidity markers; set converts its period from seconds
        /// to milliseconds.
        /// </summary>
        private Timer tToggleUnit;

        /// <summary>
        /// Order matters: Init creates the button list before InitializeComponent. The timer starts
        /// now, before set has given it any markers, and its ticks then walk an empty list.
        /// </summary>
        public ucVisualView()
        {
            Init();
            InitializeComponent();
            tToggleUnit.Enabled = true;
            images = new Dictionary<string, Image>();
            // Replacing the shared updater cuts any older view off from live values; that view's
            // Dispose later leaves this one running because it is not its own.
            if (liveUpdater != null)
            {
                liveUpdater.Dispose();
                liveUpdater = null;
            }
            liveUpdater = ownUpdater = new LiveUpdater();
            liveUpdater.ValueUpdated += liveUpdater_ValueUpdated;
        }

        /// <summary>
        /// Builds the key shared with the updater. With root "data", Branch "B1" and Fridge "F2" it
        /// gives data\branches\B1\fridges\F2, so markers for the same fridge share a key.
        /// </summary>
        private string BuildPath(VisualSensor VS)
        {
            return Path.Combine(root, Path.Combine("branches", Path.Combine(VS.Branch, Path.Combine("fridges", VS.Fridge))));
        }

        /// <summary>
        /// Rebuilds the whole display from the fields that set stored, in this order: status
        /// images, picture, buttons, updater paths, layout. SensorDisplay needs both the picture
        /// and the buttons, and Check runs only after every path has been added.
        /// </summary>
        private void _set(Image[] statusImages = null)
        {
            // Replacement images must keep the order the code relies on: 0 plain placeholder, 1
            // good, 2 warning, 3 alarm. bSample uses ilStatus and new buttons share bSample's
            // list, so every marker sees the change.
            if (statusImages != null)
            {
                ilStatus.Images.Clear();

                foreach (Image I in statusImages)
                    ilStatus.Images.Add(I);
            }

            if (pbMain.Image != null)
                pbMain.Image = null;

            // Without a view the picture stays cleared and the old buttons are left as they are.
            if (visualView == null)
                return;

            // A missing or unreadable file leaves no picture. The buttons are still built, but
            // SensorDisplay places none of them because it needs an image.
            if (File.Exists(visualView.Image))
            {
                try
                {
                    if (pbMain.Image != null)
                    {
                        pbMain.Image.Dispose();
                        pbMain.Image = null;
                    }
                    // Image.FromFile keeps the file locked until the Image is disposed, which here
                    // happens only in Dispose; a cached file is not re-read.
                    if (!images.ContainsKey(visualView.Image))
                    {
                        images.Add(visualView.Image, System.Drawing.Image.FromFile(visualView.Image));
                    }
                    pbMain.Image = images[visualView.Image];
                }
                catch (Exception)
                {
                }
            }

            // Old markers are disposed before new ones are made, so calling set again does not
            // stack buttons.
            foreach (Button B in buttonSensors)
                B.Dispose();
            buttonSensors.Clear();

            foreach (VisualSensor visualSensor in visualView.Sensors)
            {
                // Every marker starts at TEMPERATURE; the tick at the end of this method flips
                // combined ones straight to humidity.
                visualSensor.CurrentUnit = VisualSensor.MODE.TEMPERATURE;
                buttonSensors.Add(CreateVisualSensorButton(visualSensor));
                // Placeholders carry only a status and get no live readings.
                if (visualSensor.Mode != VisualSensor.MODE.PLACEHOLDER && liveUpdater != null)
                {
                    liveUpdater.Add(BuildPath(visualSensor));
                }
            }

            if (liveUpdater != null)
                liveUpdater.Enabled = true;

            SensorDisplay();

            if (liveUpdater != null)
                liveUpdater.Check();

            // One immediate toggle replaces the "+##.#°C" template of combined markers, either
            // with a humidity reading or with empty text while no value is known.
            tToggleUnit_Tick(null, null);

        }

        /// <summary>
        /// Shows the other unit on a combined marker and records it in CurrentUnit, which therefore
        /// names the unit now on display. Values holds temperature at 0 and humidity at 1; a null
        /// array or NaN gives empty text. Example: with Values {4.26, 61} and °C showing, the text
        /// becomes "61.0%RH". Other modes and non-sensor tags are left alone, and any exception is
        /// dropped.
        /// </summary>
        private void ToggleUnit(Button B)
        {
            try
            {
                if (B == null || B.Tag == null || !(B.Tag is VisualSensor))
                    return;

                VisualSensor V = (VisualSensor)B.Tag;
                if (V.Mode != VisualSensor.MODE.TEMPERATURE_AND_HUMIDITY)
                    return;

                string text = B.Text;
                if (V.CurrentUnit == VisualSensor.MODE.TEMPERATURE)
                {
                    if(V.Values!=null && !Double.IsNaN(V.Values[1]))
                        text = V.Values[1].ToString("##0.0") + "%RH";
                    else
                        text = String.Empty;
                    V.CurrentUnit = VisualSensor.MODE.HUMIDITY;
                }
                else
                {
                    if (V.CurrentUnit == VisualSensor.MODE.HUMIDITY)
                    {
                        if (V.Values != null && !Double.IsNaN(V.Values[0]))
                            text = V.Values[0].ToString("#0.0") + "°C";
                        else
                            text = String.Empty;
                        V.CurrentUnit = VisualSensor.MODE.TEMPERATURE;
                    }
                }

                // Text is assigned only when it changes, to avoid needless repaints; the Invoke
                // branch covers calls made off the UI thread.
                if (!B.Text.Equals(text))
                {
                    if (B.InvokeRequired)
                    {
                        B.Invoke((MethodInvoker)delegate
                        {
                            B.Text = text;
                        });
                    }
                    else
                    {
                        B.Text = text;
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Raised off the UI thread too; it then runs on the UI thread, where the button list is
        /// changed. A value is applied to every button whose path matches, so two markers for the
        /// same fridge both update.
        /// </summary>
        void liveUpdater_ValueUpdated(object sender, LiveUpdater.ValueUpdatedEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate { liveUpdater_ValueUpdated(sender, e); });
                    return;
                }
                foreach (Button B in buttonSensors)
                {
                    VisualSensor V = (VisualSensor)B.Tag;

                    // The event key must equal BuildPath exactly, case included, unlike
                    // UpdateStatus, which ignores case.
                    if (e.Value.Key.Equals(BuildPath(V)) && V.Mode != VisualSensor.MODE.PLACEHOLDER)
                    {
                        try
                        {
                            string text = B.Text;
                            // The new values are kept on the sensor so that later timer toggles
                            // format the latest reading.
                            V.Values = e.Value.Value.Point.What;

                            switch (V.Mode)
                            {
                                case VisualSensor.MODE.TEMPERATURE:
                                    if(V.Values!=null && !Double.IsNaN(V.Values[0]))
                                        text = V.Values[0].ToString("#0.0") + "°C";
                                    else
                                        text = String.Empty;
                                    break;
                                case VisualSensor.MODE.HUMIDITY:
                                    if(V.Values != null && !Double.IsNaN(V.Values[1]))
                                        text = V.Values[1].ToString("##0.0") + "%RH";
                                    else
                                        text=String.Empty;
                                    break;
                                // For combined markers an update also flips the unit, exactly as a
                                // timer tick does, so readings and ticks together drive the
                                // alternation.
                                case VisualSensor.MODE.TEMPERATURE_AND_HUMIDITY:
                                    if (V.CurrentUnit == VisualSensor.MODE.TEMPERATURE)
                                    {
                                        if(V.Values != null && !Double.IsNaN(V.Values[1]))
                                            text = V.Values[1].ToString("##0.0") + "%RH";
                                        else
                                            text=String.Empty;
                                        V.CurrentUnit = VisualSensor.MODE.HUMIDITY;
                                    }
                                    else
                                    {
                                        if (V.CurrentUnit == VisualSensor.MODE.HUMIDITY)
                                        {
                                            if(V.Values != null && !Double.IsNaN(V.Values[0]))
                                                text = V.Values[0].ToString("#0.0") + "°C";
                                            else
                                                text=String.Empty;
                                            V.CurrentUnit = VisualSensor.MODE.TEMPERATURE;
                                        }
                                    }
                                    break;
                            }

                            if(!B.Text.Equals(text))
                            {
                                if(B.InvokeRequired)
                                {
                                    B.Invoke((MethodInvoker) delegate
                                    {
                                        B.Text=text;
                                    });
                                }
                                else
                                {
                                    B.Text = text;
                                }
                            }
                        }
                        catch(Exception Ex)
                        {
                            // A failure on one button is logged, and the loop moves on to the
                            // next.
                            Console.WriteLine(Ex.Message);
                        } 
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Entry point for the host: stores everything _set needs, then rebuilds the display. The
        /// interval is in seconds, e.g. 5 gives a 5000 ms period; 0 would give an Interval below 1,
        /// which the Timer rejects.
        /// </summary>
        public void set(string root, VisualView VV, BindingList<Data.Branch> branches, VisualData D, uint toggleUnitIntervalSeconds, Image[] statusImages = null)
        {
            tToggleUnit.Interval = ((int)toggleUnitIntervalSeconds) * 1000;
            this.root = root;
            visualData = D;
            visualView = VV;
            this.branches = branches;
            _set(statusImages);
        }

        /// <summary>
        /// Lays markers over the picture as a picture scaled to fit and centred is drawn, with
        /// blank bands either top and bottom or left and right. Each sensor's fractional X and Y
        /// are mapped into the drawn area, and the button is centred on that point using bSample's
        /// size. Example: an 800x400 image in a 400x400 control is drawn 400x200 with 100-pixel
        /// bands, so X 0.25, Y 0.5 lands at (100, 200) before centring.
        /// </summary>
        private void SensorDisplay()
        {
            // Clearing detaches every marker. Only markers that get a position below are added
            // back, so with no picture none are shown.
            if (pbMain != null)
                pbMain.Controls.Clear();

            if (buttonSensors == null)
                return;

            foreach (Button B in buttonSensors)
            {
                VisualSensor VS = (VisualSensor)B.Tag;
                if (VS != null && pbMain.Image != null)
                {
                    int X = 0, Y = 0;

                    // The control's size stands in for the picture box's in these formulas, so the
                    // positions fit while pbMain fills the control.
                    float imageRatio = ((float)pbMain.Image.Width / (float)pbMain.Image.Height);
                    float controlRatio = (float)this.Width / (float)this.Height;

                    if (imageRatio > controlRatio)
                    {
                        X = (int)(pbMain.Width * VS.X) - bSample.Width / 2;
                        Y = (int)(this.Width / imageRatio * VS.Y + (this.Height - this.Width / imageRatio) / 2.0F -
                                                   bSample.Height / 2);
                    }
                    else
                    {
                        Y = (int)(pbMain.Height * VS.Y) - bSample.Height / 2;
                        X = (int)(imageRatio * this.Height * VS.X + (this.Width - imageRatio * this.Height) / 2.0F -
                                                  bSample.Width / 2);

                    }

                    B.Location = new Point(X, Y);

                    // Placeholder markers show their status as an image index: 1 good, 2 warning,
                    // 3 alarm, 0 otherwise.
                    if (VS.Mode == VisualSensor.MODE.PLACEHOLDER)
                    {
                        switch (VS.status)
                        {
                            case VisualSensor.STATUS.GOOD:
                                B.ImageIndex = 1;
                                break;
                            case VisualSensor.STATUS.WARNING:
                                B.ImageIndex = 2;
                                break;
                            case VisualSensor.STATUS.ALARM:
                                B.ImageIndex = 3;
                                break;
                            default:
                                B.ImageIndex = 0;
                                break;
                        }
                    }                   
                    pbMain.Controls.Add(B);
                    B.Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns the first marker whose bounds strictly contain the last right-click point, or
        /// null if none does. A click on a marker's edge pixel misses it, and of two overlapping
        /// markers the earlier one in the list wins.
        /// </summary>
        private Button Find()
        {
            foreach (Button B in buttonSensors)
                if (LastRightMouseDown.X > B.Left && LastRightMouseDown.X < B.Right &&
                    LastRightMouseDown.Y > B.Top && LastRightMouseDown.Y < B.Bottom)
                    return B;
            return null;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnCloseRequest();
        }

        /// <summary>
        /// Reverse of the SensorDisplay mapping: turns a point on the control into image pixels.
        /// Example: for an 800x400 image in a 400x400 control, a click at (100, 200) gives X 100*2
        /// = 200 and Y (200-100)/0.5 = 200. Points in the blank bands fall outside the image and
        /// are not clamped.
        /// </summary>
        protected Point TranslateZoomMousePosition(Point coordinates)
        {
            // test to make sure our image is not null
            if (pbMain.Image == null) return coordinates;

            if (this.Width == 0 || this.Height == 0 ||
                 pbMain.Image.Width == 0 || pbMain.Image.Height == 0) return coordinates;

            // Make sure our control width and height are not 0 and our 
            // image width and height are not 0.
            float pictureBoxRatio = (float)pbMain.Image.Width / (float)pbMain.Image.Height;
            float controlRatio = (float)this.Width / (float)this.Height;

            // when we zoom into a picture, we have a few things going on, first
            // our mouse is at one set of coordinates X,Y, but we are really pointing at
            // a different section of the image.
            float newX = coordinates.X;
            float newY = coordinates.Y;

            // pictureBox is across the top due to height
            if (pictureBoxRatio > controlRatio)
            {
                // when is a scaled image wider than our control, it is limited by
                // the controls width, not height.
                float scaleWidth = (float)pbMain.Image.Width / this.Width;
                newX = (coordinates.X * scaleWidth);

                float factor = (float)this.Width / (float)pbMain.Image.Width;
                float scaleHeight = factor * pbMain.Image.Height;
                float blankY = (this.Height - scaleHeight);
                blankY = blankY / 2;

                // subtract the blank from the Y
                newY = coordinates.Y - blankY;

                // move the Y to the position it should be
                newY = newY / factor;

            }
            else
            {
                // pictureBox is to the left, due to width
                float scaleHeight = (float)pbMain.Image.Height / this.Height;
                newY = coordinates.Y * scaleHeight;

                float factor = (float)this.Height / (float)pbMain.Image.Height;
                float scaleWidth = factor * pbMain.Image.Width;
                float blankX = this.Width - scaleWidth;
                blankX = blankX / 2;
                newX = coordinates.X - blankX;
                newX = newX / factor;
            }
            return new Point((int) newX, (int) newY);
        }

        private void pbMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Stored in picture coordinates like a marker's, so Find can compare it with
                // marker bounds; adding a sensor turns it into image pixels.
                LastRightMouseDown = new Point();
                LastRightMouseDown.X = e.X;
                LastRightMouseDown.Y = e.Y;
            }
        }

        /// <summary>
        /// Turns a click inside a button into its parent's coordinates by adding the button's
        /// offset. For markers, whose parent is pbMain, this matches what pbMain_MouseDown stores,
        /// so Find then hits this marker.
        /// </summary>
        private void bSample_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                LastRightMouseDown = new Point();
                LastRightMouseDown.X = ((Button)sender).Left + e.X;
                LastRightMouseDown.Y = ((Button)sender).Top + e.Y;
            }
        }

        /// <summary>
        /// Refreshes the tooltip and, for placeholders, the status image from the sensor's current
        /// fields. The tip is the sensor's ToString, plus lines for status, last event and last
        /// data when those are not empty. The image index and the tooltip are written only when
        /// they differ.
        /// </summary>
        private void UpdateButton(Button B)
        {
            if (B.Tag == null || !(B.Tag is VisualSensor))
                return;

            VisualSensor V = (VisualSensor)B.Tag;
            string tipText = V.ToString();
            if (V.Mode == VisualSensor.MODE.PLACEHOLDER)
            {
                string Status = string.Empty;
                switch (V.status)
                {
                    case VisualSensor.STATUS.GOOD:
                        Status = "Good";
                        if (B.ImageIndex != 1)
                            B.ImageIndex = 1;
                        break;
                    case VisualSensor.STATUS.WARNING:
                        Status = "Warning";
                        if (B.ImageIndex != 2)
                            B.ImageIndex = 2;
                        break;
                    case VisualSensor.STATUS.ALARM:
                        Status = "Alarm";
                        if (B.ImageIndex != 3)
                            B.ImageIndex = 3;
                        break;
                    default:
                        if (B.ImageIndex != 0)
                            B.ImageIndex = 0;
                        break;
                }
                if (!Status.Equals(String.Empty))
                    tipText += Environment.NewLine + "Status:" + Status;
            }

            if (!V.lastEvent.Equals(String.Empty))
                tipText += Environment.NewLine + "Event:" + V.lastEvent;
            if (!V.lastData.Equals(String.Empty))
                tipText += Environment.NewLine + "Data:" + V.lastData;

            if (!ttHint.GetToolTip(B).Equals(tipText))
                ttHint.SetToolTip(B, tipText);
        }

        /// <summary>
        /// Names are matched ignoring case, so "b1"/"f2" refresh markers saved as "B1"/"F2"; every
        /// matching marker is refreshed.
        /// </summary>
        public void UpdateStatus(String Branch, String Fridge)
        {
            foreach (Button B in buttonSensors)
            {
                if (B.Tag != null &&
                    B.Tag is VisualSensor &&
                    ((VisualSensor)B.Tag).Branch.ToUpper().Equals(Branch.ToUpper()) &&
                    ((VisualSensor)B.Tag).Fridge.ToUpper().Equals(Fridge.ToUpper()))
                    UpdateButton(B);
            }
        }
        /// <summary>
        /// Makes a hidden, flat, borderless marker from the sensor's settings; SensorDisplay later
        /// positions and shows it. bSample is the template: its image list is shared, placeholders
        /// take its size and image, and other modes use the sensor's stored size and no image.
        /// Returns null if any step throws.
        /// </summary>
        private Button CreateVisualSensorButton(VisualSensor VS)
        {
            try
            {
                Button B = new Button();
                B.ImageList = bSample.ImageList;
                B.ImageIndex = VS.Mode==VisualSensor.MODE.PLACEHOLDER?bSample.ImageIndex:-1;
                B.BackColor = VS.BackColor.Get();
                B.ForeColor = VS.ForeColor.Get();
                B.Size = VS.Mode==VisualSensor.MODE.PLACEHOLDER? new Size(bSample.Width, bSample.Height): VS.Size;
                B.UseVisualStyleBackColor = true;
                B.Visible = false;
                B.Name = VS.ToString();
                B.FlatStyle = FlatStyle.Flat;
                B.FlatAppearance.BorderSize = 0;
                B.Tag = VS;
                // An empty FontFamily keeps the default font. Only single style names are matched;
                // any other string, including the "Bold, Italic" that FontStyle.ToString gives for
                // a combination, becomes Regular. A FontSize of 0 keeps the default size.
                if (!VS.FontFamily.Equals(String.Empty))
                {
                    FontStyle fontStyle = FontStyle.Regular;
                    switch (VS.FontStyle)
                    {
                        case "Bold": fontStyle = FontStyle.Bold; break;
                        case "Italic": fontStyle = FontStyle.Italic; break;
                        case "Strikeout": fontStyle = FontStyle.Strikeout; break;
                        case "Underline": fontStyle = FontStyle.Underline; break;
                    }
                    float fontSize = B.Font.Size;
                    if (VS.FontSize != 0)
                        fontSize = VS.FontSize;
                    B.Font = new Font(VS.FontFamily, fontSize, fontStyle);
                }
                // Template text shown until the first reading arrives; placeholders get no text.
                switch (VS.Mode)
                {
                    case VisualSensor.MODE.TEMPERATURE:
                    case VisualSensor.MODE.TEMPERATURE_AND_HUMIDITY:
                        B.Text = "+##.#°C";
                        break;
                    case VisualSensor.MODE.HUMIDITY:
                        B.Text = "##.#%RH";
                        break;
                }

                B.Click += bSample_Click;
                B.MouseDown += bSample_MouseDown;
                // Gives the new marker its tooltip and status image before it is shown.
                UpdateButton(B);


                return B;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Adds a sensor for the chosen fridge, if any, at the last right-click point. X and Y are
        /// stored as fractions of the image size, e.g. pixel 200 of 800 gives 0.25.
        /// </summary>
        private void addSensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the branches and VisualData stored by set. A fridge must be picked,
            // and its branch is read from the dialog's branch list.
            SelectVisualFridge F = new SelectVisualFridge(branches, visualData);
            if (F.ShowDialog() != DialogResult.OK || F.lbFridges.SelectedItem == null)
                return;

            VisualSensor VS = new VisualSensor();
            // LastRightMouseDown still holds the point where the menu was opened.
            Point P = TranslateZoomMousePosition(LastRightMouseDown);
            // pbMain.Image is not null here, because cmsMain_Opening enables this item only while
            // a picture is shown.
            VS.X = (double)P.X / (double)pbMain.Image.Width;
            VS.Y = (double)P.Y / (double)pbMain.Image.Height;
            VS.Branch = ((Data.Branch)F.lbBranches.SelectedItem).Name;
            VS.BranchLabel = ((Data.Branch)F.lbBranches.SelectedItem).Label;
            VS.Fridge = ((Data.Fridge)F.lbFridges.SelectedItem).Name;
            VS.FridgeLabel = ((Data.Fridge)F.lbFridges.SelectedItem).Label;

            // The sensor joins the view and gets a marker at once; _set registers its path with
            // the updater only on the next call to set.
            visualView.Sensors.Add(VS);
            buttonSensors.Add(CreateVisualSensorButton(VS));
            SensorDisplay();

            NeedSave = true;

        }

        /// <summary>
        /// Any button click asks the host to show that button's sensor; a button whose Tag holds no
        /// sensor, such as bSample, is ignored.
        /// </summary>
        private void bSample_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Tag is VisualSensor)
                OnSensorViewRequest(
                    new SensorViewRequestArgs(
                       (VisualSensor)((Button)sender).Tag));
        }

        /// <summary>
        /// Lets the host tell whether the context menu is showing.
        /// </summary>
        public bool IsMenuOpen()
        {
            return cmsMain.Visible;
        }
        /// <summary>
        /// Uses the same right-click point as the menu opening, so it removes the marker that
        /// enabled this item; the new layout drops that marker from the picture.
        /// </summary>
        private void removeSensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Button B = Find();
            if (B == null)
                return;

            visualView.Sensors.Remove((VisualSensor)B.Tag);
            buttonSensors.Remove(B);
            SensorDisplay();
            NeedSave = true;
        }

        /// <summary>
        /// A new size changes the drawn picture's scale and bands, so every marker is placed again.
        /// </summary>
        private void pbMain_Resize(object sender, EventArgs e)
        {
            SensorDisplay();
        }

        /// <summary>
        /// Remove and Properties are enabled only when the menu opens over a marker, Add only when
        /// a plan picture is shown to place the sensor on.
        /// </summary>
        private void cmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            addSensorToolStripMenuItem.Enabled = (pbMain.Image != null);
            propertySensorToolStripMenuItem.Tag = Find();
            removeSensorToolStripMenuItem.Enabled = propertySensorToolStripMenuItem.Enabled = (propertySensorToolStripMenuItem.Tag != null);
        }

        /// <summary>
        /// Places the editor beside the marker, on its right. When the right side would pass the
        /// primary screen's working width and the left side stays positive, it goes on the left
        /// instead; Y is pulled up to fit the screen height. Example: Left 100, marker from 450 to
        /// 500, editor 300 wide, area 800 wide: 600+300 &gt; 800, so X = 100+450-300 = 250.
        /// </summary>
        private void propertySensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Button B = Find();
            if (B == null)
                return;

            if (B.Tag == null || !(B.Tag is VisualSensor))
                return;
            VisualSensor V = (VisualSensor)B.Tag;
            ButtonProperties BP = new ButtonProperties(B, V.Mode);
            PropertyEditor PE = new PropertyEditor(BP);
            int X = Left + B.Right;
            if (X + PE.Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                if (Left + B.Left - PE.Width > 0)
                    X = Left + B.Left - PE.Width;
            }

            int Y = Top + B.Top;
            if (Y + PE.Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                Y = Screen.PrimaryScreen.WorkingArea.Height - PE.Height;
            }
            PE.Location = new Point(X, Y);

            // Changes are read back however the dialog closes, because ButtonProperties already
            // applied them to the button. The font counts as changed only when it was edited.
            Font font = BP.Font;
            PE.ShowDialog();

            // Each field is copied back, and NeedSave is set, only when it differs from the
            // sensor, so closing without edits leaves NeedSave unchanged.
            if (BP.Mode != V.Mode)
            {
                V.Mode = BP.Mode;
                NeedSave = true;
            }
            if (BP.BackColor != V.BackColor.Get())
            {
                V.BackColor.Set(BP.BackColor);
                NeedSave = true;
            }
            if (BP.ForeColor != V.ForeColor.Get())
            {
                V.ForeColor.Set(BP.ForeColor);
                NeedSave = true;
            }

            if (BP.Size.Height != V.Size.Height ||
                BP.Size.Width != V.Size.Width)
            {
                V.Size = BP.Size;
                NeedSave = true;
            }

            // Font.Equals compares family, size and style, so an unedited default font is not
            // written into the sensor.
            bool fontEdited = !BP.Font.Equals(font);
            if (fontEdited && !BP.Font.FontFamily.Name.Equals(V.FontFamily))
            {
                V.FontFamily = BP.Font.FontFamily.Name;
                NeedSave = true;
            }

            if (fontEdited && BP.Font.Size != V.FontSize)
            {
                V.FontSize = BP.Font.Size;
                NeedSave = true;
            }
            if (fontEdited && BP.Font.Style.ToString() != V.FontStyle)
            {
                V.FontStyle = BP.Font.Style.ToString();
                NeedSave = true;
            }
        }
        /// <summary>
        /// Disposes the control as Dispose does, which also stops the shared updater while it is
        /// this view's own.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Runs on each timer tick and once from _set; ToggleUnit decides for each marker whether
        /// it changes.
        /// </summary>
        private void tToggleUnit_Tick(object sender, EventArgs e)
        {
            foreach (Button B in buttonSensors)
                ToggleUnit(B);
        }

        private void ucVisualView_DoubleClick(object sender, EventArgs e)
        {
            OnMyDoubleClick();
        }

        /// <summary>
        /// Besides the updater, releases the cached plan images. The base call disposes the child
        /// controls, including markers placed on pbMain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && liveUpdater != null && liveUpdater == ownUpdater)
            {
                liveUpdater.Dispose();
                liveUpdater = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && images != null)
                foreach (Image I in images.Values)
                    I.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: bSample is the marker template, ilStatus's image order gives the
        /// status indexes, and both the picture and the control raise MyDoubleClick. The timer's
        /// 3000 ms set here is replaced by set, and the constructor starts the timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVisualView));
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertySensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bSample = new System.Windows.Forms.Button();
            this.ilStatus = new System.Windows.Forms.ImageList(this.components);
            this.ttHint = new System.Windows.Forms.ToolTip(this.components);
            this.tToggleUnit = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMain
            // 
            resources.ApplyResources(this.pbMain, "pbMain");
            this.pbMain.ContextMenuStrip = this.cmsMain;
            this.pbMain.Name = "pbMain";
            this.pbMain.TabStop = false;
            this.ttHint.SetToolTip(this.pbMain, resources.GetString("pbMain.ToolTip"));
            this.pbMain.DoubleClick += new System.EventHandler(this.ucVisualView_DoubleClick);
            this.pbMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMain_MouseDown);
            this.pbMain.Resize += new System.EventHandler(this.pbMain_Resize);
            // 
            // cmsMain
            // 
            resources.ApplyResources(this.cmsMain, "cmsMain");
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSensorToolStripMenuItem,
            this.removeSensorToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.propertySensorToolStripMenuItem});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.ShowImageMargin = false;
            this.ttHint.SetToolTip(this.cmsMain, resources.GetString("cmsMain.ToolTip"));
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // addSensorToolStripMenuItem
            // 
            resources.ApplyResources(this.addSensorToolStripMenuItem, "addSensorToolStripMenuItem");
            this.addSensorToolStripMenuItem.Name = "addSensorToolStripMenuItem";
            this.addSensorToolStripMenuItem.Click += new System.EventHandler(this.addSensorToolStripMenuItem_Click);
            // 
            // removeSensorToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSensorToolStripMenuItem, "removeSensorToolStripMenuItem");
            this.removeSensorToolStripMenuItem.Name = "removeSensorToolStripMenuItem";
            this.removeSensorToolStripMenuItem.Click += new System.EventHandler(this.removeSensorToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // propertySensorToolStripMenuItem
            // 
            resources.ApplyResources(this.propertySensorToolStripMenuItem, "propertySensorToolStripMenuItem");
            this.propertySensorToolStripMenuItem.Name = "propertySensorToolStripMenuItem";
            this.propertySensorToolStripMenuItem.Click += new System.EventHandler(this.propertySensorToolStripMenuItem_Click);
            // 
            // bSample
            // 
            resources.ApplyResources(this.bSample, "bSample");
            this.bSample.FlatAppearance.BorderSize = 0;
            this.bSample.ImageList = this.ilStatus;
            this.bSample.Name = "bSample";
            this.ttHint.SetToolTip(this.bSample, resources.GetString("bSample.ToolTip"));
            this.bSample.UseVisualStyleBackColor = true;
            this.bSample.Click += new System.EventHandler(this.bSample_Click);
            this.bSample.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bSample_MouseDown);
            // 
            // ilStatus
            // 
            this.ilStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatus.ImageStream")));
            this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatus.Images.SetKeyName(0, "bluePin24X24.png");
            this.ilStatus.Images.SetKeyName(1, "GreenPin24X24.png");
            this.ilStatus.Images.SetKeyName(2, "YellowPin24X24.png");
            this.ilStatus.Images.SetKeyName(3, "RedPin24X24.png");
            // 
            // tToggleUnit
            // 
            this.tToggleUnit.Interval = 3000;
            this.tToggleUnit.Tick += new System.EventHandler(this.tToggleUnit_Tick);
            // 
            // ucVisualView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bSample);
            this.Controls.Add(this.pbMain);
            this.Name = "ucVisualView";
            this.ttHint.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.DoubleClick += new System.EventHandler(this.ucVisualView_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
