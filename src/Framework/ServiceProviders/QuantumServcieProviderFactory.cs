using Autofac.Extensions.DependencyInjection;

namespace Quantum.Framework.ServiceProviders
{
    /// <summary>
    /// The framework's service provider factory: Autofac as container.
    /// </summary>
    public class QuantumServcieProviderFactory : AutofacServiceProviderFactory
    {
    }
}
