namespace NexusUeDesktop.view
{
    partial class ViewNoEndpointIndication
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.PanelTop = new System.Windows.Forms.Panel();
            this.PictureMinimize = new System.Windows.Forms.PictureBox();
            this.PictureClose = new System.Windows.Forms.PictureBox();
            this.PictureIndication = new System.Windows.Forms.PictureBox();
            this.LabelIndication = new System.Windows.Forms.Label();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureIndication)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Controls.Add(this.PictureMinimize);
            this.PanelTop.Controls.Add(this.PictureClose);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(538, 24);
            this.PanelTop.TabIndex = 0;
            // 
            // PictureMinimize
            // 
            this.PictureMinimize.Image = global::NexusUeDesktop.Properties.Resources.ic___gray;
            this.PictureMinimize.Location = new System.Drawing.Point(488, 0);
            this.PictureMinimize.Name = "PictureMinimize";
            this.PictureMinimize.Size = new System.Drawing.Size(24, 24);
            this.PictureMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureMinimize.TabStop = false;
            this.PictureMinimize.Click += new System.EventHandler(this.PictureMinimize_Click);
            // 
            // PictureClose
            // 
            this.PictureClose.Image = global::NexusUeDesktop.Properties.Resources.ic_x_gray;
            this.PictureClose.Location = new System.Drawing.Point(513, 0);
            this.PictureClose.Name = "PictureClose";
            this.PictureClose.Size = new System.Drawing.Size(24, 24);
            this.PictureClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureClose.TabStop = false;
            this.PictureClose.Click += new System.EventHandler(this.PictureClose_Click);
            // 
            // PictureIndication
            // 
            this.PictureIndication.Image = global::NexusUeDesktop.Properties.Resources.img_not_interested;
            this.PictureIndication.Location = new System.Drawing.Point(205, 130);
            this.PictureIndication.Name = "PictureIndication";
            this.PictureIndication.Size = new System.Drawing.Size(128, 128);
            this.PictureIndication.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureIndication.TabStop = false;
            // 
            // LabelIndication
            // 
            this.LabelIndication.Location = new System.Drawing.Point(0, 280);
            this.LabelIndication.Name = "LabelIndication";
            this.LabelIndication.Size = new System.Drawing.Size(538, 60);
            this.LabelIndication.Text = "尚未配置接入点\r\n请点击左侧的“添加接入点”按钮添加";
            this.LabelIndication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ViewNoEndpointIndication
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.PictureIndication);
            this.Controls.Add(this.LabelIndication);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 10F);
            this.Name = "ViewNoEndpointIndication";
            this.Size = new System.Drawing.Size(538, 538);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureIndication)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.PictureBox PictureMinimize;
        private System.Windows.Forms.PictureBox PictureClose;
        private System.Windows.Forms.PictureBox PictureIndication;
        private System.Windows.Forms.Label LabelIndication;
    }
}
