using System;
using System.Collections.Generic;
using System.Linq;

namespace Quantum.Framework.Infrastructure.TypeFinders
{
    /// <summary>
    /// Finds classes by reflection over the assemblies loaded in the current AppDomain.
    /// </summary>
    public class AppDomainTypeFinder : ITypeFinder
    {
        /// <summary>
        /// Concrete classes assignable to T.
        /// </summary>
        public IEnumerable<Type> FindClassesOfType<T>()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly => assembly.GetTypes())
                .Where(type => type.IsClass && !type.IsAbstract && typeof(T).IsAssignableFrom(type))
                .ToList();
        }
    }
}
