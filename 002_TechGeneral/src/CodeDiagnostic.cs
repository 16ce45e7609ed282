/*
 * Times code: the stopwatch starts in the constructor, and Dispose stops it and logs the elapsed
 * milliseconds, so a using block brackets the work.
 */
using System;
using System.Diagnostics;

namespace Tech.General
{
    public class CodeDiagnostic : IDisposable
    {
        private readonly string Name;
        private readonly ILogger Logger;
        private readonly Stopwatch StopWatch = new Stopwatch();

        /// <summary>
        /// Uses whichever global Log.Logger is current at construction time.
        /// </summary>
        public CodeDiagnostic(string name) : this(name, Log.Logger)
        {
        }

        public CodeDiagnostic(string name, ILogger logger)
        {
            this.Name = name;
            this.Logger = logger;
            this.StopWatch.Start();
        }

        public void Dispose()
        {
            this.StopWatch.Stop();

            // Sent as a verbose Info, so a ConsoleLogger built with false drops it.
            this.Logger.Info($"CodeDiagnostic. Executed {Name} in {StopWatch.ElapsedMilliseconds} ms.");
        }
    }
}
