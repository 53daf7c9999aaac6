namespace ARM360.Extensions.HumanServices
{
    partial class ARM360HumanServicesControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARM360HumanServicesControl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.HSButton = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.UnlicensedLabel = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HSButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(435, 60);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // HSButton
            // 
            this.HSButton.CheckOnClick = true;
            this.HSButton.Image = ((System.Drawing.Image)(resources.GetObject("HSButton.Image")));
            this.HSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.HSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HSButton.Name = "HSButton";
            this.HSButton.Size = new System.Drawing.Size(96, 57);
            this.HSButton.Text = "Human Services";
            this.HSButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.HSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.HSButton.ToolTipText = "Add Human Service";
            this.HSButton.Click += new System.EventHandler(this.HSButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "band_aid.png");
            // 
            // UnlicensedLabel
            // 
            this.UnlicensedLabel.AutoSize = true;
            this.UnlicensedLabel.BackColor = System.Drawing.Color.Transparent;
            this.UnlicensedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnlicensedLabel.ForeColor = System.Drawing.Color.Red;
            this.UnlicensedLabel.Location = new System.Drawing.Point(59, 15);
            this.UnlicensedLabel.Name = "UnlicensedLabel";
            this.UnlicensedLabel.Size = new System.Drawing.Size(308, 32);
            this.UnlicensedLabel.TabIndex = 1;
            this.UnlicensedLabel.Text = "Unlicensed Extension - Contact Miriria @\r\n(555) 010-0199 to activate these tools." +
                "";
            this.UnlicensedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ARM360HumanServicesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.UnlicensedLabel);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ARM360HumanServicesControl";
            this.Size = new System.Drawing.Size(435, 60);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton HSButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label UnlicensedLabel;
    }
}
