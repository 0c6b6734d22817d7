using NexusUeDesktop.utils;
using NexusUeDesktop.Defines;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    public partial class ViewTray : UserControl, IView
    {    
        ViewModelTray vm;
        private ToolStripSeparator endpointSeparator = new System.Windows.Forms.ToolStripSeparator();
        Dictionary<String, ToolStripMenuItem> endpointItems = new Dictionary<String, ToolStripMenuItem>();

        Dictionary<ToolStripMenuItem, String> endpointItemsReversed = new Dictionary<ToolStripMenuItem, String>();
        System.Text.RegularExpressions.Regex statusPattern = new System.Text.RegularExpressions.Regex(@"\(.+\)");
        public void SetVm(ViewModelTray vm)
        {
            this.vm = vm;
            this.endpointSeparator.Name = "endpointSeparator";
            this.endpointSeparator.Size = new System.Drawing.Size(121, 6);
        }

        public void OnLoad(EndpointsLoadedEvent evt)
        {
            this.RunTask(() => OnLoadImp(evt), false);
        }

        public void OnSetGlobalOptionsEvent(SetGlobalOptionsEvent evt)
        {
            this.TrayMenu.RunTask(() =>
            {
                this.MenuItemRemoteDNS.Checked = evt.enableRemoteDNS;
                this.MenuItemProxyLocalSubnet.Checked = evt.enableProxyLocalSubnet;
                this.MenuItemByPassQuicL1.Checked = evt.byPassQuicL1;
            }, false);
        }

        private void OnLoadImp(EndpointsLoadedEvent evt)
        {
            TrayMenu.Items.Insert(0, endpointSeparator);

            foreach (var kv in evt.endpoints)
            {
                ToolStripMenuItem endpointItem = new ToolStripMenuItem();

                endpointItem.Name = kv.Value.displayName;
                endpointItem.Size = new System.Drawing.Size(124, 22);
                endpointItem.Text = kv.Value.displayName;
                endpointItem.Click += OnEndpointClick;
                
                if (kv.Value.id == evt.activeEndpointId)
                {
                    endpointItem.Checked = true;
                    endpointItem.Text = endpointItem.Name + "(正在连接)";
                    MenuItemDisconnect.Enabled = true;
                } else
                    if (kv.Value.disabled)
                    {
                        endpointItem.Text = endpointItem.Name + "(已禁用)";
                    }

                this.TrayMenu.RunTask(() =>
                    {
                        this.TrayMenu.Items.Insert(this.endpointItems.Count(), endpointItem);
                        this.endpointItems.Add(kv.Key, endpointItem);
                        this.endpointItemsReversed.Add(endpointItem, kv.Key);
                        if (kv.Value.disabled)
                        {
                            this.endpointItems[kv.Key].Enabled = false;
                        }
                    }, false);
                
            }

            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_off.GetHicon());
        }

        private void OnEndpointClick(object sender, EventArgs e)
        {
            ToolStripMenuItem endpointItem = (ToolStripMenuItem)sender;
            if (endpointItem.Checked)
            {
                vm.OnDisconnectClick();
                return;
            }
            else
            {
                string endpointId = endpointItemsReversed[endpointItem];
                vm.OnEndpointSelect(endpointId);
            }

            
        }

        internal void OnEndpointAdded(EndpointAddedEvent evt)
        {
            this.TrayMenu.RunTask(() =>
            {
                ToolStripMenuItem endpointItem = new ToolStripMenuItem();
                endpointItem.Name = evt.endpointCfg.displayName;
                endpointItem.Text = evt.endpointCfg.displayName;
                endpointItem.Click += OnEndpointClick;
                if (evt.active)
                {
                    endpointItem.Text += "(已连接)";
                    endpointItem.Checked = true;
                    this.TrayIcon.Icon = Icon.FromHandle(Properties.Resources.ic_logo_status_on.GetHicon());
                } else
                    this.TrayIcon.Icon = Icon.FromHandle(Properties.Resources.ic_logo_status_off.GetHicon());


                endpointItem.Size = new System.Drawing.Size(124, 22);
                endpointItems.Add(evt.endpointId, endpointItem);
                endpointItemsReversed.Add(endpointItem, evt.endpointId);
                this.TrayMenu.Items.Insert(this.endpointItems.Count - 1, endpointItem);
                this.MenuItemDisconnect.Enabled = true;
                }, false);
        }

        internal void OnEndpointDeleted(EndpointDeletedEvent endpointDeletedEvent)
        {
            if (this.endpointItems.ContainsKey(endpointDeletedEvent.endpointId))
            {
                TrayMenu.Items.Remove(this.endpointItems[endpointDeletedEvent.endpointId]);
                this.endpointItemsReversed.Remove(endpointItems[endpointDeletedEvent.endpointId]);
                this.endpointItems.Remove(endpointDeletedEvent.endpointId);
            }  
        }

        internal void OnEndpointDisabled(EndpointDisabledEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_off.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId))
            {
                TrayMenu.RunTask(() => { 
                    this.endpointItems[evt.endpointId].Checked = false;
                    this.endpointItems[evt.endpointId].Enabled = false;
                    this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(已禁用)";
                }, false);
            }
        }

        internal void OnEndpointUpdated(EndpointUpdateEvent endpointUpdateEvent)
        {
            if (this.endpointItems.ContainsKey(endpointUpdateEvent.endpointId))
            {
                ToolStripMenuItem menuItem = this.endpointItems[endpointUpdateEvent.endpointId];
                menuItem.Text = menuItem.Text.Replace(endpointUpdateEvent.oldName, endpointUpdateEvent.newName);
                menuItem.Name = endpointUpdateEvent.newName;
            }
        }

        internal void OnConnectionEstablished(ConnectionEstablishEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_on.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId) && this.endpointItems[evt.endpointId].Enabled)
            {
                TrayMenu.RunTask(() =>
                {
                    this.endpointItems[evt.endpointId].Checked = true;
                    if (this.endpointItems[evt.endpointId].Text.Contains(",直连"))
                    {
                        this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(已连接,直连)";
                    }
                    else
                    {
                        this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(已连接)";
                    }
                    this.MenuItemDisconnect.Enabled = true;
                }, false);
                
            }

        }

        internal void OnConnectionDropped(ConnectionDroppedEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_off.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId))
            {
                TrayMenu.RunTask(() =>
                {
                    this.endpointItems[evt.endpointId].Checked = false;
                    if (this.endpointItems[evt.endpointId].Enabled) {
                        this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name;
                    }
                    this.MenuItemDisconnect.Enabled = false;
                }, false);
                
            }
        }

        internal void OnConnectionFailed(ConnectionFailedEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_confail.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId) && this.endpointItems[evt.endpointId].Enabled)
            {
                TrayMenu.RunTask(() =>
                {
                    this.endpointItems[evt.endpointId].Checked = false;
                    this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(连接失败)";
                    this.MenuItemDisconnect.Enabled = false;
                    MessageBox.Show(evt.reason);
                }, false);
            }

        }

        internal void OnConnectionConnecting(ConnectionConnectingEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_off.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId) && this.endpointItems[evt.endpointId].Enabled)
            {
                TrayMenu.RunTask(() =>
                {
                    this.endpointItems[evt.endpointId].Checked = true;
                    this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(正在连接)";
                    this.MenuItemDisconnect.Enabled = true;
                }, false);
                
            }
        }

        internal void OnConnectionStopping(ConnectionStoppingEvent evt)
        {
            TrayIcon.Icon = Icon.FromHandle(NexusUeDesktop.Properties.Resources.ic_logo_status_off.GetHicon());
            if (this.endpointItems.ContainsKey(evt.endpointId) && this.endpointItems[evt.endpointId].Enabled)
            {
                TrayMenu.RunTask(() =>
                {
                    this.endpointItems[evt.endpointId].Checked = true;
                    this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Name + "(正在断开)";
                    this.MenuItemDisconnect.Enabled = true;
                }, false);
                
            }
        }

        internal void OnConnectionByPassQuicL1(ConnectionByPassQuicL1Event evt)
        {
            if(evt.endpointId!=null && this.endpointItems.ContainsKey(evt.endpointId))
            {
                TrayMenu.RunTask(() =>
                {
                    if (evt.enabled)
                    {
                        if (!this.endpointItems[evt.endpointId].Text.Contains(",直连"))
                        {
                            this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Text.Replace("正在连接", "正在连接,直连");
                            this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Text.Replace("已连接", "已连接,直连");
                        }
                        
                    }
                    else
                    {
                        this.endpointItems[evt.endpointId].Text = this.endpointItems[evt.endpointId].Text.Replace(",直连", "");
                    }
                }, false);
                
            }
        }

        private void MenuItemDisconnect_Click(object sender, EventArgs e)
        {
            vm.OnDisconnectClick();
        }

        private void MenuItemAbout_Click(object sender, EventArgs e)
        {
            vm.OnAboutClick();
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            this.TrayIcon.Visible = false;
            vm.OnExitClick();
        }

        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            vm.ShowMainForm();
            return;
        }

        private void MenuItemRemoteDNS_Click(object sender, EventArgs e)
        {
            MenuItemRemoteDNS.Checked = !MenuItemRemoteDNS.Checked;
            vm.OnRemoteDnsToggle(this.MenuItemRemoteDNS.Checked);
        }

        private void MenuItemProxyLocalSubnet_Click(object sender, EventArgs e)
        {
            MenuItemProxyLocalSubnet.Checked = !MenuItemProxyLocalSubnet.Checked;
            vm.OnProxyLocalSubnetToggle(this.MenuItemProxyLocalSubnet.Checked);
        }

        private void MenuItemByPassQuicL1_Click(object sender, EventArgs e)
        {
            MenuItemByPassQuicL1.Checked = !MenuItemByPassQuicL1.Checked;
            vm.OnByPassQuicL1Toggle(this.MenuItemByPassQuicL1.Checked);
            return;
        }

        private void MenuItemShowMain_Click(object sender, EventArgs e)
        {
            vm.ShowMainForm();
            return;
        }

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTray));
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemPasswd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRemoteDNS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemProxyLocalSubnet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemByPassQuicL1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.TrayMenu;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "风信云路由";
            this.TrayIcon.Visible = true;
            this.TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseDoubleClick);
            // 
            // TrayMenu
            // 
            this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemShowMain,
            this.MenuItemDisconnect,
            this.toolStripSeparator2,
            this.MenuItemPasswd,
            this.MenuItemAdvanced,
            this.toolStripSeparator1,
            this.MenuItemAbout,
            this.MenuItemExit});
            this.TrayMenu.Name = "TrayMenu";
            this.TrayMenu.Size = new System.Drawing.Size(153, 170);
            // 
            // MenuItemDisconnect
            // 
            this.MenuItemDisconnect.Enabled = false;
            this.MenuItemDisconnect.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.MenuItemDisconnect.Name = "MenuItemDisconnect";
            this.MenuItemDisconnect.Size = new System.Drawing.Size(152, 22);
            this.MenuItemDisconnect.Text = "断开连接";
            this.MenuItemDisconnect.Click += new System.EventHandler(this.MenuItemDisconnect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // MenuItemPasswd
            // 
            this.MenuItemPasswd.Enabled = false;
            this.MenuItemPasswd.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.MenuItemPasswd.Name = "MenuItemPasswd";
            this.MenuItemPasswd.Size = new System.Drawing.Size(152, 22);
            this.MenuItemPasswd.Text = "密码保护";
            // 
            // MenuItemAdvanced
            // 
            this.MenuItemAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemRemoteDNS,
            this.MenuItemProxyLocalSubnet,
            this.MenuItemByPassQuicL1});
            this.MenuItemAdvanced.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.MenuItemAdvanced.Name = "MenuItemAdvanced";
            this.MenuItemAdvanced.Size = new System.Drawing.Size(152, 22);
            this.MenuItemAdvanced.Text = "高级设置";
            // 
            // MenuItemRemoteDNS
            // 
            this.MenuItemRemoteDNS.Name = "MenuItemRemoteDNS";
            this.MenuItemRemoteDNS.Size = new System.Drawing.Size(152, 22);
            this.MenuItemRemoteDNS.Text = "使用远程DNS";
            this.MenuItemRemoteDNS.Click += new System.EventHandler(this.MenuItemRemoteDNS_Click);
            // 
            // MenuItemProxyLocalSubnet
            // 
            this.MenuItemProxyLocalSubnet.Name = "MenuItemProxyLocalSubnet";
            this.MenuItemProxyLocalSubnet.Size = new System.Drawing.Size(152, 22);
            this.MenuItemProxyLocalSubnet.Text = "代理本地子网";
            this.MenuItemProxyLocalSubnet.Click += new System.EventHandler(this.MenuItemProxyLocalSubnet_Click);
            // 
            // MenuItemByPassQuicL1
            // 
            this.MenuItemByPassQuicL1.Name = "MenuItemByPassQuicL1";
            this.MenuItemByPassQuicL1.Size = new System.Drawing.Size(152, 22);
            this.MenuItemByPassQuicL1.Text = "允许层一直连";
            this.MenuItemByPassQuicL1.Click += new System.EventHandler(this.MenuItemByPassQuicL1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // MenuItemAbout
            // 
            this.MenuItemAbout.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.MenuItemAbout.Name = "MenuItemAbout";
            this.MenuItemAbout.Size = new System.Drawing.Size(152, 22);
            this.MenuItemAbout.Text = "关于";
            this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.MenuItemExit.Name = "MenuItemExit";
            this.MenuItemExit.Size = new System.Drawing.Size(152, 22);
            this.MenuItemExit.Text = "退出";
            this.MenuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
            // 
            // MenuItemShowMain
            // 
            this.MenuItemShowMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MenuItemShowMain.Name = "MenuItemShowMain";
            this.MenuItemShowMain.Size = new System.Drawing.Size(152, 22);
            this.MenuItemShowMain.Text = "管理接入点";
            this.MenuItemShowMain.Click += new System.EventHandler(this.MenuItemShowMain_Click);
            // 
            // ViewTray
            // 
            this.Name = "ViewTray";
            this.TrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.ContextMenuStrip TrayMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPasswd;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAdvanced;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRemoteDNS;
        private System.Windows.Forms.ToolStripMenuItem MenuItemByPassQuicL1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemProxyLocalSubnet;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuItemShowMain;
    }
}
