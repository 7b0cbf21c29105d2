using System;
using System.IO;
using Xunit;

namespace QualeNia.Tests
{
    /// <summary>
    /// Runs the tests one at a time, with Mono's registry and the per-user data folder in a
    /// fresh temporary folder; the profile calls need the kernel32 stand-in preloaded.
    /// </summary>
    public class TestEnvironment
    {
        public TestEnvironment()
        {
            string root = Path.Combine(Path.GetTempPath(), "QualeNia.Tests." + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        }

        /// <summary>
        /// The folder of QualeNia.exe, where its Resource.dat and Launcher.ini are copied.
        /// </summary>
        public static string ProgramFolder
        {
            get { return Path.GetDirectoryName(typeof(QualeNia.Model.ApplicationService).Assembly.Location); }
        }
    }

    [CollectionDefinition("QualeNia", DisableParallelization = true)]
    public class QualeNiaCollection : ICollectionFixture<TestEnvironment>
    {
    }
}
