namespace Quantum.Framework.WebApp.Hosting
{
    /// <summary>
    /// The settings of the host an application runs in.
    /// </summary>
    public interface IQuantumAppHostConfig
    {
        string SysId { get; }

        int Port { get; }

        string PathBase { get; }

        string DefaultMapControllerRoutePattern { get; }

        AppHostKind HostKind { get; }
    }
}
