using System;

namespace Quantum.Framework
{
    /// <summary>
    /// The context of one unit of work, bound to a service scope.
    /// </summary>
    public interface IWorkContextCore
    {
        /// <summary>
        /// The services of the scope this context belongs to.
        /// </summary>
        IServiceProvider ServiceProvider { get; }
    }
}
