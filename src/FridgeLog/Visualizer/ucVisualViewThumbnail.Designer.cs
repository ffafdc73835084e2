namespace FridgeLog.Visualizer
{
    partial class ucVisualViewThumbnail
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbThumbnail = new System.Windows.Forms.PictureBox();
            this.lTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // pbThumbnail
            // 
            this.pbThumbnail.Location = new System.Drawing.Point(5, 5);
            this.pbThumbnail.Name = "pbThumbnail";
            this.pbThumbnail.Size = new System.Drawing.Size(140, 140);
            this.pbThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbThumbnail.TabIndex = 0;
            this.pbThumbnail.TabStop = false;
            this.pbThumbnail.Click += new System.EventHandler(this.pbThumbnail_Click);
            this.pbThumbnail.DoubleClick += new System.EventHandler(this.pbThumbnail_DoubleClick);
            this.pbThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbThumbnail_MouseDown);
            // 
            // lTitle
            // 
            this.lTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lTitle.Location = new System.Drawing.Point(5, 156);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(140, 16);
            this.lTitle.TabIndex = 1;
            this.lTitle.Text = "----";
            this.lTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lTitle.Click += new System.EventHandler(this.pbThumbnail_Click);
            this.lTitle.DoubleClick += new System.EventHandler(this.pbThumbnail_DoubleClick);
            // 
            // ucVisualViewThumbnail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.pbThumbnail);
            this.Name = "ucVisualViewThumbnail";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(150, 174);
            this.Click += new System.EventHandler(this.pbThumbnail_Click);
            this.DoubleClick += new System.EventHandler(this.pbThumbnail_DoubleClick);
            this.Enter += new System.EventHandler(this.ucVisualViewThumbnail_Enter);
            this.Leave += new System.EventHandler(this.ucVisualViewThumbnail_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.pbThumbnail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbThumbnail;
        private System.Windows.Forms.Label lTitle;

    }
}
