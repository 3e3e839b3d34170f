/*
 * Builds a host of the test's own, with LoadXunitLogging applied and the test's ITestOutputHelper
 * registered as a singleton, then logs one message through it. The test makes no assertion, so it
 * passes whenever building the host and logging do not throw.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quantum.Framework.WebTest;
using Xunit;
using Xunit.Abstractions;

namespace Quantum.Framework.Example
{
    /// <summary>
    /// xUnit logging on a host of the test's own.
    /// </summary>
    public class HostLoggingTests
    {
        private readonly ITestOutputHelper _testOutputHelper;

        public HostLoggingTests(ITestOutputHelper testOutputHelper)
        {
            _testOutputHelper = testOutputHelper;
        }

        [Fact]
        public void HostLogsIntoTestOutput()
        {
            var hostBuilder = Host.CreateDefaultBuilder();
            hostBuilder.LoadXunitLogging();
            // ConfigureServices callbacks run only inside Build, so the helper is in the
            // collection when the container is made.
            hostBuilder.ConfigureServices(services => services.AddSingleton(_testOutputHelper));
            using var host = hostBuilder.Build();

            host.Services.GetRequiredService<ILogger<HostLoggingTests>>().LogInformation("Logged by a host of the test's own");
        }
    }
}
