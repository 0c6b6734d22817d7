/*
 * Runs the add-endpoint dialog's activation flow. Input changes toggle the view between illegal
 * and ok states. An activate click creates a fresh GUID endpoint id, fills a connection config
 * with that id and local device details, and asks the connection provider to activate it. Results
 * come back as provider events: activating and failure events must carry the current id, and on
 * success the endpoint is saved through the endpoint provider with the received host id. OnClose
 * must be called when the dialog closes to drop the event subscription.
 */
using NexusUeDesktop.utils;
using NexusUeDesktop.view;
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using System.IO;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelAddEndpointDialog : IViewModel
    {
        private NocNplProvider provider;
        private readonly ViewAddEndpointDialog view;
        /// <summary>
        /// The provider subscription; only OnClose disposes it, and events keep arriving here until
        /// then.
        /// </summary>
        private readonly IDisposable disposable;

        private string endpointId;
        private string displayName;
        /// <summary>
        /// Both objects are reused: endpointInfo is filled in place on each activate click, and
        /// displayInfo is replaced on each success.
        /// </summary>
        private EndpointDisplayInfo170726 displayInfo = new EndpointDisplayInfo170726();
        private SlimConfig170726 endpointInfo = new SlimConfig170726();

        public ViewModelAddEndpointDialog(ViewAddEndpointDialog view)
        {
            this.view = view;
            provider = NocNplProvider.GetInstance();
            disposable = provider.eventSource.Subscribe(OnNplEvent);
        }

        public void OnClose()
        {
            disposable.Dispose();
        }

        public void OnUserInputChanged(string endpointName, string email, string activeCode)
        {
            // Any field that is empty after trimming, such as "  ", makes the whole input illegal.
            if (endpointName.Trim().Equals("") || email.Trim().Equals("") || activeCode.Trim().Equals(""))
            {
                view.OnInputIllegal();
                return;
            }
            view.OnInputOk();
        }

        public void OnActivateClicked(string endpointName, string email, string activeCode)
        {
            // A new id is made per click, so after a failed try a second click uses a new id, and
            // events tagged with the earlier id fail the mismatch checks below.
            endpointId = Guid.NewGuid().ToString();
            displayName = endpointName;
            if (!GenerateEndpointInfo(endpointName, email, activeCode))
            {
                return;
            }
            // host_name_ holds the new endpoint id, so the provider is asked to activate under
            // that id.
            provider.ActivateEndpoint(endpointInfo.host_name_, endpointInfo, email, activeCode);
        }

        public void OnNplEvent(IConnectionEvent evt)
        {
            if (evt.type == ConnectionEventType.ConnectionStatusUpdate)
            {
                var e = (ConnectionStatusUpdateEvent)evt;
                // Status is forwarded for any endpoint id, with no mismatch check.
                view.OnNplStatusUpdate(e.status);
            }
            else if (evt.type == ConnectionEventType.ConnectionActivated)
            {
                var e = (ConnectionActivatedEvent)evt;
                GenerateEndpointDisplayInfo(e.hostId, endpointInfo, displayName);
                // The saved entry is keyed by the GUID from the activate click, which is also its
                // host name.
                NocEndpointProvider.GetInstance().AddEndpoint(displayInfo.id, displayInfo, endpointInfo, true);
                view.OnActivateSuccess();
            }
            else if(evt.type == ConnectionEventType.ConnectionActivateFailed)
            {
                var e = (ConnectionActivateFailedEvent)evt;
                if (e.endpointId != endpointId) {
                    // A different id throws ArgumentException with both ids in the message rather
                    // than being skipped.
                    throw new ArgumentException("EndpointId mismatched, cached=" + endpointId + ", Received=" + e.endpointId);
                }
                view.OnActivateFailed(e.reason);
            }
            else if (evt.type == ConnectionEventType.ConnectionActivating)
            {
                var e = (ConnectionActivatingEvent)evt;
                if (e.endpointId != endpointId)
                {
                    throw new ArgumentException("EndpointId mismatched, cached=" + endpointId + ", Received=" + e.endpointId);
                }
                view.OnActivating();

            }

        }

        /// <summary>
        /// If the database folder cannot be created, a message is shown and false is returned, so
        /// nothing is activated.
        /// </summary>
        private bool GenerateEndpointInfo(string endpointName, string email, string activateCode) {
            // Relative path, resolved against the process working directory and stored as
            // database_root_.
            string db_path = "./db";
            if (!Directory.Exists(db_path))
            {
                try
                {
                    Directory.CreateDirectory(db_path);
                }
                catch
                {
                    MessageBox.Show("创建文件夹" + db_path + "失败！");
                    return false;
                }
            }
            // The config's host name is the GUID from OnActivateClicked, so this must run after
            // endpointId is set.
            endpointInfo.host_name_ = endpointId;
            endpointInfo.fgw_addr_ = "fgw.bj01.provider.example";
            endpointInfo.fgw_port_ = 4000;
            endpointInfo.otap_url_ = "https://otap-bj01.provider.example/api/otap/host";
            endpointInfo.need_provision_ = 1;
            // No host id exists yet; the real one arrives later in ConnectionActivatedEvent and,
            // in this class, is written only into the display info.
            endpointInfo.host_id_ = 0;
            endpointInfo.database_root_ = db_path;
            endpointInfo.local_ip_ = "0.0.0.0";
            // Each device field below runs a SystemInfoHelper call at click time, including
            // separate WMI queries for name, manufacturer, model and OS.
            endpointInfo.device_name_ = SystemInfoHelper.GetDeviceName();
            endpointInfo.application_id_ = "com.elmenex.nexus.app.noc";
            endpointInfo.minimum_mtu_ = 1350;
            endpointInfo.bluetooth_mac_ = "";
            endpointInfo.wifi_mac_ = SystemInfoHelper.GetWirelessMac();
            endpointInfo.imei_ = "";
            endpointInfo.device_type_ = SystemInfoHelper.GetDeviceType();
            endpointInfo.requirements_ = "com.elmenex.nexus.server.proxy";
            endpointInfo.manufacture_ = SystemInfoHelper.GetDeviceManufacturer();
            endpointInfo.brand_ = "";
            endpointInfo.serial_ = SystemInfoHelper.GetSerial();
            endpointInfo.model_ = SystemInfoHelper.GetDeviceModel();
            endpointInfo.os_type_ = "WINDOWS";
            endpointInfo.os_version_ = SystemInfoHelper.GetOSEditionAndVersion();
            endpointInfo.software_version_ = "1.0";
            endpointInfo.is_jail_break = 0;
            endpointInfo.stun_client_off_ = 0;
            endpointInfo.stun_server_host_ = "stun.ekiga.net, stun.voipbuster.com";
            return true;
        }

        private void GenerateEndpointDisplayInfo(uint hostId, SlimConfig170726 info, string displayName) {
            // A fresh object each time, rather than mutating the one passed to an earlier
            // AddEndpoint call.
            displayInfo = new EndpointDisplayInfo170726();
            // id and hostName both end up as the GUID: id reads the endpointInfo field and
            // hostName reads the info argument, which is that same object in the only call.
            displayInfo.id = endpointInfo.host_name_;
            displayInfo.hostId = hostId;
            displayInfo.displayName = displayName;
            displayInfo.hostName = info.host_name_;
            displayInfo.fgwAddr = info.fgw_addr_;
            // The port number is stored as text, e.g. 4000 becomes "4000".
            displayInfo.fgwPort = info.fgw_port_.ToString();
            displayInfo.otapAddr = info.otap_url_;
            displayInfo.disabled = false;
        }
    }
}
