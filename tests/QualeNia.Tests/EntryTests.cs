/*
 * Checks that ProgramLink.Run starts a process with the entry's path and arguments, and that a
 * failed start comes back as a RunResult instead of an exception.
 */
using QualeNia.Model.SettingManagement.Entry;
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace QualeNia.Tests
{
    [Collection("QualeNia")]
    public class EntryTests
    {
        [Fact]
        public void RunStartsTheProgramAtPathWithArguments()
        {
            string marker = Path.Combine(Path.GetTempPath(), "QualeNia.Tests." + Guid.NewGuid().ToString("N"));

            var result = new ProgramLink("Touch", "/usr/bin/touch", marker).Run();

            Assert.True(result.Succeed);
            Assert.Null(result.Ex);
            // Run does not wait for the process, so this polls up to 100 times at 100 ms, about
            // ten seconds.
            for (int i = 0; i < 100 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
            File.Delete(marker);
        }

        [Fact]
        public void RunReportsAMissingPathWithoutThrowing()
        {
            // WebLink inherits Run unchanged from ProgramLink.
            var result = new WebLink("Download_Link", "/nonexistent/QualeNia/setup", string.Empty).Run();

            Assert.False(result.Succeed);
            Assert.NotNull(result.Ex);
        }
    }
}
