/*
 * Turns the raw integer codes in a CsSlimStatus into one display string by casting each field to
 * its enum and looking the value up in a fixed table of Chinese labels. GetDeviceStatusText
 * decides which tables apply: the provision code decides whether launch detail is shown at all,
 * and the launch code decides how launch_sub_status_ is read. Each lookup helper returns an empty
 * string for a value with no table entry, so the combined text is never null.
 */
using System;
using System.Collections.Generic;

namespace NexusUeDesktop
{
    /// <summary>
    /// Holds no instance state; C# runs the static table initializers before any of these methods
    /// can execute, so the tables appearing below the methods does not matter.
    /// </summary>
    static class DeviceStatusConventor
    {
        /// <summary>
        /// Builds the text as either the provision label alone, or the launch label optionally
        /// followed by ": " and a sub-status label. Example: provision 2 (Authorized), launch 3
        /// (Activating) and sub 3 give the Activating label, then ": ", then the L1_Activating
        /// label.
        /// </summary>
        public static string GetDeviceStatusText(CsSlimStatus status)
        {
            // Starting from an empty string lets every branch append with += and means the method
            // never returns null.
            String status_text = "";

            // These casts do not check range: an integer with no named member becomes an unnamed
            // enum value, falls to a default branch and, through the lookup helpers, yields an
            // empty label.
            var provision = (SlimDeviceProvisionStatus)(status.provision_status_);
            var launch = (SlimDeviceLaunchStatus)(status.launch_status_);

            // Only Unauthorized and Authorized go on to describe the launch state; every other
            // provision code, including unknown ones, ignores launch_status_ entirely.
            switch (provision) {
                case SlimDeviceProvisionStatus.Unauthorized:
                case SlimDeviceProvisionStatus.Authorized:
                    switch (launch)
                    {
                        case SlimDeviceLaunchStatus.Activating:
                            {
                                // launch_sub_status_ has no fixed meaning of its own; each case
                                // casts the same integer to the sub-status enum that matches the
                                // launch state.
                                var activating = (SlimDeviceActivatingStatus)(status.launch_sub_status_);

                                status_text += GetDeviceLaunchStatusText(launch) + ": " + GetDeviceActivatingStatusText(activating);
                            }
                            break;
                        case SlimDeviceLaunchStatus.Resuming:
                            {
                                var resuming = (SlimDeviceResumingStatus)(status.launch_sub_status_);
                                status_text += GetDeviceLaunchStatusText(launch) + ": " + GetDeviceResumingStatusText(resuming);
                            }
                            break;
                        case SlimDeviceLaunchStatus.Stopping:
                            {
                                var stopping = (SlimDeviceStoppingStatus)(status.launch_sub_status_);
                                status_text += GetDeviceLaunchStatusText(launch) + ": " + GetDeviceStoppingStatusText(stopping);
                            }
                            break;
                        case SlimDeviceLaunchStatus.Running:
                            {
                                var running = (SlimDeviceRunningStatus)(status.launch_sub_status_);
                                status_text += GetDeviceLaunchStatusText(launch) + ": " + GetDeviceRunningStatusText(running);
                            }
                            break;
                        // The three failure states share one error enum, so launch 4 with sub 13
                        // reads as Activate_Failure followed by Decrypt_Database_Failed.
                        case SlimDeviceLaunchStatus.Activate_Failure:
                        case SlimDeviceLaunchStatus.Resume_Failure:
                        case SlimDeviceLaunchStatus.Runtime_Error:
                            {
                                var error = (SlimDeviceErrorStatus)(status.launch_sub_status_);
                                status_text += GetDeviceLaunchStatusText(launch) + ": " + GetDeviceErrorStatusText(error);
                            }
                            break;
                        // Null, Uninitialized, Stoped, Provision_Abnormal and unknown launch codes
                        // have no sub-status reading, so they show the launch label with no colon
                        // and launch_sub_status_ is ignored.
                        case SlimDeviceLaunchStatus.Null:
                        default:
                            status_text += GetDeviceLaunchStatusText(launch);
                            break;
                    }
                    break;
                // Null, HostProhibited, Locked and any unknown provision code show only the
                // provision label, which is empty for an unknown code.
                case SlimDeviceProvisionStatus.Null:
                case SlimDeviceProvisionStatus.HostProhibited:
                case SlimDeviceProvisionStatus.Locked:
                default:
                    status_text += GetDeviceProvisionStatusText(provision);
                    break;
            }

            return status_text;
        }

