/*
 * Maps engine tunnel states and tunnel error codes to the Chinese text shown to users, using two
 * static lookup tables. A value missing from a table gives an empty string instead of an
 * exception.
 */
using System.Collections.Generic;

namespace NexusUeDesktop
{
    static class WinTunStateConventor
    {
        /// <summary>
        /// Only three states have text, so GetWinTunStateText returns an empty string for every
        /// other state.
        /// </summary>
        static Dictionary<WinTunState, string> winTunState2Text = new Dictionary<WinTunState, string>
        {
            { WinTunState.WIN_TUN_STARTING, "云路由启动中" },
            { WinTunState.WIN_TUN_STOPING,  "云路由停止中" },
            { WinTunState.WIN_TUN_RUNNING,  "云路由运行中" },
        };

        /// <summary>
        /// Checks ContainsKey before indexing, so an unmapped value returns an empty string instead
        /// of throwing KeyNotFoundException.
        /// </summary>
        public static string GetWinTunStateText(WinTunState tun_state)
        {
            string ret = "";
            if (winTunState2Text.ContainsKey(tun_state)) ret = winTunState2Text[tun_state];
            return ret;
        }
    }

    static class WinTunErrorCodeConventor
    {
        /// <summary>
        /// One entry per listed error code, including the success code. A code added to the enum
        /// but not here shows as empty text.
        /// </summary>
        static Dictionary<WinTunErrorCode, string> winTunErrorCode2Text = new Dictionary<WinTunErrorCode, string>
        {
            { WinTunErrorCode.WIN_TUN_NO_ERROR, "操作成功" },
            { WinTunErrorCode.WIN_TUN_ALREADY_IN_USE, "TAP Adapter已在使用中" },
            { WinTunErrorCode.WIN_TUN_ALREADY_NOT_IN_USE, "TAP Adapter已停止" },
            { WinTunErrorCode.WIN_TUN_DEVICE_TYPE_NOT_SUPPORT,"不支持指定设备类型" },
            { WinTunErrorCode.WIN_TUN_NO_TAP_ADAPTER,"当前系统检测不到TAP Adapter" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_NOT_FOUND,"当前系统检测不到指定的TAP Adapter" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_OPEN_FAILED,"TAP Adapter打开失败" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_CLOSE_FAILED,"TAP Adapter关闭失败" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_BUSY,"当前系统检测不到空闲的TAP Adapter" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_OP_FAILED,"TAP Adapter设置失败" },
            { WinTunErrorCode.WIN_TUN_MOD_DEFAULT_GATWAY_FAILED,"TAP Adapter修改默认路由失败" },
            { WinTunErrorCode.WIN_TUN_MOD_GET_DNS_FAILED,"获取默认DNS失败" },
            { WinTunErrorCode.WIN_TUN_DEFAULT_GATEWAY_NOT_FOUND, "获取默认路由失败，请检测网络连接是否正常" },
            { WinTunErrorCode.WIN_TUN_TAP_ADAPTER_RW_ERROR,"TAP Adapter读写错误" },
            { WinTunErrorCode.WIN_TUN_CONNECT_SERVICE_FAILED,"Nexus服务连接失败,请检查NexusService服务是否已启动" },
            { WinTunErrorCode.WIN_TUN_SET_TUNNEL_DNS_FAILED,"TAP Adapter设置DNS失败" },
            { WinTunErrorCode.WIN_TUN_NEXUS_SERVICE_AUTHORIZE_FAILED,"Nexus服务身份认证失败" },
            { WinTunErrorCode.WIN_TUN_NEXUS_SERVICE_CONNECTION_ERROR,"Nexus服务连接断开,请检查NexusService服务是否已启动" },
            { WinTunErrorCode.WIN_TUN_SET_OTHER_NET_DNS_TO_LOCAL_FAILED,"远端DNS设置失败" },
            { WinTunErrorCode.WIN_TUN_SET_LOCAL_SUBNET_ROUTE_FAILED,"代理本地子网失败" },
            { WinTunErrorCode.WIN_TUN_INVALID_PARAM,"无效参数" },
        };
        /// <summary>
        /// Same lookup rule as the state text: an unmapped code gives an empty string.
        /// </summary>
        public static string GetDeviceErrorStatusText(WinTunErrorCode error_status_)
        {
            string ret = "";
            if (winTunErrorCode2Text.ContainsKey(error_status_)) ret = winTunErrorCode2Text[error_status_];
            return ret;
        }
    }
}
