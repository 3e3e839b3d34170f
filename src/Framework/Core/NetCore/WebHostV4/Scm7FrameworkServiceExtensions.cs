using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.WebApp.Hosting;
using System;
using System.IO;

namespace Quantum.Framework.Core.NetCore.WebHostV4
{
    /// <summary>
    /// Loading of the application's configuration.
    /// </summary>
    public static class Scm7FrameworkServiceExtensions
    {
        /// <summary>
        /// Adds the optional appsettings.json and appsettings.{environment}.json that lie beside the application.
        /// </summary>
        public static IHostBuilder LoadConfigureAppConfiguration(this IHostBuilder hostBuilder, QuantumApplicationBuildContext quantumApplicationBuildContext)
        {
            return hostBuilder.ConfigureAppConfiguration((context, configuration) => configuration
                .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true)
                .AddJsonFile(Path.Combine(AppContext.BaseDirectory, $"appsettings.{context.HostingEnvironment.EnvironmentName}.json"), optional: true));
        }
    }
}
