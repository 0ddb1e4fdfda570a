namespace testFormsProject001 {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class splashWindow : Form {
        private PictureBox splashPicture;
        private Panel borderPanel;
        private Panel infoPanel;
        private Label versionLabel;
        private Label copyrightLabel;
        private Label programTitleLabel;
        private Container components;

        public splashWindow() {
            try {
                this.InitializeComponent();
            } catch {
                this.Dispose(true);
                throw;
            }
        }

        private void disposeComponents() {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.disposeComponents();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// BeginInit and EndInit bracket the picture box setup so its image properties are applied
        /// as one batch.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(splashWindow));
            this.splashPicture = new PictureBox();
            this.borderPanel = new Panel();
            this.infoPanel = new Panel();
            this.versionLabel = new Label();
            this.copyrightLabel = new Label();
            this.programTitleLabel = new Label();
            ((ISupportInitialize)this.splashPicture).BeginInit();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            this.splashPicture.Image = (Image)componentResourceManager.GetObject("splashPicture.Image");
            this.splashPicture.InitialImage = (Image)componentResourceManager.GetObject("splashPicture.InitialImage");
            this.splashPicture.Location = new Point(0, 0);
            this.splashPicture.Name = "splashPicture";
            this.splashPicture.Size = new Size(500, 300);
            this.splashPicture.TabIndex = 1;
            this.splashPicture.TabStop = false;
            this.borderPanel.BackColor = SystemColors.ActiveCaptionText;
            this.borderPanel.Location = new Point(0, 300);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new Size(500, 8);
            this.borderPanel.TabIndex = 2;
            this.infoPanel.BackColor = SystemColors.ButtonHighlight;
            this.infoPanel.Controls.Add(this.versionLabel);
            this.infoPanel.Controls.Add(this.copyrightLabel);
            this.infoPanel.Controls.Add(this.programTitleLabel);
            this.infoPanel.Location = new Point(0, 308);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new Size(500, 106);
            this.infoPanel.TabIndex = 3;
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new Point(401, 86);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(95, 15);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version 1.0.0.0b";
            this.copyrightLabel.Location = new Point(5, 71);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new Size(189, 35);
            this.copyrightLabel.TabIndex = 1;
            this.copyrightLabel.Text = "Copyright 2013 BelteVo. All rights reserved.";
            this.programTitleLabel.AutoSize = true;
            this.programTitleLabel.Font = new Font("Calibri", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.programTitleLabel.Location = new Point(3, 3);
            this.programTitleLabel.Name = "programTitleLabel";
            this.programTitleLabel.Size = new Size(144, 26);
            this.programTitleLabel.TabIndex = 0;
            this.programTitleLabel.Text = "Client Manager";
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 412);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.borderPanel);
            this.Controls.Add(this.splashPicture);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "splashWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            this.TopMost = true;
            ((ISupportInitialize)this.splashPicture).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
