/*
 * Adds, through AddLogging, a logger provider that writes log entries into the ITestOutputHelper
 * registered in the same container.
 */
using Meziantou.Extensions.Logging.Xunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit.Abstractions;

namespace Quantum.Framework.Testing
{
    /// <summary>
    /// Logging into the ITestOutputHelper registered in the same container.
    /// </summary>
    public static class XunitLoggingServiceExtensions
    {
        public static IServiceCollection AddXunitLogging(this IServiceCollection services)
        {
            // The factory resolves the helper only when the provider is first built. The helper
            // may therefore be registered after this call, but if none is registered, resolving
            // loggers throws.
            return services.AddLogging(logging => logging.Services.AddSingleton<ILoggerProvider>(
                serviceProvider => new XUnitLoggerProvider(serviceProvider.GetRequiredService<ITestOutputHelper>())));
        }
    }
}
