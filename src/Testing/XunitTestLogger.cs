using Meziantou.Extensions.Logging.Xunit;
using Microsoft.Extensions.Logging;
using Xunit.Abstractions;

namespace Quantum.Framework.Testing
{
    /// <summary>
    /// ILogger that writes into the output of one xUnit test.
    /// </summary>
    public class XunitTestLogger : XUnitLogger
    {
        public XunitTestLogger(ITestOutputHelper testOutputHelper)
            : base(testOutputHelper, new LoggerExternalScopeProvider(), null)
        {
        }

        public static XunitTestLogger Create(ITestOutputHelper testOutputHelper)
        {
            return new XunitTestLogger(testOutputHelper);
        }
    }
}
