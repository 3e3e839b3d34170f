namespace Quantum.Framework.WebApp.Hosting
{
    /// <summary>
    /// Options of the application build.
    /// </summary>
    public class QuantumApplicationBuildOptions
    {
    }
}
