/*
 * Checks ErrorMessageService.Get against the Resource.dat beside the program. The text comes from
 * the resource for the registry's language, or the default text when the file is absent, followed
 * by a line break, "CODE : " and the error's code.
 */
using Microsoft.Win32;
using QualeNia.Model;
using System;
using System.IO;
using Xunit;

namespace QualeNia.Tests
{
    [Collection("QualeNia")]
    public class ErrorMessageServiceTests
    {
        /// <summary>
        /// The constructor runs before each test, so every test starts with this language ID set.
        /// </summary>
        public ErrorMessageServiceTests()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Rendatix\Rendatix MFL-Pro"))
            {
                key.SetValue("LangID", 1033, RegistryValueKind.DWord);
            }
        }

        [Fact]
        public void EachErrorTypeGivesResourceTextAndItsCode()
        {
            string text = "The operation could not be completed." + Environment.NewLine + "CODE : ";

            // The three error types map to codes 10000, 20000 and 30000.
            Assert.Equal(text + "10000", ErrorMessageService.Get(ErrorMessageService.ErrorType.LangResource));
            Assert.Equal(text + "20000", ErrorMessageService.Get(ErrorMessageService.ErrorType.SettingFile));
            Assert.Equal(text + "30000", ErrorMessageService.Get(ErrorMessageService.ErrorType.CantRunTool));
        }

        [Fact]
        public void WithoutResourceDatTheTextIsTheDefaultWithTheCode()
        {
            string resourceFile = LangResourceService.GetLangResourceFilePath();
            // The file is restored in finally, so later tests still find it even if the assertion
            // fails.
            File.Move(resourceFile, resourceFile + ".away");
            try
            {
                Assert.Equal(
                    "An error has occurred." + Environment.NewLine + "CODE : 10000",
                    ErrorMessageService.Get(ErrorMessageService.ErrorType.LangResource));
            }
            finally
            {
                File.Move(resourceFile + ".away", resourceFile);
            }
        }
    }
}
