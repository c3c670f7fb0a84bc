using System;
using System.IO;

using Assets.Scripts.Shared.DebugTools;

using Xunit;

namespace Game.Tests
{
    public class LooseComponentsTests
    {
        [Fact]
        public void TimeStampLoggerWritesATimingFileForEachTag()
        {
            var folder = Path.Combine(Path.GetTempPath(), "timestamps-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            TimeStampLogger.InitInstance(folder);

            TimeStampLogger.Start("#Loading");
            TimeStampLogger.Register("#Loading", "levels read");
            TimeStampLogger.Stop("#Loading");

            var log = File.ReadAllText(folder + "ts_Loading.txt");
            Assert.Contains("#Loading - Monitoring started", log);
            Assert.Contains("levels read", log);
        }
    }
}