        /// <summary>
        /// Each Get...Text helper has this shape: check ContainsKey, then index, otherwise keep the
        /// empty default, so a missing key yields "" rather than a KeyNotFoundException. Example:
        /// (SlimDeviceProvisionStatus)7 is not a key and returns "".
        /// </summary>
        public static String GetDeviceProvisionStatusText(SlimDeviceProvisionStatus provision_status_)
        {
            String provision_status_text = "";

            if(deviceProvisionStatus2text.ContainsKey(provision_status_))
                provision_status_text = deviceProvisionStatus2text[provision_status_];

            return provision_status_text;
        }

        /// <summary>
        /// Reached from every launch branch in GetDeviceStatusText, including the default one, so
        /// the launch label always leads when the provision code is Unauthorized or Authorized.
        /// </summary>
        public static String GetDeviceLaunchStatusText(SlimDeviceLaunchStatus launch_status_)
        {
            String launch_status_text = "";

            if(deviceLaunchStatus2text.ContainsKey(launch_status_))
                launch_status_text = deviceLaunchStatus2text[launch_status_];

            return launch_status_text;
        }

        /// <summary>
        /// Activating codes start at 1, so a sub-status of 0 during Activating produces the launch
        /// label, ": " and nothing after it.
        /// </summary>
        public static String GetDeviceActivatingStatusText(SlimDeviceActivatingStatus activating_status_)
        {
            String activating_status_text = "";

            if (deviceActivatingStatus2text.ContainsKey(activating_status_))
                activating_status_text = deviceActivatingStatus2text[activating_status_];

            return activating_status_text;
        }

        public static String GetDeviceResumingStatusText(SlimDeviceResumingStatus resuming_status_)
        {
            String resuming_status_text = "";

            if (deviceResumingStatus2text.ContainsKey(resuming_status_))
                resuming_status_text = deviceResumingStatus2text[resuming_status_];

            return resuming_status_text;
        }

        /// <summary>
        /// Running codes start at 0, so sub 0 maps to Normal and sub 1 to Network_Not_Available.
        /// </summary>
        public static String GetDeviceRunningStatusText(SlimDeviceRunningStatus running_status_)
        {
            String running_status_text = "";

            if (deviceRunningStatus2text.ContainsKey(running_status_))
                running_status_text = deviceRunningStatus2text[running_status_];

            return running_status_text;
        }

        public static String GetDeviceStoppingStatusText(SlimDeviceStoppingStatus stopping_status_)
        {
            String stopping_status_text = "";

            if (deviceStoppingStatus2text.ContainsKey(stopping_status_))
                stopping_status_text = deviceStoppingStatus2text[stopping_status_];

            return stopping_status_text;
        }

        /// <summary>
        /// Error codes run from 1 to 18; any value outside that range returns an empty string.
        /// </summary>
        public static String GetDeviceErrorStatusText(SlimDeviceErrorStatus error_status_)
        {
            String error_status_text = "";

            if (deviceErrorStatus2text.ContainsKey(error_status_))
                error_status_text = deviceErrorStatus2text[error_status_];

            return error_status_text;
        }

        /// <summary>
        /// Each table below has one entry per named member of its enum, so an empty label can only
        /// come from an integer outside the enum's named values.
        /// </summary>
        private static Dictionary<SlimDeviceProvisionStatus,string> deviceProvisionStatus2text = new Dictionary<SlimDeviceProvisionStatus,string>
        {
            {SlimDeviceProvisionStatus.Null, "空状态"},
            {SlimDeviceProvisionStatus.Unauthorized, "未激活"},
            {SlimDeviceProvisionStatus.Authorized, "已激活"},
            {SlimDeviceProvisionStatus.HostProhibited, "已删除"},
            {SlimDeviceProvisionStatus.Locked, "已锁定"},
        };

        /// <summary>
        /// Keyed by all eleven launch states, including those that GetDeviceStatusText only ever
        /// shows without a sub-status.
        /// </summary>
        private static Dictionary<SlimDeviceLaunchStatus,string> deviceLaunchStatus2text = new Dictionary<SlimDeviceLaunchStatus,string>
        {
            {SlimDeviceLaunchStatus.Null, "空状态"},
            {SlimDeviceLaunchStatus.Uninitialized, "未初始化"},
            {SlimDeviceLaunchStatus.Stoped, "已停止"},
            {SlimDeviceLaunchStatus.Activating, "激活中"},
            {SlimDeviceLaunchStatus.Activate_Failure, "激活失败"},
            {SlimDeviceLaunchStatus.Resuming, "恢复中"},
            {SlimDeviceLaunchStatus.Resume_Failure, "网络接入失败"},
            {SlimDeviceLaunchStatus.Running, "运行中"},
            {SlimDeviceLaunchStatus.Provision_Abnormal, "激活异常"},
            {SlimDeviceLaunchStatus.Runtime_Error, "运行时错误"},
            {SlimDeviceLaunchStatus.Stopping, "停止中"},
        };

