/*
 * Holds the settings ServiceTestHost reads when building its host: the environment name and two
 * service-registration callbacks.
 */
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Quantum.Framework.ServiceTest
{
    public class ServiceHostBuildOptions
    {
        public string EnvironmentName { get; set; } = "Testing";

        public Action<IServiceCollection> OnConfigureService { get; set; }

        public Action<ContainerBuilder> OnAdvancedConfigureService { get; set; }
    }
}
