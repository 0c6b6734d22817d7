/*
 * Defines the persisted endpoint configuration and how it is loaded. It has a packed, marshalable
 * per-endpoint record, display records, and two JSON container revisions, plus a converter that
 * rewrites revision 170726 JSON as 170818. SlimConfigVersionManager reads the revision field and
 * rejects unknown revisions. It then runs every non-null converter from that revision onward,
 * deserializes into the newest container and fills empty STUN host lists with a default. The file
 * also adds predicates on CsSlimStatus that compare its raw launch and provision codes with enum
 * values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using System.Management;

namespace NexusUeDesktop
{
    /// <summary>
    /// Sequential layout with Pack = 1 places the fields in declaration order with no padding, so
    /// reordering a field or changing a SizeConst changes the marshalled layout. Each ByValTStr
    /// field is a fixed inline buffer whose SizeConst counts the terminating null, so a 64-char
    /// buffer keeps at most 63 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1),
     Serializable()]
    public class SlimConfig170726
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string host_name_;

        [MarshalAs(UnmanagedType.U4, SizeConst = 4)]
        public UInt32 host_id_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string fgw_addr_;

        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 fgw_port_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string otap_url_;

        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public Int32 need_provision_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string database_root_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string local_ip_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string device_name_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string application_id_;

        [MarshalAs(UnmanagedType.U2, SizeConst = 2)]
        public UInt16 minimum_mtu_;

        [MarshalAs(UnmanagedType.I4, SizeConst = 4)]
        public Int32 is_jail_break;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string bluetooth_mac_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string wifi_mac_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string imei_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string device_type_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string requirements_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string manufacture_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string brand_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string serial_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string model_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string os_type_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string os_version_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string software_version_;

        [MarshalAs(UnmanagedType.U4, SizeConst = 4)]
        public UInt32 stun_client_off_;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string stun_server_host_;
    }

    /// <summary>
    /// Display-side record for one endpoint; unlike the marshalled record it keeps the gateway port
    /// as a string.
    /// </summary>
    public class EndpointDisplayInfo170726
    {
        public string id;

        public UInt32 hostId;

        public string displayName;

        public string hostName;

        public string fgwAddr;

        public string fgwPort;

        public string otapAddr;

        public bool disabled;
    }

    /// <summary>
    /// Revision 170726 of the stored JSON; both dictionaries are keyed by the same endpoint
    /// identifiers as strings.
    /// </summary>
    public class SlimConfigContainer170726
    {
        public int revision;

        public string activeEndpoint;

        public bool proxySameSubnet;

        public bool forceRemoteDNS;

        public Dictionary<string, EndpointDisplayInfo170726> endpoints { get; set; }

        public Dictionary<string, SlimConfig170726> endpointInfo { get; set; }
    }

    /// <summary>
    /// Same shape as the 170726 container plus byPassQuicL1, so property names must stay identical
    /// for the converter and the JSON round-trip to line up.
    /// </summary>
    public class SlimConfigContainer170818
    {
        public int revision;

        public string activeEndpoint;

        public bool proxySameSubnet;

        public bool forceRemoteDNS;

        public bool byPassQuicL1;

        public Dictionary<string, EndpointDisplayInfo170726> endpoints { get; set; }

        public Dictionary<string, SlimConfig170726> endpointInfo { get; set; }
    }

    public class ConfigVersionConventor170726To170818 : IConfigVersionConventor
    {
        /// <summary>
        /// Deserializes the old shape, copies each shared field, and serializes a 170818 object.
        /// Any exception is left to the caller, which reports it as a format error.
        /// </summary>
        public string ConvertVersion(string config_str)
        {
            SlimConfigContainer170726 old_config = JsonConvert.DeserializeObject<SlimConfigContainer170726>(config_str);

            SlimConfigContainer170818 new_config = new SlimConfigContainer170818();
            new_config.revision = 170818;
            new_config.activeEndpoint = old_config.activeEndpoint;
            new_config.proxySameSubnet = old_config.proxySameSubnet;
            new_config.forceRemoteDNS = old_config.forceRemoteDNS;

            // The dictionaries are shared by reference, so the STUN defaults written through
            // old_config below also end up in new_config.
            new_config.endpoints = old_config.endpoints;
            new_config.endpointInfo = old_config.endpointInfo;

            // Upgraded configs always get the bypass enabled, whatever the old file held.
            new_config.byPassQuicL1 = true;

            foreach (SlimConfig170726 info in old_config.endpointInfo.Values)
            {
                // Only endpoints with a null or empty STUN host list are reset to the default
                // list, with stun_client_off_ cleared; endpoints that already have hosts keep
                // them.
                if (info.stun_server_host_ == null || info.stun_server_host_.Length == 0)
                {
                    info.stun_client_off_ = 0;
                    info.stun_server_host_ = "stun.ekiga.net, stun.voipbuster.com";
                }
            }

            return JsonConvert.SerializeObject(new_config);
        }
    }

    static class SlimConfigVersionManager
    {
        /// <summary>
        /// Ordered oldest to newest; the last entry is treated as the latest revision and
        /// conversion walks forward from the config's position in this array.
        /// </summary>
        static int[] slimConfigVersions = { 
            170726,
            170818
        };

        /// <summary>
        /// Keyed by the source revision; the converter stored under a revision produces the next
        /// one, and the latest revision maps to null because nothing follows it.
        /// </summary>
        static Dictionary<int, IConfigVersionConventor> versionConventors = new Dictionary<int, IConfigVersionConventor>()
        {
            {
                170726, 
                new ConfigVersionConventor170726To170818()
            }, 
            {
                170818,
                null
            }
        };

        static bool CheckVersionValid(int version)
        {
            bool valid = false; 

            foreach (int item in slimConfigVersions)
            {
                if (item == version)
                {
                    valid = true;
                    break;
                }
            }

            return valid; 
        }

        static bool CheckVersionIsLatest(int version)
        {
            return slimConfigVersions[slimConfigVersions.Length - 1] == version;
        }

        /// <summary>
        /// Returns 0 when the text is not a JSON object, has no revision field, or the field is not
        /// an integer, because every exception is swallowed. Callers therefore treat 0 as
        /// unreadable.
        /// </summary>
        static int GetConfigVersion(string config_str)
        {
            int version = 0;

            try
            {
                JObject config_json = (JObject)JsonConvert.DeserializeObject(config_str);
                version = int.Parse(config_json["revision"].ToString());
            }
            catch
            {

            }

            return version;
        }

        /// <summary>
        /// Returns true with result filled, or false with error_reason set to a user-facing
        /// message. result is left untouched on the early failures.
        /// </summary>
        public static bool DeserializeObject(string config_str, ref SlimConfigContainer170818 result, ref string error_reason)
        {
            int configVersion = GetConfigVersion(config_str);

            if (configVersion == 0)
            {
                error_reason = "读取配置文件版本信息失败！";
                return false;
            }

            if (!CheckVersionValid(configVersion))
            {
                error_reason = "配置文件版本信息无效，请更新程序版本！";
                return false;
            }

            string configConverted = config_str;

            // Example: a revision 170726 file sets the flag at the first entry and is converted to
            // 170818. The next entry, 170818, has a null converter and is skipped.
            if (!CheckVersionIsLatest(configVersion))
            {
                bool startConvertVersion = false; 

                foreach (int version in slimConfigVersions)
                {
                    if (version == configVersion)
                    {
                        startConvertVersion = true;
                    }

                    if (startConvertVersion)
                    {
                        if (versionConventors[version] != null)
                        {
                            try
                            {
                                configConverted = versionConventors[version].ConvertVersion(configConverted);
                            }
                            catch
                            {
                                error_reason = "配置文件格式错误！";
                                return false;
                            }
                        }
                    }
                }
            }

            try
            {
                // The text is always in the newest shape here, either as loaded or after
                // conversion.
                result = JsonConvert.DeserializeObject<SlimConfigContainer170818>(configConverted);

                // Files already at 170818 never pass through the converter, so the same empty-STUN
                // default is applied here; for converted files it finds nothing left to change.
                if (GetConfigVersion(configConverted) == 170818)
                {
                    foreach (SlimConfig170726 info in result.endpointInfo.Values)
                    {
                        if (info.stun_server_host_ == null || info.stun_server_host_.Length == 0)
                        {
                            info.stun_client_off_ = 0;
                            info.stun_server_host_ = "stun.ekiga.net, stun.voipbuster.com";
                        }
                    }
                }
            }
            catch
            {
                error_reason = "配置文件格式错误！";
                return false;
            }

            return true; 
        }
    }

    public static class CsSlimStatusExtension
    {
        /// <summary>
        /// Delegates text formatting to DeviceStatusConventor.
        /// </summary>
        public static string GetDetail(this CsSlimStatus status)
        {
            return DeviceStatusConventor.GetDeviceStatusText(status);
        }

        /// <summary>
        /// Each test compares the raw launch and provision codes with the engine's enum values.
        /// </summary>
        public static bool isStopping(this CsSlimStatus status)
        {
            return status.launch_status_ == (int)SlimDeviceLaunchStatus.Stopping;
        }

        public static bool isStopped(this CsSlimStatus status)
        {
            return status.launch_status_ == (int)SlimDeviceLaunchStatus.Stoped;
        }

        public static bool isUpAndRunning(this CsSlimStatus status)
        {
            // All three codes must match at once: provisioned as Authorized, launched as Running,
            // and sub-status Normal.
            return status.provision_status_ == (int)SlimDeviceProvisionStatus.Authorized && status.launch_status_ == (int)SlimDeviceLaunchStatus.Running && status.launch_sub_status_ == (int)SlimDeviceRunningStatus.Normal;
        }

        public static bool isActivateFailure(this CsSlimStatus status)
        {
            return status.launch_status_ == (int)SlimDeviceLaunchStatus.Activate_Failure;
        }

        public static bool isResumeFailure(this CsSlimStatus status)
        {
            return status.launch_status_ == (int)SlimDeviceLaunchStatus.Resume_Failure;
        }

        public static bool isProhibited(this CsSlimStatus status)
        {
            return status.provision_status_ == (int)SlimDeviceProvisionStatus.HostProhibited;
        }
    }
}
