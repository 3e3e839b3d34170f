using System;

namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// The work context of one service scope.
    /// </summary>
    public class WorkContext : IWorkContext
    {
        public WorkContext(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public IServiceProvider ServiceProvider { get; }
    }
}