        private static Dictionary<SlimDeviceActivatingStatus,string> deviceActivatingStatus2text = new Dictionary<SlimDeviceActivatingStatus,string>
        {
            {SlimDeviceActivatingStatus.Waiting_Provision_Req, "激活开始"},
            {SlimDeviceActivatingStatus.OTAP_Authenticating, "OTAP授权中"},
            {SlimDeviceActivatingStatus.L1_Activating, "层一激活中"},
            {SlimDeviceActivatingStatus.EAP_Authenticating, "EAP授权中"},
            {SlimDeviceActivatingStatus.L2_Activating, "层二激活中"},
            {SlimDeviceActivatingStatus.DownLoading_Policy, "下载安全策略中"},
            {SlimDeviceActivatingStatus.Waiting_DatabaseKey, "等待用户密码中"},
            {SlimDeviceActivatingStatus.Saving_ProvisionInfo, "保存激活信息中"},
            {SlimDeviceActivatingStatus.Saving_Policy, "保存策略中"},
        };

        private static Dictionary<SlimDeviceResumingStatus,string> deviceResumingStatus2text = new Dictionary<SlimDeviceResumingStatus,string>
        {
            {SlimDeviceResumingStatus.Waiting_Resume_Req, "恢复开始"},
            {SlimDeviceResumingStatus.Loading_ProvisionInfo, "加载信息中"},
            {SlimDeviceResumingStatus.L1_Resuming, "层一恢复中"},
            {SlimDeviceResumingStatus.L2_Resuming, "层二恢复中"},
            {SlimDeviceResumingStatus.Loaded_ProvisionInfo, "加载信息成功"},
       };

        /// <summary>
        /// Network_Not_Available here is the running enum's value 1, not the error enum's value 4;
        /// both have the same label but are separate keys in separate tables.
        /// </summary>
        private static Dictionary<SlimDeviceRunningStatus,string> deviceRunningStatus2text = new Dictionary<SlimDeviceRunningStatus,string>
        {
            {SlimDeviceRunningStatus.Normal, "正常运行"},
            {SlimDeviceRunningStatus.Network_Not_Available, "网络不可用"},
        };

        private static Dictionary<SlimDeviceStoppingStatus,String> deviceStoppingStatus2text = new Dictionary<SlimDeviceStoppingStatus,String>
        {
            {SlimDeviceStoppingStatus.Stopping_Begin, "停止中"},
            {SlimDeviceStoppingStatus.Policy_Handler_Stopping, "策略同步停止中"},
            {SlimDeviceStoppingStatus.Network_Engine_Stopping, "网络引擎停止中"},
        };

        /// <summary>
        /// Supplies the sub-status labels used after Activate_Failure, Resume_Failure and
        /// Runtime_Error.
        /// </summary>
        private static Dictionary<SlimDeviceErrorStatus,string> deviceErrorStatus2text = new Dictionary<SlimDeviceErrorStatus,string>
        {
            {SlimDeviceErrorStatus.Not_NOC_User, "非法用户"},
            {SlimDeviceErrorStatus.Provision_Auth_Failed, "激活授权失败"},
            {SlimDeviceErrorStatus.Connect_Refuse, "网络连接被拒绝"},
            {SlimDeviceErrorStatus.Network_Not_Available, "网络不可用"},
            {SlimDeviceErrorStatus.DB_Error, "数据库操作失败"},
            {SlimDeviceErrorStatus.IO_Error, "IO操作失败"},
            {SlimDeviceErrorStatus.Compliance_Check_Failed, "合规性检查失败"},
            {SlimDeviceErrorStatus.EAP_Authorization_Failed, "EAP授权检查失败"},
            {SlimDeviceErrorStatus.OTAP_Authorization_Failed, "OTAP授权检查失败"},
            {SlimDeviceErrorStatus.Load_Resume_Info_Failed, "加载恢复信息失败"},
            {SlimDeviceErrorStatus.L1_Activate_Failed, "L1激活失败"},
            {SlimDeviceErrorStatus.L1_Resume_Failed, "L1恢复失败"},
            {SlimDeviceErrorStatus.Decrypt_Database_Failed, "解密数据库失败"},
            {SlimDeviceErrorStatus.L2_Activate_Failed, "L2激活失败"},
            {SlimDeviceErrorStatus.L2_Resume_Failed, "L2恢复失败"},
            {SlimDeviceErrorStatus.Provision_Timeout, "激活超时"},
            {SlimDeviceErrorStatus.Check_DB_Version_Failed, "数据库文件版本不匹配"},
            {SlimDeviceErrorStatus.Resume_Timeout, "恢复超时"},
        };
    }
}
