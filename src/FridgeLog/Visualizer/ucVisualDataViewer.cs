/*
 * Shows the views of a VisualData as thumbnails in a flow panel and lets the user add, remove and
 * rename views from the panel's context menu. set must come before the menu is used, since adding
 * needs the data folder and the VisualData object. Each thumbnail's view requests are passed on
 * through ViewRequest. Remove and rename act on the focused thumbnail, whose Tag holds its
 * VisualView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FridgeLog.Visualizer
    {
    public partial class ucVisualDataViewer : UserControl
        {
        private string visualDataPath;
        private VisualData visualData;

        /// <summary>
        /// Set to true by each add, remove or rename; set does not reset it.
        /// </summary>
        public bool NeedSave = false;

        public delegate void ViewRequestHandler(object sender, ViewRequestArgs e);
        public event ViewRequestHandler ViewRequest;
        protected virtual void OnViewRequest(ViewRequestArgs e)
            {
            if (ViewRequest != null)
                ViewRequest(this, e);
            }

        private void Init()
            {
            this.NeedSave = false;
            this.visualData = null;
            this.visualDataPath = "";
            }
        public ucVisualDataViewer()
            {
            InitializeComponent();
            Init();
            }

        /// <summary>
        /// Replaces all thumbnails with one per view, in list order, and focuses the first so that
        /// remove and rename have a target.
        /// </summary>
        public void set(string VisualDataPath, VisualData VD)
            {

            this.flpMain.Controls.Clear();
            this.visualData = VD;
            this.visualDataPath = VisualDataPath;
            foreach (VisualView vv in VD.Views)
                this.flpMain.Controls.Add(new ucVisualViewThumbnail(vv, ucVisualDataViewer_ViewRequest));
            if (this.flpMain.Controls.Count > 0)
                this.flpMain.Controls[0].Focus();
            }

        /// <summary>
        /// Passes a thumbnail's request on with this control as the sender.
        /// </summary>
        private void ucVisualDataViewer_ViewRequest(object sender, ViewRequestArgs e)
            {
            this.OnViewRequest(e);
            }

        public VisualData get()
            {
            return this.visualData;
            }
        /// <summary>
        /// Copies the file into the folder without overwriting: if pic.jpg exists it tries
        /// pic(1).jpg, then pic(2).jpg, and so on. Returns the new path, or an empty string on any
        /// error.
        /// </summary>
        private string ImageCopy(string SourceFile, string DestinationFolder)
            {
            try
                {
                string fn = System.IO.Path.GetFileName(SourceFile);
                string des = System.IO.Path.Combine(DestinationFolder, fn);
                int n=0;
                while (System.IO.File.Exists(des))
                    {
                    n++;
                    des = System.IO.Path.Combine(
                        DestinationFolder,
                        System.IO.Path.GetFileNameWithoutExtension(fn)
                        + "("+n.ToString()+")"
                        + System.IO.Path.GetExtension(fn));
                    }

                System.IO.File.Copy(SourceFile, des, true);
                return des;
                }
            catch (Exception)
                {
                }
            return "";//Empty on error
            }

        private void addViewToolStripMenuItem_Click(object sender, EventArgs e)
            {
            if (!System.IO.Directory.Exists(this.visualDataPath)) return;//Never should be true

            OpenFileDialog OFD = new OpenFileDialog();
            OFD.AddExtension = false;
            OFD.CheckFileExists = true;
            OFD.CheckPathExists = true;
            OFD.DefaultExt = "jpg";
            OFD.Filter = "JPG(*.jpg)|*.jpg|GIF(*.gif)|*.gif|PNG(*.png)|*.png|BMP(*.bmp)|*.bmp|All Files(*.*)|*.*";
            OFD.FilterIndex = 1;
            OFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            OFD.Multiselect = false;
            OFD.RestoreDirectory = true;
            if (OFD.ShowDialog() != DialogResult.OK) return;
            try
                {
                // From here on the copy is used, so the view refers to files inside the data
                // folder.
                OFD.FileName = ImageCopy(OFD.FileName, this.visualDataPath);
                Image img = Image.FromFile(OFD.FileName);
                // Fits the thumbnail in 140 by 140 and keeps the aspect ratio. A 400 by 300 image
                // gives 140 by 105, and a square image takes the else branch at 140 by 140.
                int w = 140, h = 140;
                if (img.Width > img.Height)
                    h = 140 * img.Height / img.Width;
                else
                    w = 140 * img.Width / img.Height;
                Image thumb = img.GetThumbnailImage(w, h, null, IntPtr.Zero);
                img.Dispose();
                // The thumbnail lies next to the copy with a T_ prefix. The copy's name is new,
                // but a thumbnail of that name can remain, so it is deleted before saving.
                string thumbnailPath = System.IO.Path.Combine(this.visualDataPath, "T_" + System.IO.Path.GetFileName(OFD.FileName));
                try
                    {
                    if (System.IO.File.Exists(thumbnailPath))
                        System.IO.File.Delete(thumbnailPath);
                    }
                catch (Exception) { }
                thumb.Save(thumbnailPath);
                thumb.Dispose();
                VisualView vv = new VisualView();
                vv.Image = OFD.FileName;
                vv.Thumbnail = thumbnailPath;
                vv.Title = System.IO.Path.GetFileNameWithoutExtension(OFD.FileName);
                this.visualData.Views.Add(vv);
                this.flpMain.Controls.Add(new ucVisualViewThumbnail(vv, ucVisualDataViewer_ViewRequest));
                NeedSave = true;
                }
            catch (Exception)
                {
                // The copy of a file that is no picture is not left in the data folder.
                try { System.IO.File.Delete(OFD.FileName); } catch (Exception) { }
                }
            }

        private void removeViewToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ucVisualViewThumbnail foc = null;
            foreach (Control c in this.flpMain.Controls)
                if (c is ucVisualViewThumbnail && ((ucVisualViewThumbnail)c).Focused)
                    {
                    foc = (ucVisualViewThumbnail)c;
                    break;
                    }
            // Nothing happens unless a focused thumbnail carries a VisualView in its Tag.
            if (foc == null || !(foc.Tag is VisualView)) return;
            if (MessageBox.Show("Eliminare " + ((VisualView)foc.Tag).Title, "Avviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // File deletion errors are ignored, so the view leaves the data and the panel either
            // way.
            try
                {
                foc.Clear();
                if (System.IO.File.Exists(((VisualView)foc.Tag).Image))
                    System.IO.File.Delete(((VisualView)foc.Tag).Image);
                if (System.IO.File.Exists(((VisualView)foc.Tag).Thumbnail))
                    System.IO.File.Delete(((VisualView)foc.Tag).Thumbnail);
                }
            catch (Exception) { }

            this.visualData.Views.Remove((VisualView)foc.Tag);
            this.flpMain.Controls.Remove(foc);
            NeedSave = true;
            }

        /// <summary>
        /// Opens RenameView with the current title. Cancelling, or keeping the same text, changes
        /// nothing and leaves NeedSave as it was.
        /// </summary>
        private void renameViewToolStripMenuItem_Click(object sender, EventArgs e)
            {
            ucVisualViewThumbnail foc = null;
            foreach (Control c in this.flpMain.Controls)
                if (c is ucVisualViewThumbnail && ((ucVisualViewThumbnail)c).Focused)
                    {
                    foc = (ucVisualViewThumbnail)c;
                    break;
                    }
            if (foc == null || !(foc.Tag is VisualView)) return;
            using (RenameView RV = new RenameView())
                {
                RV.tbName.Text = ((VisualView)foc.Tag).Title;
                if (RV.ShowDialog() != DialogResult.OK) return;
                if (RV.tbName.Text == ((VisualView)foc.Tag).Title) return;
                ((VisualView)foc.Tag).Title = RV.tbName.Text;
                // The thumbnail's shown title is set separately, since changing the view's Title
                // alone does not update it.
                foc.setTitle(RV.tbName.Text);
                NeedSave = true;
                }
            }
        }
    }
