namespace Quantum.Framework.WorkContexts
{
    /// <summary>
    /// Holds the process's framework context.
    /// </summary>
    public static class QuantumContexts
    {
        public static IQuantumContext Context { get; } = new QuantumContext();
    }
}
