/*
 * Builds the generic host that service tests run against, wiring the application build context,
 * configuration loaders, service provider factory and xUnit logging. BuildServiceTestHost stores
 * the build context and options in static singletons, then registers services in two
 * ConfigureServices passes that run in order during Build. After the build it hands the root
 * provider to the framework context. BootstrapLogger and TestOutputHelper must be set beforehand,
 * since both are read during the build.
 */
using Quantum.Framework.Infrastructure;
using Quantum.Framework.Infrastructure.TypeFinders;
using Quantum.Framework.ServiceProviders;
using Quantum.Framework.Testing;
using Quantum.Framework.WebApp.Hosting;
using Quantum.Framework.WorkContexts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using Xunit.Abstractions;

namespace Quantum.Framework.ServiceTest
{
    public class ServiceTestHost
    {
        public QuantumApplicationBuildContext QuantumApplicationBuildContext { get; private set; }
        public XunitTestLogger BootstrapLogger { get; internal set; }
        public IHost DefaultHost { get; private set; }
        public ITestOutputHelper TestOutputHelper { get; set; }
        public string EnvironmentName { get; set; }
        public ServiceHostBuildOptions Options { get; set; }
        public ServiceTestHost()
        {
            Options = new ServiceHostBuildOptions();
        }
        public void BuildServiceTestHost()
        {
            QuantumApplicationBuildContext = new QuantumApplicationBuildContext();
            // BootstrapLogger is read later in the ConfigureServices callback to log readiness, so
            // it must be non-null before this method runs.
            QuantumApplicationBuildContext.BootstrapLogger = this.BootstrapLogger;
            QuantumApplicationBuildContext.Items = new Dictionary<string, object>();
            //这里为了兼容 原来 launch startup 模式 默认应用程序的启动和结束的一致性。
            Singleton<QuantumApplicationBuildOptions>.Instance = new QuantumApplicationBuildOptions();
            // These singletons are process-wide, so a second build in the same process replaces
            // them.
            Singleton<QuantumApplicationBuildContext>.Instance = QuantumApplicationBuildContext;
            var hostBuilder = Host.CreateDefaultBuilder();
            // Reads Options.EnvironmentName; this method does not use the class's own
            // EnvironmentName property.
            hostBuilder.UseEnvironment(Options.EnvironmentName);
            //Logger 应该归属在 hostBuilder的 Configuration之中
            hostBuilder.QuantumApplicationConfig(QuantumApplicationBuildContext);
            TestHostExtensions.ConfigureQuantumTestAppHostConfig<IQuantumAppHostConfig>(hostBuilder, QuantumApplicationBuildContext);
            Quantum.Framework.Core.NetCore.WebHostV4.Scm7FrameworkServiceExtensions.LoadConfigureAppConfiguration(hostBuilder, QuantumApplicationBuildContext);
            hostBuilder.QuantumApplicationConfig(QuantumApplicationBuildContext);
            hostBuilder.UseServiceProviderFactory(new QuantumServcieProviderFactory());
            // The callback is given the container builder during Build; when it is null nothing is
            // added.
            hostBuilder.ConfigureContainer<Autofac.ContainerBuilder>(containerBuilder => Options.OnAdvancedConfigureService?.Invoke(containerBuilder));
            // 这里 static 的 Singleton<ITypeFinder> Instance 依赖反射绑定 
            hostBuilder.ConfigureServices((hostBuilderContext, services) =>
            {
                // Registers whatever instance the static ITypeFinder singleton holds when this
                // callback runs.
                services.AddSingleton(Singleton<ITypeFinder>.Instance);
                QuantumApplicationBuildContext.HostEnvironment = hostBuilderContext.HostingEnvironment;
                QuantumApplicationBuildContext.Configuration = hostBuilderContext.Configuration;
                //一直到上面配置 QuantumApplication 基本上就可以确定各种配置 包括IConfigration
                //甚至可以确定上面部分 AppSkeleton 信息
                services.AddSingleton<QuantumApplicationBuildContext>(Singleton<QuantumApplicationBuildContext>.Instance);
                //一旦应用程序依赖框架中的 AppSkeletonInfo ,会造成 当前应用程的configuration始终会依赖框架的 , 那么 AppSkeletonInfo 暂时无用了。
                QuantumApplicationBuildContext.Validate();
                QuantumApplicationBuildContext.BootstrapLogger.LogInformation("QuantumApplicationBuildContext inited, ICONFIGRATION IS READY");
            });
            hostBuilder.ConfigureServices(services =>
            {
                // TestOutputHelper is captured when this callback runs during Build, so the value
                // set before the build is the one registered.
                services.AddSingleton<ITestOutputHelper>(TestOutputHelper);
                //支持能够用在测试中的代码 和 不能用在 测试中的代码
                services.AddXunitLogging();
                ((QuantumContext)QuantumContexts.Context).ConfigureServices(services, Singleton<QuantumApplicationBuildContext>.Instance);
                // Test registrations run last, after the framework services, so they can add to
                // those registrations or override them.
                Options.OnConfigureService?.Invoke(services);
            });
            //Commom的配置功能都由测试环境本身来引入
            DefaultHost = hostBuilder.Build();
            // 文档说 放在这里啊， 不然 在 Configure 中无法获取 ServiceProvider的信息。
            ((QuantumContext)QuantumContexts.Context).SetRootServiceProvider(DefaultHost.Services);
        }
    }
}
