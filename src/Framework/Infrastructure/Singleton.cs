namespace Quantum.Framework.Infrastructure
{
    /// <summary>
    /// One process-wide instance of T.
    /// </summary>
    public static class Singleton<T>
    {
        public static T Instance { get; set; }
    }
}
