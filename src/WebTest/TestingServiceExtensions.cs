/*
 * Lets a host builder add xUnit logging; the registration is deferred to ConfigureServices, so it
 * runs only when the host is built.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.Testing;

namespace Quantum.Framework.WebTest
{
    public static class TestingServiceExtensions
    {
        public static void LoadXunitLogging(this IHostBuilder hostBuilder)
        {
            hostBuilder.ConfigureServices((context, services) =>
            {
                services.AddXunitLogging();
            });
        }
    }
}
