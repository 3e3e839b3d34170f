/*
 * Gives xUnit test classes a built host and a per-test scope carrying a work context. The
 * constructor attaches the test's registration overrides to the shared fixture's option callbacks.
 * InitTestHost then builds the host only when the fixture has none yet, runs InitService on the
 * root provider, creates a scope with a work context and passes it to StartupService. Dispose
 * releases that scope.
 */
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Quantum.Framework.Testing;
using System;
using Xunit;
using Xunit.Abstractions;

namespace Quantum.Framework.ServiceTest
{
    /// <summary>
    /// One ServiceTestHost fixture is shared by all tests in a class, so the host is built once and
    /// reused. Each test instance disposes its own scope.
    /// </summary>
    public abstract class ServiceTestBase : IClassFixture<ServiceTestHost>, IDisposable
    {
        private IWorkContextCore _currentWorkContext;
        private IServiceScope _currentServiceScope;
        protected ServiceTestHost TestHost { get; }

        protected IWorkContextCore WorkContext => _currentWorkContext;
        public ServiceTestBase(ServiceTestHost serviceTestHost, ITestOutputHelper testOutputHelper)
        {
            serviceTestHost.BootstrapLogger = XunitTestLogger.Create(testOutputHelper);
            serviceTestHost.TestOutputHelper = testOutputHelper;
            // Handlers are added with +=, so each test instance made on the same fixture adds
            // another subscription; only those present when the host is built have any effect.
            serviceTestHost.Options.OnConfigureService += ServiceRegister;
            serviceTestHost.Options.OnAdvancedConfigureService += AdvanedServiceRegister;
            TestHost = serviceTestHost;
            InitTestHost();
        }
        /// <summary>
        /// 配置一些参数
        /// </summary>
        /// <param name="options"></param>
        protected virtual void ConfigureServiceHostBuildOptions(ServiceHostBuildOptions options)
        {

        }
        /// <summary>
        /// WebApplication 默认的配置
        /// </summary>
        /// <param name="services"></param>
        protected virtual void ServiceRegister(IServiceCollection services)
        {

        }
        /// <summary>
        /// 高级注册配置 可以试用 AutoFac  Use 方法等等
        /// </summary>
        /// <param name="services"></param>
        protected virtual void AdvanedServiceRegister(ContainerBuilder services)
        {

        }
        protected virtual void InitService(IServiceProvider rootServiceProvider)
        {
        }
        /// <summary>
        /// 类似launch StartUP
        /// </summary>
        /// <param name="workContext"></param>
        protected virtual void StartupService(IWorkContext workContext)
        {

        }
        /// <summary>
        /// Static, so one lock is shared by every subclass and fixture in the process.
        /// </summary>
        private static object _initLocker = new object();
        void InitTestHost()
        {
            if (_currentWorkContext != null)
                return;

            lock (_initLocker)
            {
                if (_currentWorkContext == null)
                {
                    //考虑整个环境只会启动一次
                    if (TestHost.DefaultHost == null)
                    {
                        // Runs before the build so an override can change Options, such as
                        // EnvironmentName; it is skipped once the fixture already has a host.
                        ConfigureServiceHostBuildOptions(TestHost.Options);
                        TestHost.BuildServiceTestHost();
                    }
                    //在这里只能确定ROOT 不知道具体的 ScopeProvider这块
                    InitService(TestHost.DefaultHost.Services);
                    //直接用这个吧。ScopeProvider统一化
                    var scope = WorkContexts.WorkContextScopeCreateExtensions.CreateScopeWithWorkContext(TestHost.DefaultHost.Services);
                    _currentServiceScope = scope.ServiceScope;
                    _currentWorkContext = scope.WorkContext;

                    // The context is cast with as, so StartupService receives null if the created
                    // work context does not implement IWorkContext.
                    StartupService(scope.WorkContext as IWorkContext);
                }
            }
        }

        public void Dispose()
        {
            // Disposes only this test's scope; the fixture's host stays alive for the next test.
            _currentServiceScope?.Dispose();
        }
    }
}
