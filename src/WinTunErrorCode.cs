/*
 * Two enums: public tunnel result codes, where zero means success, and internal lifecycle states
 * that code outside the assembly cannot see.
 */
namespace NexusUeDesktop
{
    public enum WinTunErrorCode
    {
        /// <summary>
        /// Later members count up by one from this zero, so WIN_TUN_INVALID_PARAM is 20; inserting
        /// a member renumbers every one after it.
        /// </summary>
        WIN_TUN_NO_ERROR = 0,
        WIN_TUN_ALREADY_IN_USE,
        WIN_TUN_ALREADY_NOT_IN_USE,
        WIN_TUN_DEVICE_TYPE_NOT_SUPPORT,
        WIN_TUN_NO_TAP_ADAPTER,
        WIN_TUN_TAP_ADAPTER_NOT_FOUND,
        WIN_TUN_TAP_ADAPTER_OPEN_FAILED,
        WIN_TUN_TAP_ADAPTER_CLOSE_FAILED,
        WIN_TUN_TAP_ADAPTER_BUSY,
        WIN_TUN_TAP_ADAPTER_OP_FAILED,
        WIN_TUN_MOD_DEFAULT_GATWAY_FAILED,
        WIN_TUN_MOD_GET_DNS_FAILED,
        WIN_TUN_DEFAULT_GATEWAY_NOT_FOUND,
        WIN_TUN_TAP_ADAPTER_RW_ERROR,
        WIN_TUN_CONNECT_SERVICE_FAILED,
        WIN_TUN_SET_TUNNEL_DNS_FAILED,
        WIN_TUN_NEXUS_SERVICE_AUTHORIZE_FAILED,
        WIN_TUN_NEXUS_SERVICE_CONNECTION_ERROR,
        WIN_TUN_SET_OTHER_NET_DNS_TO_LOCAL_FAILED,
        WIN_TUN_SET_LOCAL_SUBNET_ROUTE_FAILED,
        WIN_TUN_INVALID_PARAM,
    }

    /// <summary>
    /// With no explicit values, WIN_TUN_STARTING is 0 and therefore the default value.
    /// </summary>
    internal enum WinTunState
    {
        WIN_TUN_STARTING,
        WIN_TUN_STOPING,
        WIN_TUN_RUNNING,
        WIN_TUN_STOPED,
    }
}
