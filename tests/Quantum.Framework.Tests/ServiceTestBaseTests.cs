/*
 * Tests ServiceTestBase through a subclass of it. The subclass overrides the hooks for the service
 * collection and for the Autofac container builder. It stores what the init and startup hooks
 * receive, so the tests can compare those values with the host's root services and with the test's
 * WorkContext. Further instances built inside tests check scope isolation and host sharing across
 * classes. The remaining tests check the testing environment settings and Validate's message.
 */
using Autofac;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.Infrastructure.TypeFinders;
using Quantum.Framework.ServiceTest;
using Quantum.Framework.WebApp.Hosting;
using System;
using System.Collections.Generic;
using Xunit;
using Xunit.Abstractions;

namespace Quantum.Framework.Tests
{
    public class ServiceTestBaseTests : ServiceTestBase
    {
        /// <summary>
        /// Registers nothing. It is used only to build a host from a second class.
        /// </summary>
        class OtherTestClass : ServiceTestBase
        {
            public OtherTestClass(ServiceTestHost serviceTestHost, ITestOutputHelper testOutputHelper)
                : base(serviceTestHost, testOutputHelper)
            {
            }
        }

        class CollectionService { }

        class ContainerService { }

        /// <summary>
        /// Registered as scoped, so two different scopes must yield two different instances.
        /// </summary>
        class ScopedService { }

        private readonly ITestOutputHelper _testOutputHelper;
        /// <summary>
        /// The tests expect the hooks to have filled these two fields before any test method runs.
        /// </summary>
        private IServiceProvider _initServiceProvider;
        private IWorkContext _startupWorkContext;

        public ServiceTestBaseTests(ServiceTestHost serviceTestHost, ITestOutputHelper testOutputHelper)
            : base(serviceTestHost, testOutputHelper)
        {
            // Kept so that tests can build further instances of this class on the same host.
            _testOutputHelper = testOutputHelper;
        }

        protected override void ServiceRegister(IServiceCollection services)
        {
            services.AddSingleton<CollectionService>();
            services.AddScoped<ScopedService>();
        }

        protected override void AdvanedServiceRegister(ContainerBuilder services)
        {
            services.RegisterType<ContainerService>();
        }

        protected override void InitService(IServiceProvider rootServiceProvider)
        {
            _initServiceProvider = rootServiceProvider;
        }

        protected override void StartupService(IWorkContext workContext)
        {
            _startupWorkContext = workContext;
        }

        [Fact]
        public void RegistrationsAndHooksReachTheTest()
        {
            Assert.NotNull(WorkContext.ServiceProvider.GetService<CollectionService>());
            Assert.NotNull(WorkContext.ServiceProvider.GetService<ContainerService>());
            // InitService is expected to receive the root provider of the default host, not a
            // scope's provider.
            Assert.Same(TestHost.DefaultHost.Services, _initServiceProvider);
            // StartupService is expected to receive this instance's own work context.
            Assert.Same(WorkContext, _startupWorkContext);
        }

        [Fact]
        public void EachTestGetsItsOwnScope()
        {
            // A second instance on the same host starts as the next test would. Its scope must
            // differ, so the scoped services differ.
            var nextTest = new ServiceTestBaseTests(TestHost, _testOutputHelper);

            Assert.NotSame(WorkContext.ServiceProvider.GetService<ScopedService>(), nextTest.WorkContext.ServiceProvider.GetService<ScopedService>());
        }

        [Fact]
        public void ScopesComeFromTheClassOwnHostAfterAnotherClassBuildsItsHost()
        {
            // After another class builds its own host, a new instance of this class must still
            // resolve this class's singleton from its own host.
            new OtherTestClass(new ServiceTestHost(), _testOutputHelper);
            var nextTest = new ServiceTestBaseTests(TestHost, _testOutputHelper);

            Assert.NotNull(nextTest.WorkContext.ServiceProvider.GetService<CollectionService>());
        }

        [Fact]
        public void HostIsSetUpForTesting()
        {
            var services = WorkContext.ServiceProvider;

            Assert.Equal("Testing", services.GetRequiredService<IHostEnvironment>().EnvironmentName);
            Assert.Equal(AppHostKind.UnitTestAppHost, services.GetRequiredService<IQuantumAppHostConfig>().HostKind);
            Assert.Contains(typeof(ServiceTestBaseTests), services.GetRequiredService<ITypeFinder>().FindClassesOfType<ServiceTestBase>());
            // The value is expected to come from the environment-specific settings file that the
            // Testing environment name selects.
            Assert.Equal("from appsettings.Testing.json", services.GetRequiredService<IConfiguration>()["Sample:Greeting"]);
        }

        [Fact]
        public void ValidateNamesTheMissingMember()
        {
            // Only Items is set, so Validate stops at BootstrapLogger, the first member it checks.
            var context = new QuantumApplicationBuildContext { Items = new Dictionary<string, object>() };

            var exception = Assert.Throws<InvalidOperationException>(context.Validate);

            Assert.Contains(nameof(QuantumApplicationBuildContext.BootstrapLogger), exception.Message);
        }
    }
}
