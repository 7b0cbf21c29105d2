/*
 * Wraps the Windows private-profile API for one INI file whose path is fixed at construction. The
 * indexer reads or writes a single key through GetPrivateProfileString and
 * WritePrivateProfileString. EnumKeyValues and EnumSections fill an unmanaged buffer with
 * null-separated entries, split it into a dictionary or a list, and free the buffer. No file
 * access happens until one of these members is called, so a missing file shows up only as empty
 * results.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace SetupCommonLib
{
    /// <summary>
    /// INIファイル操作クラス
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        private string FFilePath;

        /// <summary>
        /// コンスタラクタ
        /// </summary>
        /// <param name="filePath">INIファイルのフルパス</param>
        public IniFile(string filePath)
        {
            // The path is stored unchecked and is passed to the profile API on every call.
            this.FFilePath = filePath;
        }

        /// <summary>
        /// 定数定義
        /// </summary>
        private static class InConstants
        {
            /// <summary>パスの最大長</summary>
            public const int MAX_PATH = 256;

            /// <summary>ＩＮＩファイルからReadする時の最大長</summary>
            public const int MAX_SIZE = 1024 * 12;
        }

        /// <summary>
        /// INIファイルからデータを読み取る
        /// </summary>
        /// <param name="lpApplicationName">データを読み取るセクション名</param>
        /// <param name="lpKeyName">データを読み取るキー名</param>
        /// <param name="lpDefault">読み込めなかった場合のデフォルト値</param>
        /// <param name="lpReturnedstring">読込文字を格納するStringBuilder</param>
        /// <param name="nSize">lpReturnedStringのサイズ</param>
        /// <param name="lpFileName">iniファイルのパス</param>
        /// <returns>取得した文字数</returns>
        [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(
            string lpApplicationName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedstring,
            int nSize,
            string lpFileName);

        /// <summary>
        /// INIファイルにデータを書き込む
        /// </summary>
        /// <param name="lpApplicationName">データを書き込むセクション名</param>
        /// <param name="lpKeyName">データを書き込むキー名</param>
        /// <param name="lpstring">書き込み文字</param>
        /// <param name="lpFileName">iniファイルのパス</param>
        /// <returns>書き込みが成功したらゼロ以外の値</returns>
        [DllImport("Kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
        public static extern int WritePrivateProfileString(
            string lpApplicationName,
            string lpKeyName,
            string lpstring,
            string lpFileName);

        #region 拡張関数
        /// <summary>
        /// INIファイルを読むためのプロパティ
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー名</param>
        public string this[string section, string key]
        {
            get
            {
                // Values longer than the 256-character buffer come back truncated.
                StringBuilder ret = new StringBuilder(InConstants.MAX_PATH);
                // The empty-string default makes a missing section or key read as "" rather than
                // null.
                GetPrivateProfileString(section, key, string.Empty, ret, ret.Capacity, this.FFilePath);
                return ret.ToString();
            }

            set
            {
                // Assigning null removes the key, because the profile API treats a null string
                // that way.
                WritePrivateProfileString(section, key, value, this.FFilePath);
            }
        }

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection", CharSet = CharSet.Auto)]
        public static extern uint GetPrivateProfileSection(
            string lpAppName, IntPtr lpReturnedString,
            int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames", CharSet = CharSet.Auto)]
        public static extern uint GetPrivateProfileSectionNames(
            IntPtr lpszReturnBuffer, int nSize, string lpFileName);

        public Dictionary<string, string> EnumKeyValues(string section)
        {
            var tempDic = new Dictionary<string, string>();

            // 24 × 1024 bytes hold exactly MAX_SIZE (12 × 1024) two-byte characters.
            var resultPointer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(1024 * 24);

            try
            {
                var rv = GetPrivateProfileSection(
                    section, resultPointer, InConstants.MAX_SIZE,
                    this.FFilePath);

                if (rv != 0)
                {
                    string key;
                    string value;
                    // rv counts the characters written; dropping the last one removes the final
                    // null separator, so Split yields no trailing empty entry. Example:
                    // "a=1\0b=2\0" with rv 8 becomes "a=1\0b=2", giving two entries.
                    var output = System.Runtime.InteropServices.Marshal.PtrToStringAuto(resultPointer, (int)rv - 1);
                    var values = output.Split('\0');

                    // Every entry must contain '=' and keys must be unique. Otherwise Substring or Add
                    // throws, and the finally below still frees the buffer.
                    foreach (string str in values)
                    {
                        key = str.Substring(0, str.IndexOf("="));
                        // Only the first '=' splits the entry, so a value may itself contain '='.
                        value = str.Substring(str.IndexOf("=") + 1);
                        tempDic.Add(key, value);
                    }
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(resultPointer);
            }

            return tempDic;
        }

        /// <summary>
        /// Returns an empty list, never null, when the file has no sections or cannot be read.
        /// </summary>
        public List<string> EnumSections()
        {
            var tempList = new List<string>();

            var resultPointer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(1024 * 24);

            // Uses the same buffer sizing as EnumKeyValues.
            var rv = GetPrivateProfileSectionNames(resultPointer, InConstants.MAX_SIZE, this.FFilePath);

            if (rv != 0)
            {
                // The last character is dropped for the same reason as in EnumKeyValues.
                var output = System.Runtime.InteropServices.Marshal.PtrToStringAuto(resultPointer, (int)rv - 1);
                tempList.AddRange(output.Split('\0'));
            }

            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(resultPointer);

            return tempList;
        }

        #endregion
    }
}
