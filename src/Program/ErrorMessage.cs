/*
 * Builds and shows localized error messages. GetLangID reads the language ID from a local-machine
 * registry value. GetErrorMessage looks up the ErrMsg entry in that language's section of the
 * resource file beside the assembly, falls back to a caller-given default, and appends the error
 * code. DisplayErrorMessage shows the result in a message box only when some text was found.
 */
using System;
using System.Windows;
using System.IO;
using System.Reflection;
using SetupCommonLib;

namespace QualeNia.Program
{
    public class ErrorMessage
    {
        /// <summary>
        /// 出力文言を取得
        /// </summary>
        public static void DisplayErrorMessage(string errId)
        {
            // Because the default is null, nothing is shown when the resource file or its ErrMsg
            // entry is missing.
            string message = GetErrorMessage(errId, null);
            if (message != null)
            {
                System.Windows.Forms.MessageBox.Show(message);
            }
        }

        /// <summary>
        /// アプリ使用言語 (LangID) を取得
        /// </summary>
        public static int GetLangID()
        {
            // Returns 0 when the key or value is absent or the value is not an int, which then
            // selects section "0".
            return HandleRegistry.GetLocalMachineRegistryValue<int>(
                                           InConstants.REG_KEY_BRMFLPRO,
                                           "LangID");
        }

        /// <summary>
        /// 出力文言を取得: ErrMsg for the LangID, else defaultMessage, with the code appended;
        /// null when neither is there.
        /// </summary>
        public static string GetErrorMessage(string errId, string defaultMessage)
        {
            int langId = GetLangID();
            string message = defaultMessage;

            var resourcePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                InConstants.FILE_RESOURCE);

            if (File.Exists(resourcePath))
            {
                IniFile iniFile = new IniFile(resourcePath);
                // The indexer returns an empty string when the section or key is missing, so the
                // default message is kept.
                string resourceMessage = iniFile[langId.ToString(), InConstants.KEY_ERR_MSG];

                // LangID=アプリ使用言語でReource.datからメッセージを取得 
                if (!string.IsNullOrEmpty(resourceMessage))
                {
                    message = resourceMessage;
                }
            }
            if (string.IsNullOrEmpty(message))
            {
                return null;
            }
            // Example: "Cannot start." with errId "30000" gives "Cannot start.", then a newline,
            // then "CODE : 30000".
            return message + Environment.NewLine + "CODE : " + errId;
        }

        /// <summary>
        /// Error codes for callers. ERR_LAUNCH_APP is passed with a newline and exception text
        /// appended, so that text appears after "CODE : ".
        /// </summary>
        public static class OpenConstants 
        {
            /// <summary>
            /// Resource.datが存在しない場合のエラーコード
            /// </summary>
            public const string ERR_RES_NOT_FOUND        = "10000";

            /// <summary>
            /// Launcher.iniが存在しない場合のエラーコード
            /// </summary>
            public const string ERR_INI_NOT_FOUND        = "20000";

            /// <summary>
            /// アプリケーション起動エラー
            /// </summary>
            public const string ERR_LAUNCH_APP = "30000";

        }


        /// <summary>
        /// 定数定義
        /// </summary>
        private static class InConstants
        {
            /// <summary>レジストリキーのパス</summary>
            public const string REG_KEY_BRMFLPRO = @"SOFTWARE\Rendatix\Rendatix MFL-Pro";

            /// <summary>めっせージを格納したファイル</summary>
            public const string FILE_RESOURCE    = "Resource.dat";

            /// <summary>エラーメッセージ</summary>
            public const string KEY_ERR_MSG      = "ErrMsg";


        }
    }
}
