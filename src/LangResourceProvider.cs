/*
 * Loads UI strings for one language from an INI file whose sections are numeric language IDs and
 * whose keys are resource names. GetResource settles which section to use, possibly rewriting
 * LangID, then returns that section's key/value pairs with literal \n sequences turned into
 * newlines. A WPF ObjectDataProvider, found in application resources under "GetResource", exposes
 * the result to views. ChangeCulture updates LangID and refreshes that provider so GetResource
 * runs again.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using System.Globalization;
using QualeNia.Properties;
using System.IO;
using System.Reflection;
using SetupCommonLib;

namespace QualeNia
{
    public class LangResourceProvider
    {
       /// <summary>
       /// Every section lookup goes through this file. The two-argument constructor lets a caller
       /// supply a different path.
       /// </summary>
       public IniFile LangDat;
       public int LangID = InConstants.LANG_ENGLISH;
       /// <summary>
       /// Cached once found. It stays null while there is no WPF Application, and the lookup is
       /// retried on each access until it succeeds.
       /// </summary>
       private static ObjectDataProvider provider;
       
        public LangResourceProvider()
        {
             // The default resource file sits beside the executing assembly.
             var resourcePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                 InConstants.FILE_RESOURCE);
             LangDat = new IniFile(resourcePath);
             LangID = InConstants.LANG_ENGLISH;
        }

        public LangResourceProvider(string resouceFile,int langID)
        {
            LangDat = new IniFile(resouceFile);
            LangID = langID;
        }

        /// <summary>
        /// ビューのリソースを取得する
        /// </summary>
        public Dictionary<string, string> GetResource()
        {

            var tempResourceDic = new Dictionary<string, string>();
            // Section names come back in file order. An absent or empty file gives an empty list.
            var tempList = LangDat.EnumSections();
            if (tempList == null)
            {
                LangID = InConstants.LANG_ENGLISH;
            }
            else
            {
                // First choice: a section whose name parses to exactly LangID. Empty names are
                // skipped, and each other name is parsed as an int.
                if (tempList.FindAll((id) =>
                {
                    if (id.Equals(string.Empty)) return false;
                    else if (int.Parse(id) == LangID) return true;
                    return false;
                }).Count == 0)
                {
                    try
                    {
                        // Second choice: the culture's LCID masked with 0x3FF. Example: 2057
                        // (0x809) masks to 9, so section "9" is used if present. An ID that
                        // CultureInfo rejects throws and falls back to English.
                        var tempCulture = new CultureInfo(LangID);
                        if (tempList.FindAll((id) =>
                        {
                            if (id.Equals(string.Empty)) return false;
                            else if (int.Parse(id) == ((tempCulture.LCID) & InConstants.LANGID_MASK)) return true;
                            return false;
                        }).Count == 0)
                        {
                            LangID = InConstants.LANG_ENGLISH;
                        }
                        else
                        {
                            // LangID is overwritten here, so later calls and ChangeCulture
                            // comparisons see the fallback ID rather than the requested one.
                            LangID = ((tempCulture.LCID) & InConstants.LANGID_MASK);
                        }
                    }
                    catch
                    {
                        LangID = InConstants.LANG_ENGLISH;
                    }
                }
            }

            if (LangID.ToString() != string.Empty)
            {
                // If the chosen section is absent, for example English when the file has no "1033"
                // section, the dictionary stays empty.
                var keyvalues = LangDat.EnumKeyValues(LangID.ToString());
                foreach (string names in keyvalues.Keys)
                {
                    // Resource files store line breaks as the two characters backslash and n; they
                    // become real newlines here.
                    tempResourceDic.Add(names, keyvalues[names].Replace(InConstants.BACKSLASH_N, InConstants.STR_NEW_LINE_CODE));
                }
            }
            return tempResourceDic;
        }

        /// <summary>
        /// Provider変数のアクセス用プロパティを定義する
        /// 親のウィンドウクラスがEnsurePropertyChangedSupportclassにカプセル化されて、
        /// 静的ファクトリメソッドが呼ばれていないので、Application.Currentがnullになっている
        /// </summary>
        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                // Application.Current is null when no WPF Application exists. In that case null is
                // returned instead of FindResource throwing.
                if (provider == null && System.Windows.Application.Current != null)
                    provider = (ObjectDataProvider)System.Windows.Application.Current.
                        FindResource(InConstants.GET_RESOURCE);	// findResourceでProverを見つける
                return provider;
            }
        }

        /// <summary>
        /// カルチャを設定する
        /// 言語が変わったら、ObjectDataproviderはオリジナルリソースを破棄して、新しいResourceを取得しにいく
        /// </summary>
        /// <param name="newLangID"></param>
        public void ChangeCulture(int newLangID)
        {
            // When the ID is unchanged, no refresh happens and the view is not reloaded.
            if (this.LangID != newLangID)
            {
                this.LangID = newLangID;
                // Refresh re-runs the provider's method so the view picks up the new language.
                // Without a WPF Application there is no provider; the next GetResource call reads
                // the new language.
                ResourceProvider?.Refresh();
            }
        }

        /// <summary>
        /// 定数定義
        /// </summary>
        private static class InConstants
        {
            /// <summary>
            /// リソースファイル名
            /// </summary>
            public const string FILE_RESOURCE = "Resource.dat";

            /// <summary>
            /// Resource.datの"\n"
            /// </summary>
            public const string BACKSLASH_N = @"\n";

            /// <summary>
            /// 改行文字コード
            /// </summary>
            public const string STR_NEW_LINE_CODE = "\n";

            /// <summary>
            /// ObjectDataProviderのリソースキー
            /// </summary>
            public const string GET_RESOURCE = "GetResource";

            /// <summary>
            /// Visual Studio 言語 ID マスク
            /// </summary>
            public const int LANGID_MASK = 0x3FF;

            /// <summary>1033(English:"en-US")</summary>
            public const int LANG_ENGLISH        = 1033;
       }
    }
}
