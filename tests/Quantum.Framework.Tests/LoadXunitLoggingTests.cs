/*
 * Checks that a host prepared with LoadXunitLogging sends ILogger output to whichever
 * ITestOutputHelper the container holds. It registers a recording helper in place of xUnit's own,
 * logs one message, and searches the recorded text for that message.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quantum.Framework.WebTest;
using System.Text;
using Xunit;
using Xunit.Abstractions;

namespace Quantum.Framework.Tests
{
    public class LoadXunitLoggingTests
    {
        /// <summary>
        /// Keeps what is written, in place of xUnit's own output.
        /// </summary>
        class RecordingOutput : ITestOutputHelper
        {
            public readonly StringBuilder Text = new StringBuilder();

            public void WriteLine(string message) => Text.AppendLine(message);

            /// <summary>
            /// Formats the arguments before recording, so Text holds the finished line.
            /// </summary>
            public void WriteLine(string format, params object[] args) => Text.AppendLine(string.Format(format, args));
        }

        [Fact]
        public void LoggerWritesIntoRegisteredOutput()
        {
            var output = new RecordingOutput();
            var hostBuilder = Host.CreateDefaultBuilder();
            hostBuilder.LoadXunitLogging();
            // Registered under the ITestOutputHelper service type, so the logging set-up resolves
            // this recording instance.
            hostBuilder.ConfigureServices(services => services.AddSingleton<ITestOutputHelper>(output));
            using var host = hostBuilder.Build();

            host.Services.GetRequiredService<ILogger<LoadXunitLoggingTests>>().LogInformation("hello from the host");

            // Uses Contains rather than Equal, because the recorded line can carry more text than
            // the message itself.
            Assert.Contains("hello from the host", output.Text.ToString());
        }
    }
}
