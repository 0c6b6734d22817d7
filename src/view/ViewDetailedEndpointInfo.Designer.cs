namespace NexusUeDesktop.view
{
    partial class ViewDetailedEndpointInfo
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
            this.LabelTitle = new System.Windows.Forms.Label();
            this.LabelName = new System.Windows.Forms.Label();
            this.TextBoxName = new System.Windows.Forms.TextBox();
            this.LabelHostId = new System.Windows.Forms.Label();
            this.LabelHostIdValue = new System.Windows.Forms.Label();
            this.LabelHostName = new System.Windows.Forms.Label();
            this.LabelHostNameValue = new System.Windows.Forms.Label();
            this.LabelGateway = new System.Windows.Forms.Label();
            this.LabelGatewayValue = new System.Windows.Forms.Label();
            this.LabelOtap = new System.Windows.Forms.Label();
            this.LabelOtapValue = new System.Windows.Forms.Label();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).BeginInit();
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
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.LabelTitle.Location = new System.Drawing.Point(40, 48);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Text = "接入点信息";
            // 
            // LabelName
            // 
            this.LabelName.AutoSize = true;
            this.LabelName.Location = new System.Drawing.Point(40, 112);
            this.LabelName.Name = "LabelName";
            this.LabelName.Text = "名称";
            // 
            // TextBoxName
            // 
            this.TextBoxName.Location = new System.Drawing.Point(140, 108);
            this.TextBoxName.Name = "TextBoxName";
            this.TextBoxName.Size = new System.Drawing.Size(240, 21);
            this.TextBoxName.TabIndex = 1;
            // 
            // LabelHostId
            // 
            this.LabelHostId.AutoSize = true;
            this.LabelHostId.Location = new System.Drawing.Point(40, 152);
            this.LabelHostId.Name = "LabelHostId";
            this.LabelHostId.Text = "主机ID";
            // 
            // LabelHostIdValue
            // 
            this.LabelHostIdValue.AutoSize = true;
            this.LabelHostIdValue.Location = new System.Drawing.Point(140, 152);
            this.LabelHostIdValue.Name = "LabelHostIdValue";
            // 
            // LabelHostName
            // 
            this.LabelHostName.AutoSize = true;
            this.LabelHostName.Location = new System.Drawing.Point(40, 192);
            this.LabelHostName.Name = "LabelHostName";
            this.LabelHostName.Text = "主机名";
            // 
            // LabelHostNameValue
            // 
            this.LabelHostNameValue.AutoSize = true;
            this.LabelHostNameValue.Location = new System.Drawing.Point(140, 192);
            this.LabelHostNameValue.Name = "LabelHostNameValue";
            // 
            // LabelGateway
            // 
            this.LabelGateway.AutoSize = true;
            this.LabelGateway.Location = new System.Drawing.Point(40, 232);
            this.LabelGateway.Name = "LabelGateway";
            this.LabelGateway.Text = "网关地址";
            // 
            // LabelGatewayValue
            // 
            this.LabelGatewayValue.AutoSize = true;
            this.LabelGatewayValue.Location = new System.Drawing.Point(140, 232);
            this.LabelGatewayValue.Name = "LabelGatewayValue";
            // 
            // LabelOtap
            // 
            this.LabelOtap.AutoSize = true;
            this.LabelOtap.Location = new System.Drawing.Point(40, 272);
            this.LabelOtap.Name = "LabelOtap";
            this.LabelOtap.Text = "OTAP地址";
            // 
            // LabelOtapValue
            // 
            this.LabelOtapValue.AutoSize = true;
            this.LabelOtapValue.Location = new System.Drawing.Point(140, 272);
            this.LabelOtapValue.Name = "LabelOtapValue";
            // 
            // ButtonSave
            // 
            this.ButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonSave.Location = new System.Drawing.Point(140, 340);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(100, 32);
            this.ButtonSave.TabIndex = 2;
            this.ButtonSave.Text = "保存";
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonDelete.Location = new System.Drawing.Point(280, 340);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(100, 32);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Text = "删除";
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ViewDetailedEndpointInfo
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.LabelName);
            this.Controls.Add(this.TextBoxName);
            this.Controls.Add(this.LabelHostId);
            this.Controls.Add(this.LabelHostIdValue);
            this.Controls.Add(this.LabelHostName);
            this.Controls.Add(this.LabelHostNameValue);
            this.Controls.Add(this.LabelGateway);
            this.Controls.Add(this.LabelGatewayValue);
            this.Controls.Add(this.LabelOtap);
            this.Controls.Add(this.LabelOtapValue);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonDelete);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.Name = "ViewDetailedEndpointInfo";
            this.Size = new System.Drawing.Size(538, 538);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.PictureBox PictureMinimize;
        private System.Windows.Forms.PictureBox PictureClose;
        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.Label LabelName;
        private System.Windows.Forms.TextBox TextBoxName;
        private System.Windows.Forms.Label LabelHostId;
        private System.Windows.Forms.Label LabelHostIdValue;
        private System.Windows.Forms.Label LabelHostName;
        private System.Windows.Forms.Label LabelHostNameValue;
        private System.Windows.Forms.Label LabelGateway;
        private System.Windows.Forms.Label LabelGatewayValue;
        private System.Windows.Forms.Label LabelOtap;
        private System.Windows.Forms.Label LabelOtapValue;
        private System.Windows.Forms.Button ButtonSave;
        private System.Windows.Forms.Button ButtonDelete;
    }
}
