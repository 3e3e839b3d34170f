using Microsoft.Extensions.DependencyInjection;
using Quantum.Framework.Infrastructure;
using Quantum.Framework.WebApp.Hosting;
using System;

namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// Registers the framework's services and keeps the root service provider.
    /// </summary>
    public class QuantumContext : IQuantumContext
    {
        public IServiceProvider RootServiceProvider { get; private set; }

        public void SetRootServiceProvider(IServiceProvider rootServiceProvider)
        {
            RootServiceProvider = rootServiceProvider;
        }

        /// <summary>
        /// Registers the host settings and one work context a scope.
        /// </summary>
        public void ConfigureServices(IServiceCollection services, QuantumApplicationBuildContext quantumApplicationBuildContext)
        {
            services.AddSingleton(Singleton<IQuantumAppHostConfig>.Instance);
            services.AddScoped<WorkContext>();
            services.AddScoped<IWorkContextCore>(serviceProvider => serviceProvider.GetRequiredService<WorkContext>());
            services.AddScoped<IWorkContext>(serviceProvider => serviceProvider.GetRequiredService<WorkContext>());
        }
    }
}
