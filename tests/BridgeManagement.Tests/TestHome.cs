using BridgeManagement.Setttings;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeManagement.Tests
{
    /// <summary>
    /// CommonClass keeps its files under $HOME: the tests get a fresh home before it is first touched.
    /// </summary>
    internal static class TestHome
    {
        /// <summary>
        /// Runs once as the test assembly loads, before any test.
        /// </summary>
        [ModuleInitializer]
        internal static void UseTemporaryHome()
        {
            // The GUID gives each run an empty directory.
            string home = Path.Combine(Path.GetTempPath(), "gabm-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }

        /// <summary>Removes every file the program keeps, as on a first start.</summary>
        public static void Reset()
        {
            // The check avoids an exception when nothing has been saved yet.
            if (Directory.Exists(CommonClass.basePath))
                Directory.Delete(CommonClass.basePath, true);
        }
    }
}
