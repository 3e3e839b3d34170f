using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quantum.Framework.ServiceTest;
using Xunit;
using Xunit.Abstractions;

namespace Quantum.Framework.Example
{
    /// <summary>
    /// A small service of the application under test.
    /// </summary>
    public class GreetingService
    {
        public string Greet(string name) => $"Hello, {name}!";
    }

    /// <summary>
    /// A test class as a user writes one: register the services, then resolve them through the work context.
    /// </summary>
    public class GreetingServiceTests : ServiceTestBase
    {
        public GreetingServiceTests(ServiceTestHost serviceTestHost, ITestOutputHelper testOutputHelper)
            : base(serviceTestHost, testOutputHelper)
        {
        }

        protected override void ServiceRegister(IServiceCollection services)
        {
            services.AddSingleton<GreetingService>();
        }

        [Fact]
        public void GreetsByName()
        {
            var greeting = WorkContext.ServiceProvider.GetRequiredService<GreetingService>().Greet("Quantum");

            WorkContext.ServiceProvider.GetRequiredService<ILogger<GreetingServiceTests>>().LogInformation("Greeting: {Greeting}", greeting);
            Assert.Equal("Hello, Quantum!", greeting);
        }
    }
}
