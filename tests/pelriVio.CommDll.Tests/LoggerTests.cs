using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace pelriVio.CommDll.Tests
{
    // The logger is one per process: these tests run one after another in this class.
    public class LoggerTests : IDisposable
    {
        private const string Variable = "PELRIVIO_LOG_DIR";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pelriVio.CommDll.Tests", Guid.NewGuid().ToString("N"));
        private readonly Logger logger = new Logger();

        public LoggerTests()
        {
            Environment.SetEnvironmentVariable(Variable, folder);
        }

        public void Dispose()
        {
            logger.Stop();
            Environment.SetEnvironmentVariable(Variable, null);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private string TodaysLog(string dir) =>
            Path.Combine(dir, "pelriVio_" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");

        [Fact]
        public void StartWriteStop()
        {
            Assert.True(logger.Start());
            Assert.True(logger.IsStarted());
            Logger.WriteGlobal("RevitDispatcher.AsyncInvoke", "App.OnStartup");
            logger.Stop();
            Assert.False(logger.IsStarted());
            Logger.WriteGlobal("RevitDispatcher.AsyncInvoke", "not written");

            string[] lines = File.ReadAllLines(TodaysLog(folder));
            Assert.Single(lines);
            Assert.EndsWith(" [RevitDispatcher.AsyncInvoke] App.OnStartup", lines[0]);
        }

        [Fact]
        public void StartFailsWhenTheFolderCannotBeMade()
        {
            Directory.CreateDirectory(folder);
            string blocked = Path.Combine(folder, "file");
            File.WriteAllText(blocked, "");
            Environment.SetEnvironmentVariable(Variable, Path.Combine(blocked, "Logs"));

            Assert.False(logger.Start());
            Assert.False(logger.IsStarted());

            // a started logger keeps the folder it has
            Environment.SetEnvironmentVariable(Variable, folder);
            Assert.True(logger.Start());
            Environment.SetEnvironmentVariable(Variable, Path.Combine(blocked, "Logs"));
            Assert.False(logger.Start());
            Logger.WriteGlobal("LoggerTests", "still written");
            Assert.Contains("still written", File.ReadAllText(TodaysLog(folder)));
        }

        [Fact]
        public void PurgeDeletesOnlyLogFilesOlderThanTheDays()
        {
            Assert.True(logger.Start());
            string old = Path.Combine(folder, "pelriVio_20200101.log");
            string recent = Path.Combine(folder, "pelriVio_20200102.log");
            string other = Path.Combine(folder, "notes.log");
            foreach (string file in new[] { old, recent, other })
            {
                File.WriteAllText(file, "x");
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-10));
            }
            File.SetLastWriteTime(recent, DateTime.Now.AddDays(-2));

            logger.PurgeLogFiles(5);

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            Assert.True(File.Exists(other));
        }
    }
}
