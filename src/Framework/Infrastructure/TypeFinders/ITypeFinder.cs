using System;
using System.Collections.Generic;

namespace Quantum.Framework.Infrastructure.TypeFinders
{
    /// <summary>
    /// Finds the classes that the application's assemblies hold.
    /// </summary>
    public interface ITypeFinder
    {
        IEnumerable<Type> FindClassesOfType<T>();
    }
}
