using System;
using System.Windows.Forms;

namespace NexusUeDesktop.view
{
	partial class ViewManageEndpointDialog
	{

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		public const int WM_NCLBUTTONDOWN = 0xA1;

		public const int HT_CAPTION = 0x2;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.MouseDown += new MouseEventHandler(ViewManageEndpointDialog_MouseDown);
		}

		protected void ViewManageEndpointDialog_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.Y < 24)
			{
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
		}

		public IObservable<IViewEvent> MainFormEventSource
        {
			get { return mainFormEventSource;  }
        }

		System.Reactive.Subjects.Subject<IViewEvent> mainFormEventSource = new System.Reactive.Subjects.Subject<IViewEvent>();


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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewManageEndpointDialog));
			this.BasicLayout = new System.Windows.Forms.TableLayoutPanel();
			this.viewEndpointNavigator1 = new NexusUeDesktop.view.ViewEndpointNavigator();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DetailedEndpointInfoView = new NexusUeDesktop.view.ViewDetailedEndpointInfo();
			this.NoEndpointIndicationView = new NexusUeDesktop.view.ViewNoEndpointIndication();
			this.AboutInfoView = new NexusUeDesktop.view.ViewAboutInfo();
			this.BasicLayout.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BasicLayout
			// 
			this.BasicLayout.BackColor = System.Drawing.Color.Transparent;
			this.BasicLayout.ColumnCount = 2;
			this.BasicLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.BasicLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.BasicLayout.Controls.Add(this.viewEndpointNavigator1, 0, 0);
			this.BasicLayout.Controls.Add(this.panel1, 1, 0);
			this.BasicLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BasicLayout.Location = new System.Drawing.Point(1, 1);
			this.BasicLayout.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
			this.BasicLayout.Name = "BasicLayout";
			this.BasicLayout.RowCount = 1;
			this.BasicLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.BasicLayout.Size = new System.Drawing.Size(718, 538);
			this.BasicLayout.TabIndex = 0;
			// 
			// viewEndpointNavigator1
			// 
			this.viewEndpointNavigator1.BackColor = System.Drawing.Color.Transparent;
			this.viewEndpointNavigator1.Location = new System.Drawing.Point(0, 0);
			this.viewEndpointNavigator1.Margin = new System.Windows.Forms.Padding(0);
			this.viewEndpointNavigator1.Name = "viewEndpointNavigator1";
			this.viewEndpointNavigator1.Size = new System.Drawing.Size(180, 516);
			this.viewEndpointNavigator1.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.DetailedEndpointInfoView);
			this.panel1.Controls.Add(this.NoEndpointIndicationView);
			this.panel1.Controls.Add(this.AboutInfoView);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(180, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(538, 538);
			this.panel1.TabIndex = 3;
			// 
			// DetailedEndpointInfoView
			// 
			this.DetailedEndpointInfoView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DetailedEndpointInfoView.Location = new System.Drawing.Point(0, 0);
			this.DetailedEndpointInfoView.Name = "DetailedEndpointInfoView";
			this.DetailedEndpointInfoView.Size = new System.Drawing.Size(538, 538);
			this.DetailedEndpointInfoView.TabIndex = 2;
			this.DetailedEndpointInfoView.Visible = false;
			// 
			// NoEndpointIndicationView
			// 
			this.NoEndpointIndicationView.BackColor = System.Drawing.Color.Transparent;
			this.NoEndpointIndicationView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NoEndpointIndicationView.Location = new System.Drawing.Point(0, 0);
			this.NoEndpointIndicationView.Name = "NoEndpointIndicationView";
			this.NoEndpointIndicationView.Size = new System.Drawing.Size(538, 538);
			this.NoEndpointIndicationView.TabIndex = 0;
			this.NoEndpointIndicationView.Visible = false;
			// 
			// AboutInfoView
			// 
			this.AboutInfoView.BackColor = System.Drawing.Color.Transparent;
			this.AboutInfoView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AboutInfoView.Location = new System.Drawing.Point(0, 0);
			this.AboutInfoView.Name = "AboutInfoView";
			this.AboutInfoView.Size = new System.Drawing.Size(538, 538);
			this.AboutInfoView.TabIndex = 1;
			this.AboutInfoView.Visible = false;
			// 
			// ViewManageEndpointDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(92)))), ((int)(((byte)(196)))));
			this.ClientSize = new System.Drawing.Size(720, 540);
			this.Controls.Add(this.BasicLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ViewManageEndpointDialog";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ViewManageEndpointDialog";
			this.BasicLayout.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel BasicLayout;
		private NexusUeDesktop.view.ViewEndpointNavigator viewEndpointNavigator1;
		private System.Windows.Forms.Panel panel1;
		private NexusUeDesktop.view.ViewAboutInfo AboutInfoView;
		private NexusUeDesktop.view.ViewNoEndpointIndication NoEndpointIndicationView;
		private NexusUeDesktop.view.ViewDetailedEndpointInfo DetailedEndpointInfoView;
	}
}
