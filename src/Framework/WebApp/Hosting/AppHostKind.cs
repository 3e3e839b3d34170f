namespace Quantum.Framework.WebApp.Hosting
{
    /// <summary>
    /// What kind of host the application runs in.
    /// </summary>
    public enum AppHostKind
    {
        UnitTestAppHost
    }
}
