/*
 * Defines the kinds of endpoint event, each labelled in Chinese, and an interface that exposes
 * only which kind an event object is.
 */
namespace NexusUeDesktop
{
    public enum EndpointEventType
    {
        EndpointUpdated,            // 终端被更新
        EndpointAdded,              // 终端新增
        EndpointDeleted,            // 终端被删除
        EndpointDisabled,           // 终端被停用
        EndpointSelected,           // 终端被选中
        EndpointsLoaded,            // 所有终端配置完成加载
        NoEndpointLoadedEvent,      // 没有配置终端（终端列表为空）
        SetGlobalOptionsEvent,
    };

    public interface IEndpointEvent
    {
        EndpointEventType type { get; }
    }
}
