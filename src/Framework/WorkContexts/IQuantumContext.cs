using System;

namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// The framework's context for the whole process.
    /// </summary>
    public interface IQuantumContext
    {
        IServiceProvider RootServiceProvider { get; }
    }
}
