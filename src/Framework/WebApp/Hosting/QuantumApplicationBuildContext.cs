/*
 * Carries the bootstrap logger, an item dictionary, the host environment and the configuration
 * gathered while the application is built. Validate checks these four in that fixed order and
 * throws for the first one still null, so call it only once all four are set.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace Quantum.Framework.WebApp.Hosting
{
    /// <summary>
    /// What the application build has gathered so far.
    /// </summary>
    public class QuantumApplicationBuildContext
    {
        public ILogger BootstrapLogger { get; set; }

        public IDictionary<string, object> Items { get; set; }

        public IHostEnvironment HostEnvironment { get; set; }

        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Throws when a member is still missing.
        /// </summary>
        public void Validate()
        {
            // The chained conditionals stop at the first null. With only Items set, missing is
            // BootstrapLogger, although HostEnvironment and Configuration are null too.
            var missing = BootstrapLogger == null ? nameof(BootstrapLogger)
                : Items == null ? nameof(Items)
                : HostEnvironment == null ? nameof(HostEnvironment)
                : Configuration == null ? nameof(Configuration)
                : null;
            // For example, the message reads "QuantumApplicationBuildContext.BootstrapLogger is
            // not set."
            if (missing != null)
                throw new InvalidOperationException($"{nameof(QuantumApplicationBuildContext)}.{missing} is not set.");
        }
    }
}
