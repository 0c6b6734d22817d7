namespace NexusUeDesktop.view
{
    partial class ViewEndpointNavigator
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
            this.PictureLogo = new System.Windows.Forms.PictureBox();
            this.PanelEntries = new System.Windows.Forms.FlowLayoutPanel();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonAbout = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureLogo
            // 
            this.PictureLogo.Image = global::NexusUeDesktop.Properties.Resources.elmenex_logoandtext;
            this.PictureLogo.Location = new System.Drawing.Point(0, 0);
            this.PictureLogo.Name = "PictureLogo";
            this.PictureLogo.Size = new System.Drawing.Size(154, 64);
            this.PictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureLogo.TabIndex = 0;
            this.PictureLogo.TabStop = false;
            // 
            // PanelEntries
            // 
            this.PanelEntries.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.PanelEntries.Location = new System.Drawing.Point(0, 72);
            this.PanelEntries.Name = "PanelEntries";
            this.PanelEntries.Size = new System.Drawing.Size(154, 210);
            this.PanelEntries.TabIndex = 1;
            this.PanelEntries.WrapContents = false;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonAdd.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.ButtonAdd.Location = new System.Drawing.Point(15, 400);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(124, 32);
            this.ButtonAdd.TabStop = false;
            this.ButtonAdd.TabIndex = 2;
            this.ButtonAdd.Text = "添加接入点";
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonAbout
            // 
            this.ButtonAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonAbout.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.ButtonAbout.Location = new System.Drawing.Point(15, 448);
            this.ButtonAbout.Name = "ButtonAbout";
            this.ButtonAbout.Size = new System.Drawing.Size(124, 32);
            this.ButtonAbout.TabStop = false;
            this.ButtonAbout.TabIndex = 3;
            this.ButtonAbout.Text = "关于";
            this.ButtonAbout.Click += new System.EventHandler(this.ButtonAbout_Click);
            // 
            // ViewEndpointNavigator
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PictureLogo);
            this.Controls.Add(this.PanelEntries);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.ButtonAbout);
            this.Name = "ViewEndpointNavigator";
            this.Size = new System.Drawing.Size(180, 516);
            ((System.ComponentModel.ISupportInitialize)(this.PictureLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox PictureLogo;
        private System.Windows.Forms.FlowLayoutPanel PanelEntries;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonAbout;
    }
}
