/*
 * Declares the managed side of the native npl.dll interface: enums naming the integer codes the
 * library reports, fixed-layout structs passed to callbacks, and P/Invoke entry points. Callbacks
 * are registered as StdCall delegates through the Add... functions and removed with the matching
 * Remove... calls. Status arrives as raw Int32 fields, which DeviceStatusConventor casts to the
 * enums below, so enum members must keep their numbers.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace NexusUeDesktop
{
    enum SlimEvent
    {
        /// <summary>
        /// Numbering starts at 1 and runs unbroken to DeviceDelegationResp at 19, so the explicit
        /// 20 continues the sequence, while AppServerStatusIndication stands apart at 260.
        /// </summary>
        NotProvisionedIndication = 1,
        ProvisionedIndication,
        DeviceProvisionReq,
        DeviceStatusIndication,
        SetUserCredentialReq,
        SetUserCredentialResp,
        DeviceResumeReq,
        DatabaseUnlockedIndication,
        DatabaseLockedIndication,
        DeviceStatusQuery,
        DeviceStatusAnswer,
        DevicePolicyUpdated,
        UpdatedDevicePolicyWaiting,
        DeviceProvisionResp,
        UserCredentialValidation,
        DeviceResumeResp,
        DeviceStopedIndication,
        DeviceDelegationReq,
        DeviceDelegationResp,
        DeviceCommonIndication = 20,
        AppServerStatusIndication = 260,
    };

    enum DeviceCommonIndicationSubType
    {
        L1ProtocolOK = 1,
        L1ProtocolBypassResult = 2,
    };

    /// <summary>
    /// Pack = 1 with sequential layout puts the 512-character inline string directly after the
    /// 4-byte event code; with the default ANSI character set the struct is 516 bytes with no
    /// padding, and a longer managed string is cut to fit when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,Pack = 1)]
    [Serializable]
    public struct CsSlimEvent {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 event_;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String details;
    };

    enum SlimDeviceProvisionStatus
    {
        Null = 0,
        Unauthorized,
        Authorized,
        HostProhibited,
        Locked
    };

    enum SlimDeviceLaunchStatus
    {
        Null = 0,
        Uninitialized,
        Stoped,
        Activating,
        Activate_Failure,
        Resuming,
        Resume_Failure,
        Running,
        Provision_Abnormal,
        Runtime_Error,
        Stopping
    };

    /// <summary>
    /// Without a StructLayout attribute a C# struct still defaults to sequential layout, so this is
    /// four consecutive 4-byte integers; launch_sub_status_ is read against a different enum
    /// depending on launch_status_.
    /// </summary>
    public struct CsSlimStatus
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 provision_status_;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 launch_status_;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 launch_sub_status_;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 placeholder_;
    };

    /// <summary>
    /// Carries the system VPN state and error as raw integers; no enum in this file names their
    /// values.
    /// </summary>
    public struct CsVpnCallbackParam
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 state_;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 error_;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 placeholder_;
    };

    /// <summary>
    /// Activating, resuming and error codes start at 1, while running and stopping codes start at
    /// 0, so a sub-status of 0 has a name only under Running or Stopping.
    /// </summary>
    enum SlimDeviceActivatingStatus
    {
        Waiting_Provision_Req = 1,
        OTAP_Authenticating,
        L1_Activating,
        EAP_Authenticating,
        L2_Activating,
        DownLoading_Policy,
        Waiting_DatabaseKey,
        Saving_ProvisionInfo,
        Saving_Policy
    };

    enum SlimDeviceResumingStatus
    {
        Waiting_Resume_Req = 1,
        Loading_ProvisionInfo,
        L1_Resuming,
        L2_Resuming,
        Loaded_ProvisionInfo
    };

    enum SlimDeviceRunningStatus
    {
        Normal = 0,
        Network_Not_Available
    };

    enum SlimDeviceStoppingStatus
    {
        Stopping_Begin = 0,
        Policy_Handler_Stopping,
        Network_Engine_Stopping
    };

    enum SlimDeviceErrorStatus
    {
        Not_NOC_User = 1,
        Provision_Auth_Failed,
        Connect_Refuse,
        Network_Not_Available,
        DB_Error,
        IO_Error,
        Compliance_Check_Failed,
        EAP_Authorization_Failed,
        OTAP_Authorization_Failed,
        Load_Resume_Info_Failed,
        L1_Activate_Failed,
        L1_Resume_Failed,
        Decrypt_Database_Failed,
        L2_Activate_Failed,
        L2_Resume_Failed,
        Provision_Timeout,
        Check_DB_Version_Failed,
        Resume_Timeout
    };

    /// <summary>
    /// Keep each delegate referenced for as long as it is registered, because the native side holds
    /// only a function pointer and a collected delegate would leave that pointer dangling.
    /// </summary>
    class SlimInterop
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void EventCallback(CsSlimEvent evt);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void StatusCallback(CsSlimStatus status);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void VpnCallback(CsVpnCallbackParam param);

        /// <summary>
        /// By default the bool return is marshaled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("npl.dll")]
        public static extern bool InitEngine();

        [DllImport("npl.dll")]
        public static extern void AddEventCallback([MarshalAs(UnmanagedType.FunctionPtr)] EventCallback cb);

        [DllImport("npl.dll")]
        public static extern void AddStatusCallback([MarshalAs(UnmanagedType.FunctionPtr)] StatusCallback cb);

        [DllImport("npl.dll")]
        public static extern void AddVpnCallback([MarshalAs(UnmanagedType.FunctionPtr)] VpnCallback cb);

        /// <summary>
        /// A new delegate instance marshals to a different function pointer, so pass the same
        /// instance that was given to the matching Add call.
        /// </summary>
        [DllImport("npl.dll")]
        public static extern void RemoveEventCallback([MarshalAs(UnmanagedType.FunctionPtr)] EventCallback cb);

        [DllImport("npl.dll")]
        public static extern void RemoveStatusCallback([MarshalAs(UnmanagedType.FunctionPtr)] StatusCallback cb);

        [DllImport("npl.dll")]
        public static extern void RemoveVpnCallback([MarshalAs(UnmanagedType.FunctionPtr)] VpnCallback cb);

        [DllImport("npl.dll")]
        public static extern void SetConfig(SlimConfig170726 cfg);

        [DllImport("npl.dll")]
        public static extern void StartEngine();

        [DllImport("npl.dll")]
        public static extern void StopEngine();

        /// <summary>
        /// Each string is passed as a StringBuilder buffer, with its length passed as a separate
        /// int.
        /// </summary>
        [DllImport("npl.dll")]
        public static extern void EnterProvisionInfo(StringBuilder usr, int usr_len, StringBuilder passwd, int pwd_len);

        [DllImport("npl.dll")]
        public static extern void SetPassword(StringBuilder pass, int len);

        [DllImport("npl.dll")]
        public static extern void VerifyPassword(StringBuilder pass, int len);

        [DllImport("npl.dll")]
        public static extern void StartTest(int packet_cnt);

        [DllImport("npl.dll")]
        public static extern int StartVpn();

        [DllImport("npl.dll")]
        public static extern void StopVpn();

        [DllImport("npl.dll")]
        public static extern UInt32 GetHostId();

        [DllImport("npl.dll")]
        public static extern void ToggleRemoteDNS(int enabled);

        [DllImport("npl.dll")]
        public static extern void ToggleProxyLocalSubnet(int enabled);

        /// <summary>
        /// Takes a host id of the same UInt32 type that GetHostId returns, and, like the other
        /// toggles, takes its flag as an int rather than a bool.
        /// </summary>
        [DllImport("npl.dll")]
        public static extern void ToggleByPassQuicL1(UInt32 hostid, int enabled);
    }
}
