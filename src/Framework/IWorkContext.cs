namespace Quantum.Framework
{
    /// <summary>
    /// The work context that application code receives.
    /// </summary>
    public interface IWorkContext : IWorkContextCore
    {
    }
}
