/*
 * Checks IniFile against a temporary file for each test object, deleted by Dispose. Reads ignore
 * case in names, trim spaces, keep "=" inside values and skip comments. Writes update keys in
 * place, append new keys and sections, and remove a key set to null.
 */
using SetupCommonLib;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace QualeNia.Tests
{
    [Collection("QualeNia")]
    public class IniFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new object for each test, so each test gets its own file name.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "QualeNia.Tests." + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(this.path);
        }

        [Fact]
        public void ReadsKeysSectionsAndSectionNames()
        {
            File.WriteAllText(this.path, "; comment\r\n[First]\r\nName = two words \r\nArgs=/Series=ih21a\r\n\r\n[Second]\r\nKey=3\r\n");
            var iniFile = new IniFile(this.path);

            Assert.Equal("two words", iniFile["first", "NAME"]);
            // A missing key reads as an empty string, not null.
            Assert.Equal(string.Empty, iniFile["First", "Missing"]);
            Assert.Equal(
                new Dictionary<string, string> { { "Name", "two words" }, { "Args", "/Series=ih21a" } },
                iniFile.EnumKeyValues("First"));
            Assert.Empty(iniFile.EnumKeyValues("Missing"));
            Assert.Equal(new[] { "First", "Second" }, iniFile.EnumSections());
            // A missing file gives no sections instead of throwing.
            Assert.Empty(new IniFile(this.path + ".missing").EnumSections());
        }

        [Fact]
        public void WritesAKey()
        {
            File.WriteAllText(this.path, "[First]\nA=1\nB=2\n\n[Second]\nC=3\n");
            var iniFile = new IniFile(this.path);

            iniFile["First", "A"] = "changed";
            iniFile["First", "New"] = "added";
            iniFile["Second", "C"] = null;
            iniFile["Third", "D"] = "4";

            // The removed key's [Second] header stays behind, and the new [Third] section is
            // appended at the end.
            Assert.Equal("[First]\nA=changed\nB=2\nNew=added\n\n[Second]\n[Third]\nD=4\n", File.ReadAllText(this.path));
        }
    }
}
