using System.IO;
using System.Reflection;

namespace QualeNia.Model
{
    /// <summary>
    /// 言語リソースファイル (Resource.dat) の情報
    /// </summary>
    public static class LangResourceService
    {
        /// <summary>
        /// 説明文のリソースIDでエントリIDの後に付く文字列
        /// </summary>
        public const string DescriptionSuffix = "_Desc";

        /// <summary>
        /// 言語リソースファイルのパス (beside the program)
        /// </summary>
        public static string GetLangResourceFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resource.dat");
        }
    }
}
