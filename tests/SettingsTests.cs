/*
 * Checks three things. The first is how config.cfg text is read and upgraded by
 * SlimConfigVersionManager. The second is how NocEndpointProvider starts when no file exists. The
 * third is the detail text CsSlimStatus builds from its three status codes. Read wraps the
 * ref-parameter call in out parameters and starts error as empty, so a failing case leaves its
 * message there. These tests do not use the shared App.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NexusUeDesktop.Tests
{
    /// <summary>
    /// Reading config.cfg as NocEndpointProvider does at start.
    /// </summary>
    public class SettingsTests
    {
        private static bool Read(string content, out SlimConfigContainer170818 result, out string error)
        {
            result = null;
            error = "";
            return SlimConfigVersionManager.DeserializeObject(content, ref result, ref error);
        }

        [Fact]
        public void Revision170726IsUpgradedWithStunDefaultsAndTheBypassOn()
        {
            string old = "{\"revision\":170726,\"activeEndpoint\":\"a\",\"proxySameSubnet\":true,\"forceRemoteDNS\":true,"
                + "\"endpoints\":{\"a\":{\"id\":\"a\",\"displayName\":\"A\"},\"b\":{\"id\":\"b\",\"displayName\":\"B\"}},"
                + "\"endpointInfo\":{\"a\":{\"host_name_\":\"a\",\"stun_client_off_\":1},"
                + "\"b\":{\"host_name_\":\"b\",\"stun_client_off_\":1,\"stun_server_host_\":\"stun.example\"}}}";

            // The 170726 text has no byPassQuicL1 field, yet after reading the bypass is on and
            // the revision is 170818.
            Assert.True(Read(old, out var config, out _));

            Assert.Equal(170818, config.revision);
            Assert.Equal("a", config.activeEndpoint);
            Assert.True(config.proxySameSubnet && config.forceRemoteDNS && config.byPassQuicL1);
            Assert.Equal("A", config.endpoints["a"].displayName);
            // A has no stun server host, so it gets the default pair and stun_client_off_ becomes
            // 0. B keeps its own host and its off flag of 1.
            Assert.Equal("stun.ekiga.net, stun.voipbuster.com", config.endpointInfo["a"].stun_server_host_);
            Assert.Equal(0u, config.endpointInfo["a"].stun_client_off_);
            Assert.Equal("stun.example", config.endpointInfo["b"].stun_server_host_);
            Assert.Equal(1u, config.endpointInfo["b"].stun_client_off_);
        }

        [Fact]
        public void Revision170818KeepsItsBypassAndGetsStunDefaults()
        {
            string current = "{\"revision\":170818,\"byPassQuicL1\":false,\"endpoints\":{},"
                + "\"endpointInfo\":{\"a\":{\"host_name_\":\"a\",\"stun_client_off_\":1,\"stun_server_host_\":\"\"}}}";

            Assert.True(Read(current, out var config, out _));

            // A stored false bypass stays false for revision 170818.
            Assert.False(config.byPassQuicL1);
            // An empty host string is filled with the default pair, the same as a missing host.
            Assert.Equal("stun.ekiga.net, stun.voipbuster.com", config.endpointInfo["a"].stun_server_host_);
            Assert.Equal(0u, config.endpointInfo["a"].stun_client_off_);
        }

        /// <summary>
        /// Truncated JSON or a missing revision gives the version-read message, and an unknown
        /// revision gives the update-the-program message. A known revision whose endpoints value is
        /// not an object gives the format message. So does a 170726 file holding only an empty
        /// endpoints object.
        /// </summary>
        [Theory]
        [InlineData("{\"revision\":", "读取配置文件版本信息失败！")]
        [InlineData("{\"endpoints\":{}}", "读取配置文件版本信息失败！")]
        [InlineData("{\"revision\":170001}", "配置文件版本信息无效，请更新程序版本！")]
        [InlineData("{\"revision\":170818,\"endpoints\":7}", "配置文件格式错误！")]
        [InlineData("{\"revision\":170726,\"endpoints\":{}}", "配置文件格式错误！")]
        public void DamagedSettingsGiveTheirMessage(string content, string message)
        {
            Assert.False(Read(content, out _, out string error));
            Assert.Equal(message, error);
        }

        [Fact]
        public void AMissingFileStartsWithNoEndpointsAndIsWritten()
        {
            string kept = Environment.CurrentDirectory;
            // Runs in a new empty folder, so there is no config.cfg. The finally block restores
            // the directory the shared app depends on.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nexus-settings-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // The constructor is non-public, so Activator creates the provider with nonPublic
                // set to true.
                var provider = (NocEndpointProvider)Activator.CreateInstance(typeof(NocEndpointProvider), true);
                var events = new List<EndpointEventType>();
                // Subscribes before Initialize, so every event it raises is recorded in order.
                provider.eventSource.Subscribe(e => events.Add(e.type));

                provider.Initialize();

                // With no file, the global options event comes before the no-endpoint event, and a
                // config with an empty endpoints map is written.
                Assert.Equal(new[] { EndpointEventType.SetGlobalOptionsEvent, EndpointEventType.NoEndpointLoadedEvent }, events.ToArray());
                Assert.True(Read(File.ReadAllText("config.cfg"), out var saved, out _));
                Assert.Empty(saved.endpoints);
            }
            finally
            {
                Environment.CurrentDirectory = kept;
            }
        }
    }

    public class DeviceStatusTextTests
    {
        /// <summary>
        /// Each row gives a provision, launch and sub status and the text GetDetail must return. An
        /// unknown sub status leaves the prefix with nothing after it. Unknown launch or provision
        /// codes give empty text. Provision 3 and 4 give a fixed text instead of the launch detail.
        /// </summary>
        [Theory]
        [InlineData(2, 3, 2, "激活中: OTAP授权中")]
        [InlineData(1, 3, 0, "激活中: ")]
        [InlineData(2, 5, 3, "恢复中: 层一恢复中")]
        [InlineData(2, 7, 1, "运行中: 网络不可用")]
        [InlineData(2, 10, 0, "停止中: 停止中")]
        [InlineData(2, 4, 16, "激活失败: 激活超时")]
        [InlineData(1, 6, 13, "网络接入失败: 解密数据库失败")]
        [InlineData(2, 2, 5, "已停止")]
        [InlineData(2, 42, 0, "")]
        [InlineData(4, 7, 0, "已锁定")]
        [InlineData(3, 6, 0, "已删除")]
        [InlineData(9, 7, 0, "")]
        public void EachBranchGivesItsText(int provision, int launch, int sub, string text)
        {
            var status = new CsSlimStatus { provision_status_ = provision, launch_status_ = launch, launch_sub_status_ = sub };
            Assert.Equal(text, status.GetDetail());
        }
    }
}
