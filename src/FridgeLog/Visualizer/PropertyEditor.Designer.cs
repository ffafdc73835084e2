namespace FridgeLog.Visualizer
    {
    partial class PropertyEditor
        {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PropertyGrid ppObject;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyEditor));
            this.ppObject = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // ppObject
            // 
            this.ppObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppObject.Location = new System.Drawing.Point(0, 0);
            this.ppObject.Name = "ppObject";
            this.ppObject.Size = new System.Drawing.Size(289, 386);
            this.ppObject.TabIndex = 0;
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 386);
            this.Controls.Add(this.ppObject);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PropertyEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PropertyEditor";
            this.ResumeLayout(false);
            }
        }
    }
