using Microsoft.Extensions.Hosting;
using Quantum.Framework.Infrastructure;
using Quantum.Framework.Infrastructure.TypeFinders;

namespace Quantum.Framework.WebApp.Hosting
{
    /// <summary>
    /// Framework set-up of a host builder.
    /// </summary>
    public static class QuantumApplicationHostBuilderExtensions
    {
        /// <summary>
        /// Sets the process-wide type finder when none is set yet.
        /// </summary>
        public static IHostBuilder QuantumApplicationConfig(this IHostBuilder hostBuilder, QuantumApplicationBuildContext quantumApplicationBuildContext)
        {
            Singleton<ITypeFinder>.Instance ??= new AppDomainTypeFinder();
            return hostBuilder;
        }
    }
}
