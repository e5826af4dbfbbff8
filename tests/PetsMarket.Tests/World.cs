using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PetsMarket.Tests
{
    /// <summary>
    /// The stand-in's world is static: each test starts from an empty one, with saved files in a
    /// folder of its own.
    /// </summary>
    public abstract class World : IDisposable
    {
        protected World()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "PetsMarket.Tests", Guid.NewGuid().ToString()));
            Application.ResetWorld();
        }

        public void Dispose()
        {
            Application.ResetWorld();
        }

        /// <summary>
        /// Runs frames of a tenth of a second for that many seconds.
        /// </summary>
        protected static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 10f); i++)
            {
                Application.RunFrame(0.1f);
            }
        }

        /// <summary>
        /// Runs frames until the condition holds, failing after that many seconds.
        /// </summary>
        protected static void RunUntil(Func<bool> condition, float seconds)
        {
            float end = Time.time + seconds;
            while (!condition())
            {
                Assert.True(Time.time < end, "timed out");
                Application.RunFrame(0.1f);
            }
        }
    }
}
