namespace NexusUeDesktop.view
{
    partial class ViewAboutInfo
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
            this.PictureLogo = new System.Windows.Forms.PictureBox();
            this.LabelProduct = new System.Windows.Forms.Label();
            this.LabelVersion = new System.Windows.Forms.Label();
            this.LinkHome = new System.Windows.Forms.LinkLabel();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLogo)).BeginInit();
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
            // PictureLogo
            // 
            this.PictureLogo.Image = global::NexusUeDesktop.Properties.Resources.elmenex_logo_black_about;
            this.PictureLogo.Location = new System.Drawing.Point(205, 100);
            this.PictureLogo.Name = "PictureLogo";
            this.PictureLogo.Size = new System.Drawing.Size(128, 128);
            this.PictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureLogo.TabStop = false;
            // 
            // LabelProduct
            // 
            this.LabelProduct.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.LabelProduct.Location = new System.Drawing.Point(0, 250);
            this.LabelProduct.Name = "LabelProduct";
            this.LabelProduct.Size = new System.Drawing.Size(538, 30);
            this.LabelProduct.Text = "风信云路由";
            this.LabelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelVersion
            // 
            this.LabelVersion.Location = new System.Drawing.Point(0, 290);
            this.LabelVersion.Name = "LabelVersion";
            this.LabelVersion.Size = new System.Drawing.Size(538, 24);
            this.LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LinkHome
            // 
            this.LinkHome.AutoSize = true;
            this.LinkHome.Location = new System.Drawing.Point(190, 330);
            this.LinkHome.Name = "LinkHome";
            this.LinkHome.TabIndex = 1;
            this.LinkHome.TabStop = true;
            this.LinkHome.Text = "https://www.provider.example/";
            this.LinkHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkHome_LinkClicked);
            // 
            // ViewAboutInfo
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.PictureLogo);
            this.Controls.Add(this.LabelProduct);
            this.Controls.Add(this.LabelVersion);
            this.Controls.Add(this.LinkHome);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.Name = "ViewAboutInfo";
            this.Size = new System.Drawing.Size(538, 538);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.PictureBox PictureMinimize;
        private System.Windows.Forms.PictureBox PictureClose;
        private System.Windows.Forms.PictureBox PictureLogo;
        private System.Windows.Forms.Label LabelProduct;
        private System.Windows.Forms.Label LabelVersion;
        private System.Windows.Forms.LinkLabel LinkHome;
    }
}
