namespace NexusUeDesktop.view
{
    partial class ViewAddEndpointDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.PanelBody = new System.Windows.Forms.Panel();
            this.LabelName = new System.Windows.Forms.Label();
            this.TextBoxName = new System.Windows.Forms.TextBox();
            this.LabelEmail = new System.Windows.Forms.Label();
            this.TextBoxEmail = new System.Windows.Forms.TextBox();
            this.LabelCode = new System.Windows.Forms.Label();
            this.TextBoxCode = new System.Windows.Forms.TextBox();
            this.LabelStatus = new System.Windows.Forms.Label();
            this.ButtonActivate = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.BackColor = System.Drawing.Color.White;
            this.PanelBody.Controls.Add(this.LabelName);
            this.PanelBody.Controls.Add(this.TextBoxName);
            this.PanelBody.Controls.Add(this.LabelEmail);
            this.PanelBody.Controls.Add(this.TextBoxEmail);
            this.PanelBody.Controls.Add(this.LabelCode);
            this.PanelBody.Controls.Add(this.TextBoxCode);
            this.PanelBody.Controls.Add(this.LabelStatus);
            this.PanelBody.Controls.Add(this.ButtonActivate);
            this.PanelBody.Location = new System.Drawing.Point(1, 25);
            this.PanelBody.Name = "PanelBody";
            this.PanelBody.Size = new System.Drawing.Size(398, 274);
            this.PanelBody.TabIndex = 0;
            // 
            // LabelName
            // 
            this.LabelName.AutoSize = true;
            this.LabelName.Location = new System.Drawing.Point(40, 30);
            this.LabelName.Name = "LabelName";
            this.LabelName.Text = "名称";
            // 
            // TextBoxName
            // 
            this.TextBoxName.Location = new System.Drawing.Point(120, 26);
            this.TextBoxName.Name = "TextBoxName";
            this.TextBoxName.Size = new System.Drawing.Size(230, 21);
            this.TextBoxName.TabIndex = 1;
            this.TextBoxName.TextChanged += new System.EventHandler(this.Input_TextChanged);
            // 
            // LabelEmail
            // 
            this.LabelEmail.AutoSize = true;
            this.LabelEmail.Location = new System.Drawing.Point(40, 70);
            this.LabelEmail.Name = "LabelEmail";
            this.LabelEmail.Text = "邮箱";
            // 
            // TextBoxEmail
            // 
            this.TextBoxEmail.Location = new System.Drawing.Point(120, 66);
            this.TextBoxEmail.Name = "TextBoxEmail";
            this.TextBoxEmail.Size = new System.Drawing.Size(230, 21);
            this.TextBoxEmail.TabIndex = 2;
            this.TextBoxEmail.TextChanged += new System.EventHandler(this.Input_TextChanged);
            // 
            // LabelCode
            // 
            this.LabelCode.AutoSize = true;
            this.LabelCode.Location = new System.Drawing.Point(40, 110);
            this.LabelCode.Name = "LabelCode";
            this.LabelCode.Text = "激活码";
            // 
            // TextBoxCode
            // 
            this.TextBoxCode.Location = new System.Drawing.Point(120, 106);
            this.TextBoxCode.Name = "TextBoxCode";
            this.TextBoxCode.Size = new System.Drawing.Size(230, 21);
            this.TextBoxCode.TabIndex = 3;
            this.TextBoxCode.TextChanged += new System.EventHandler(this.Input_TextChanged);
            // 
            // LabelStatus
            // 
            this.LabelStatus.Location = new System.Drawing.Point(40, 150);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new System.Drawing.Size(320, 40);
            // 
            // ButtonActivate
            // 
            this.ButtonActivate.Enabled = false;
            this.ButtonActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonActivate.Location = new System.Drawing.Point(150, 210);
            this.ButtonActivate.Name = "ButtonActivate";
            this.ButtonActivate.Size = new System.Drawing.Size(100, 32);
            this.ButtonActivate.TabIndex = 4;
            this.ButtonActivate.Text = "激活";
            this.ButtonActivate.Click += new System.EventHandler(this.ButtonActivate_Click);
            // 
            // ViewAddEndpointDialog
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(92)))), ((int)(((byte)(196)))));
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.PanelBody);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ViewAddEndpointDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加接入点";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewAddEndpointDialog_FormClosed);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PanelBody;
        private System.Windows.Forms.Label LabelName;
        private System.Windows.Forms.TextBox TextBoxName;
        private System.Windows.Forms.Label LabelEmail;
        private System.Windows.Forms.TextBox TextBoxEmail;
        private System.Windows.Forms.Label LabelCode;
        private System.Windows.Forms.TextBox TextBoxCode;
        private System.Windows.Forms.Label LabelStatus;
        private System.Windows.Forms.Button ButtonActivate;
    }
}
