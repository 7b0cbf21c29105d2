/*
 * Turns an IEntry into the values a view binds to: a localized name, a description with line
 * breaks restored, an icon image and a body type. Name and description come from the shared
 * language resource dictionary, keyed by the entry ID and by the ID plus DescriptionSuffix. The
 * icon is chosen in a fixed order: the static ID table, a system DLL for the scanner entry, the
 * file at the entry's path, then a generic embedded icon. Each choice is turned into a WPF
 * BitmapSource through its icon handle. All values are computed once in the constructor.
 */
using QualeNia.Model;
using QualeNia.Model.SettingManagement;
using QualeNia.Model.SettingManagement.Entry;
using QualeNia.Properties;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace QualeNia.DisplayObject
{
    public class EntryDispObj : ObservableObject
    {
        public enum BodyType
        {
            Normal = 0,         // リンクのみ
            DownloadLink = 1,   // ソフトダウンロードしてインストール
        }

        /// <summary>
        /// エントリ情報
        /// </summary>
        public IEntry Entry { get; private set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 表示するアイコン画像
        /// </summary>
        public object Image { get; private set; }

        /// <summary>
        /// 説明文
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// タイプ
        /// </summary>
        public BodyType Body { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entry">エントリ情報</param>
        public EntryDispObj(IEntry entry)
        {
            // entry and entry.ID must be non-null: a null ID makes the dictionary's ContainsKey
            // throw in GetResourceString and ToUpperInvariant fail in GetIconImage.
            this.Entry = entry;
            this.Name = GetResourceString(entry.ID);
            this.Image = GetIconImage(entry);
            this.Description = GetDescriptionString(entry.ID);
            // Only WebLink instances, including subclasses since "is" matches derived types,
            // become DownloadLink, and every other IEntry maps to Normal.
            this.Body = entry is WebLink ? BodyType.DownloadLink : BodyType.Normal;
        }

        /// <summary>
        /// 表示名称を取得
        /// </summary>
        /// <param name="id">当該エントリのID</param>
        /// <returns>表示名称</returns>
        private static string GetResourceString(string id)
        {
            Dictionary<string, string> langResource = ApplicationService.GetInstance().LangResource;
            // Returns null for an absent key, so Name can be null and GetDescriptionString can
            // test the result without catching exceptions.
            if (!langResource.ContainsKey(id))
            {
                return null;
            }
            return langResource[id];
        }

        /// <summary>
        /// 説明文を取得
        /// </summary>
        /// <param name="id">当該エントリのID</param>
        /// <returns>説明文</returns>
        private static string GetDescriptionString(string id)
        {
            // リソースIDを設定する
            string resourceId = id + LangResourceService.DescriptionSuffix;
            // For an ID "X" the key looked up is "X" followed by DescriptionSuffix. Stored text
            // with a literal backslash and n, such as a\nb, comes back as two lines a and b joined
            // by Environment.NewLine.
            string result = GetResourceString(resourceId);
            // Both a missing key and an empty string map to null, so the view sees a single value
            // for no description.
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            // 改行文字列の変換
            // エスケープされた改行文字列を改行に置き換える
            return result.Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// 表示するアイコン画像を取得
        /// </summary>
        /// <param name="entry"></param>
        /// <returns>アイコン画像</returns>
        private static object GetIconImage(IEntry entry)
        {
            // IDを大文字に変換しておく
            string entryId = entry.ID.ToUpperInvariant();

            // アイコン画像を決定
            if (iconDic.ContainsKey(entryId))   // IDによるアイコンの変更
            {
                // 埋め込みリソースから取得
                return CreateImageFromIcon(iconDic[entryId]);
            }
            else if (string.Equals(entryId, EntryID.SCANNERANDCAMERAS, StringComparison.OrdinalIgnoreCase))    // 特定のWIAアイテムGUIDによるアイコンの変更
            {
                // The branches run in order: an ID found in iconDic wins even when entry.Path
                // exists, the scanner ID comes next, and the embedded generic icon is used only
                // when no earlier rule applies. The table lookup uses the upper-cased ID with the
                // dictionary's default case-sensitive comparer, so a key matches only if it equals
                // that upper-case form. The scanner comparison ignores case. The icon extracted
                // below is created here, so it is passed with true to be disposed after
                // conversion.
                Icon wiaIcon = null;

                // ファイルパスを設定
                string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "sti_ci.dll");

                // リダイレクト抑制
                using (new Wow64Redirection())
                {
                    // WIAデバイスからアイコンを取得
                    // ※ExtractAssociatedIconArchitecture() は指定したアーキテクチャに適したアイコンファイル（.icoファイル）がなかった場合、例外エラーになるため使わない
                    wiaIcon = Icon.ExtractAssociatedIcon(filePath);
                }

                // リダイレクトされないがIconのオブジェクト生成時に取得しているのでOK
                return CreateImageFromIcon(wiaIcon, true);
            }
            else if (File.Exists(entry.Path))   // ファイルが存在する場合
            {
                // ファイルから取得
                return CreateImageFromIcon(Icon.ExtractAssociatedIcon(entry.Path), true);
            }
            else
            {
                // 埋め込みリソースから取得
                return CreateImageFromIcon(Resources.general_icon_32bit);
            }
        }

        /// <summary>
        /// アイコンから表示オブジェクトを作成
        /// </summary>
        /// <param name="icon">アイコン</param>
        /// <returns>作成したイメージ</returns>
        private static object CreateImageFromIcon(Icon icon, bool shouldIconDispose = false)
        {
            // アイコンをハンドルとして取得し、それをオブジェクトに変換
            IntPtr hIcon = icon.Handle;

            // Imageオブジェクトが非対応のため、BitmapSourceに変換
            BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHIcon(
                hIcon,
                System.Windows.Int32Rect.Empty,                         // レンダリングされている画像の全体をあらわす Int32Rect
                BitmapSizeOptions.FromEmptyOptions());  // 画像のスケーリングをするためのパラメータを保持

            // メモリリーク対策
            // CreateBitmapSourceFromHIcon()で呼ばれているGetIconInfo()で作成しているbitmapリソースを解放する
            DeleteObject(hIcon);

            // メモリリーク対策
            // リソース(icon以外も含めて)を開放
            if (shouldIconDispose)
            {
                // Only icons extracted in GetIconImage are disposed. The table's icons are stored
                // once in a static field and reused by every entry with that ID, so disposing them
                // would break the next conversion for that key. iconDic is filled through Add in
                // its collection initializer, so a repeated key would throw when the type is first
                // initialized.
                icon.Dispose();
                icon = null;
            }

            return bitmapSource;
        }
        /// <summary>
        /// DeleteObject from gdi32 takes a GDI handle, and DefaultDllImportSearchPaths limits the
        /// DLL lookup to System32.
        /// </summary>
        [DllImport("gdi32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// IDとIconの対応表
        /// </summary>
        private static Dictionary<string, Icon> iconDic = new Dictionary<string, Icon>()
        {
            {EntryID.UNINSTALL, Resources.unInstall},       /* 1. アンインストール  */
            {EntryID.WEBCONNECT, Resources.WebCnnct},       /* 2. Web Connect   */
            {EntryID.CREATIVECENTER, Resources.cc},         /* 3. クリエイティブセンター */
            {EntryID.MYMIOURL, Resources.mymio},            /* 4. mymio */
            {EntryID.SPECIALSITEURL, Resources.special_site},    /* 5. おすすめ特設サイト */
            {EntryID.OMNIJOIN, Resources.OmniJoin},         /* 6. (OMNIJOIN) */
            {EntryID.RENDATIXONLINE, Resources.BOL},         /* 7. オンラインサービス   */
            {EntryID.USERSGUIDE, Resources.htmlman},        /* 8. ユーザーズガイド  */
            {EntryID.ONLINEREGISTRATION, Resources.regiNew}, /* 9. オンライン登録   */
            {EntryID.GENUINELINK, Resources.supply},        /* 10. Genuineリンク */
            {EntryID.ONLINEFAQ, Resources.support},         /* 11. オンラインFAQ */

            {EntryID.BSC_FINEREADER11PRO, Resources.downloadApp_FineReader},   /* 12. OCRツール(FineReader11PRO)    */
            {EntryID.BSC_FINEREADER12SPRINT, Resources.downloadApp_FineReader},   /* 13. OCRツール(FineReader12SPRINT) */
            {EntryID.BSC_PDFTRANSFORMER, Resources.downloadApp_PDFTransformer},   /* 14. OCRツール(PDF Transformer 5.0) */
            {EntryID.APPSLINK, Resources.downloadSoftwareIcon},   /* 15. ソフトダウンロード */
            {EntryID.BSC_BRADMINLIGHT, Resources.downloadApp},      /*16. BRAdmin Light.  */
            {EntryID.BSC_BRADMINPRO, Resources.downloadApp},   /* 17. BRAdmin Professional 4. */
            {EntryID.BSC_DDW, Resources.downloadApp},       /* 18. Direct Driver Wizard */
            {EntryID.BSC_PAPERPORT14, Resources.downloadApp},      /* 19. ScanSoft PaperPort.  */
            {EntryID.BSC_PAGEMANAGER9, Resources.downloadApp},  /* 20. ScanSoft PageManager */
            {EntryID.BSC_HOMEPAGEPRINT2, Resources.downloadApp},    /* 21. Homepage Print */
            {EntryID.BSC_BSANDWB, Resources.downloadApp},           /* 22. iPrint&Scan (IUD) */
            {EntryID.BSC_IMAGEFOLIO, Resources.downloadApp},       /* 23. Nuance ImageFolio. */
            {EntryID.BSC_ISISDRIVER, Resources.downloadApp},         /* 24. RemoteCaptureISIS9 */
            {EntryID.BSC_BIZCARD6, Resources.downloadApp},          /* 25. Nuance BizCard 6   */
            {EntryID.BSC_YMFILINGENTRY4, Resources.downloadApp},    /* 26. YMF Filing Entry   */
            {EntryID.BSC_POWERPDF, Resources.downloadApp},              /* 27. Admarket PowerPDF  */
            {EntryID.REFERENCEGUIDE, Resources.htmlman},              /* 28. リファレンスガイド */
            {EntryID.EWS, Resources.ews},                               /* 29. EWS*/
            {EntryID.OPEN_MOBILE_LINK, Resources.mobilelink},           /* 30. Open Mobile Link */
            {EntryID.DOWNLOAD_LINK, Resources.DownloadLink},           /* 31. Downloard Link */
            {EntryID.ARTSPIRA, Resources.artspira}, /* 32. ArtSpira */
        };
    }
}
