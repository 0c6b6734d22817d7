/*
 * Declares one operation that maps a configuration string to a converted string.
 */
using System;

namespace NexusUeDesktop
{
    /// <summary>
    /// 配置变化的接口
    /// </summary>
    public interface IConfigVersionConventor
    {
        String ConvertVersion(String config_str);
    }
}
