using System;
using System.IO;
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
    }
}
