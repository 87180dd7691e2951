using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NUnit.Framework;

namespace WOLPowerManager.Tests
{
    /// <summary>Each test runs in a new current folder, where WOLPowerManager.xml is kept.</summary>
    public abstract class InNewFolder
    {
        [SetUp]
        public void NewFolder()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>Puts the sleeper (wol-pc) to sleep until a magic packet for it arrives.</summary>
        protected static void SleeperAsleep()
        {
            Process.Start("bash", "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "stubs", "lan.sh") + "\" sleep").WaitForExit();
        }

        protected static bool SleeperAwake()
        {
            return NetworkOperations.PingHost("sleeper") >= 0;
        }

        protected static bool Within(int seconds, Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
