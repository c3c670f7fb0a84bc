/*
 * Runs two components outside any level. One is the particle effect's self-destruct, timed with
 * the host's wait command. The other is TimeStampLogger, which writes a timing file per tag into
 * the folder given to InitInstance.
 */
using System;
using System.IO;

using Assets.Scripts.Shared.DebugTools;

using UnityEngine;

using Xunit;

using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class LooseComponentsTests
    {
        [Fact]
        public void AutoDestructEffectGoesOnceItsParticlesHaveEndedButNotOnTheBoardsEffects()
        {
            var host = TestPlayer.Start();
            var effect = new GameObject("Effect");
            effect.AddComponent<ParticleSystem>();
            effect.AddComponent<CFX_AutoDestructShuriken>();
            var boardEffect = (GameObject)Object.Instantiate(Resources.Load("Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_EnemyDeathSkull"));

            // After 0.6 seconds the effect must still exist, and after 1.6 it must be gone; a
            // destroyed Unity Object converts to false. The board's skull effect has no such
            // component added and must still be there.
            host.Execute("wait 0.6");
            Assert.True(effect);
            host.Execute("wait 1");
            Assert.False(effect);
            Assert.True(boardEffect);
        }

        [Fact]
        public void TimeStampLoggerWritesATimingFileForEachTag()
        {
            // A fresh folder per run keeps older files out of the check. The trailing separator
            // matters because the file path below is built by plain concatenation.
            var folder = Path.Combine(Path.GetTempPath(), "timestamps-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            TimeStampLogger.InitInstance(folder);

            TimeStampLogger.Start("#Loading");
            TimeStampLogger.Register("#Loading", "levels read");
            TimeStampLogger.Stop("#Loading");

            // The tag #Loading gives the file name ts_Loading.txt, without the hash sign.
            var log = File.ReadAllText(folder + "ts_Loading.txt");
            Assert.Contains("#Loading - Monitoring started", log);
            Assert.Contains("levels read", log);
        }
    }
}
