using Microsoft.Extensions.DependencyInjection;
using System;

namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// Creation of service scopes together with their work context.
    /// </summary>
    public static class WorkContextScopeCreateExtensions
    {
        public static WorkContextScope CreateScopeWithWorkContext(this IServiceProvider serviceProvider)
        {
            var serviceScope = serviceProvider.CreateScope();
            return new WorkContextScope(serviceScope, serviceScope.ServiceProvider.GetRequiredService<IWorkContextCore>());
        }
    }
}
