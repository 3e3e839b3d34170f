/*
 * Supplies a fixed host config for test runs that marks the host as a unit-test host.
 * ConfigureQuantumTestAppHostConfig ignores its type parameter and its hostBuilder argument. It
 * stores a new config in the static singleton and returns a separate instance.
 */
using Quantum.Framework.Infrastructure;
using Quantum.Framework.WebApp.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Quantum.Framework.ServiceTest
{
    /// <summary>
    /// 主要的逻辑
    /// 1. 忽略掉 参与启动应用（Lanch  StartUp）的程序集 在 Configuration等之中有影响 为零
    /// 1. 忽略掉字面 程序集 Register Configration等的影响 
    /// </summary>


    internal static class TestHostExtensions
    {

        /// <summary>
        /// 编译的需要修改成自己的
        /// </summary>
        /// <typeparam name="TQuantumAppHostConfig"></typeparam>
        /// <param name="hostBuilder"></param>
        /// <param name="quantumApplicationBuildContext"></param>
        /// <returns></returns>
        internal static IQuantumAppHostConfig ConfigureQuantumTestAppHostConfig<TQuantumAppHostConfig>(this IHostBuilder hostBuilder, QuantumApplicationBuildContext quantumApplicationBuildContext)
            where TQuantumAppHostConfig : IQuantumAppHostConfig
        {

            var quantumAppConfig = new TestEnvQuantumAppHostConfig();
            // The singleton gets its own new instance, not the one returned below.
            Singleton<IQuantumAppHostConfig>.Instance = new TestEnvQuantumAppHostConfig();
            return quantumAppConfig;
        }
        class TestEnvQuantumAppHostConfig : IQuantumAppHostConfig
        {
            /// <summary>
            /// SysId and PathBase both reuse the class name as a fixed string.
            /// </summary>
            public string SysId => nameof(TestEnvQuantumAppHostConfig);

            public int Port => 0;

            public string PathBase => nameof(TestEnvQuantumAppHostConfig);

            public string DefaultMapControllerRoutePattern => string.Empty;

            /// <summary>
            /// This value marks the host as a unit-test host.
            /// </summary>
            public AppHostKind HostKind => AppHostKind.UnitTestAppHost;
        }
    }
}
