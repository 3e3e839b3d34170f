/*
 * Pairs a service scope with the work context resolved from it. The class does not dispose the
 * scope, so whoever creates it must dispose it.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// A service scope with its work context.
    /// </summary>
    public class WorkContextScope
    {
        public WorkContextScope(IServiceScope serviceScope, IWorkContextCore workContext)
        {
            ServiceScope = serviceScope;
            WorkContext = workContext;
        }

        public IServiceScope ServiceScope { get; }

        public IWorkContextCore WorkContext { get; }
    }
}
