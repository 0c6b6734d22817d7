namespace NexusUeDesktop
{
    /// <summary>
    /// NPL运行状态操作接口
    /// </summary>
    public interface INplProviderState
    {
        /// <summary>
        /// 用户操作时执行
        /// </summary>
        /// <param name="operation">操作类型</param>
        void OnUserAction(INplOperation operation);

        /// <summary>
        /// Nexus SDK Engine事件回调执行
        /// </summary>
        /// <param name="evt">事件回调参数</param>
        void OnEngineEvent(CsSlimEvent evt);

        /// <summary>
        /// Nexus SDK Engine状态更新回调执行
        /// </summary>
        /// <param name="status">状态回调参数</param>
        void OnEngineStatesUpdate(CsSlimStatus status);

        /// <summary>
        /// 系统VPN错误回调执行
        /// </summary>
        /// <param name="param">回调参数</param>
        void OnVpnStatesChange(CsVpnCallbackParam param);

        /// <summary>
        /// 系统状态发生变化时执行
        /// </summary>
        /// <param name="trigger">触发状态变化的操作</param>
        void OnStateChanged(INplOperation trigger);
    }

    /// <summary>
    /// NPL Provider运行状态类型
    /// </summary>
    public enum NplProviderStatesType
    {
        // 闲置状态
        kIdle,

        // 连接引擎就绪
        kConnecting,

        // 引擎激活
        kActivating,

        // 启动系统VPN
        kVpnStarting,

        // 已连接，数据传输中
        kConnected,

        // 正在停止系统VPN
        kVpnStopping,

        // 停止连接引擎
        kStopping,
    }
}
