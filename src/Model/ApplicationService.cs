/*
 * Holds the launcher's process-wide state: a language table, the devices read from the .ini
 * settings files beside the program, and the user's last device and per-device category choice.
 * GetInstance creates the single instance on first use. AppInitialize fills the state by loading
 * the language table, then the device list, then the last selection, and each load replaces its
 * collection, so calling it again reloads all three. AppFinalize writes the selection back to a
 * per-user file under the local application data folder, and Logging passes each use of an entry
 * on to the usage logger.
 */
using QualeNia.Model.SettingManagement;
using QualeNia.Model.SettingManagement.Entry;
using QualeNia.Program;
using SetupCommonLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QualeNia.Model
{
    /// <summary>
    /// アプリケーションの基盤 (singleton): language resource, device list and the last selection.
    /// </summary>
    public class ApplicationService
    {
        /// <summary>
        /// Created by the first GetInstance call and returned by every later one.
        /// </summary>
        private static ApplicationService instance;

        /// <summary>
        /// 言語リソース
        /// </summary>
        public Dictionary<string, string> LangResource { get; private set; }

        /// <summary>
        /// 設定ファイルから読み込んだデバイス一覧
        /// </summary>
        public List<Device> DeviceList { get; private set; }

        /// <summary>
        /// 選択中のデバイスID
        /// </summary>
        public string SelectionTargetDevice { get; set; }

        /// <summary>
        /// デバイスIDごとの選択中のカテゴリID
        /// </summary>
        public Dictionary<string, string> SelectionTargetCategories { get; private set; }

        private ApplicationService()
        {
            this.LangResource = new Dictionary<string, string>();
            this.DeviceList = new List<Device>();
            // Ignoring case lets a device ID that differs only in case find its saved category, so
            // "mfl-1000 usb" finds the value stored under "MFL-1000 USB"; LoadLastSelection
            // replaces this dictionary with one using the same comparer.
            this.SelectionTargetCategories = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public static ApplicationService GetInstance()
        {
            // The constructor is private, so this is the only place an instance is made.
            return instance ?? (instance = new ApplicationService());
        }

        /// <summary>
        /// 初期化. A missing Resource.dat or settings file leaves the lists empty; App reports it.
        /// </summary>
        public void AppInitialize()
        {
            this.LoadLangResource();
            this.LoadDeviceList();
            this.LoadLastSelection();
        }

        /// <summary>
        /// 正常終了時の後始末: the last selection is saved for the next start.
        /// </summary>
        public void AppFinalize()
        {
            // Kept outside the program's folder, where every .ini counts as a settings file.
            Directory.CreateDirectory(Path.GetDirectoryName(LastSelectionFilePath));
            // Each indexer assignment writes the file at once; as IniFileTests shows, assigning
            // null removes the key.
            var iniFile = new IniFile(LastSelectionFilePath);
            iniFile[InConstants.SECTION_LAST_SELECTION, InConstants.KEY_DEVICE] = this.SelectionTargetDevice;
            // Only assignment is done, so keys already in the file's section but absent from the
            // dictionary stay there.
            foreach (var item in this.SelectionTargetCategories)
            {
                iniFile[InConstants.SECTION_CATEGORIES, item.Key] = item.Value;
            }
        }

        /// <summary>
        /// エントリの使用をログに記録する. The device ID is the model IF key.
        /// </summary>
        public void Logging(string entryId, string deviceId)
        {
            // The same device ID is used for the registry lookups and as the last logged field.
            AppLogLib.Logging(BribeVex.GetModelName(deviceId), entryId, BribeVex.GetInterface(deviceId), deviceId);
        }

        private void LoadLangResource()
        {
            // The language ID that ErrorMessage reports chooses which part of Resource.dat is
            // read.
            this.LangResource = new LangResourceProvider(
                LangResourceService.GetLangResourceFilePath(), ErrorMessage.GetLangID()).GetResource();
        }

        /// <summary>
        /// 設定ファイル (*.ini in the program's folder, one device each) を読み込む
        /// </summary>
        internal void LoadDeviceList()
        {
            // A fresh list keeps a reload from adding to the devices of an earlier load.
            this.DeviceList = new List<Device>();
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Every .ini directly in the program folder becomes one device; subfolders are not
            // searched.
            foreach (var file in Directory.GetFiles(exeDir, "*.ini", SearchOption.TopDirectoryOnly))
            {
                var iniFile = new IniFile(file);
                // A missing ID key reads as an empty string, as IniFileTests shows for any missing
                // key.
                var device = new Device(iniFile[InConstants.SECTION_DEVICE, InConstants.KEY_ID]);
                foreach (var category in iniFile.EnumKeyValues(InConstants.SECTION_CATEGORIES))
                {
                    // Each key in Categories names a category and a section of its entries, and
                    // its value is the display index, so "IPS=3" gives category IPS, index 3, with
                    // the entries of section [IPS]. int.Parse throws on a value that is not a
                    // number, and the exception leaves this method.
                    device.Categories.Add(new Category(category.Key, int.Parse(category.Value), ReadEntries(iniFile, category.Key)));
                }
                this.DeviceList.Add(device);
            }
        }

        /// <summary>
        /// カテゴリのエントリを読み込む. Each key is an entry ID and its value is "kind|path|arguments".
        /// </summary>
        private static List<IEntry> ReadEntries(IniFile iniFile, string categoryId)
        {
            var entries = new List<IEntry>();
            foreach (var item in iniFile.EnumKeyValues(categoryId))
            {
                var values = item.Value.Split('|');
                string path = values.Length > 1 ? values[1] : string.Empty;
                string arguments = values.Length > 2 ? values[2] : string.Empty;
                // Split always returns at least one element, so values[0] exists. The kind is
                // matched exactly, and any other kind, including an empty one, becomes a
                // ProgramLink.
                switch (values[0])
                {
                    case InConstants.KIND_WEB_LINK:
                        entries.Add(new WebLink(item.Key, path, arguments));
                        break;
                    case InConstants.KIND_MOBILE_LINK:
                        entries.Add(new MobileLink(item.Key, path, arguments));
                        break;
                    default:
                        entries.Add(new ProgramLink(item.Key, path, arguments));
                        break;
                }
            }
            return entries;
        }

        /// <summary>
        /// 前回終了時の選択を読み込む
        /// </summary>
        internal void LoadLastSelection()
        {
            // On the first start the file does not exist, and the reads below give no categories.
            var iniFile = new IniFile(LastSelectionFilePath);
            this.SelectionTargetDevice = iniFile[InConstants.SECTION_LAST_SELECTION, InConstants.KEY_DEVICE];
            // If the file holds two keys that differ only in case, this constructor throws,
            // because the comparer treats them as duplicates.
            this.SelectionTargetCategories = new Dictionary<string, string>(
                iniFile.EnumKeyValues(InConstants.SECTION_CATEGORIES), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// For example, LocalApplicationData\QualeNia\LastSelection.ini.
        /// </summary>
        private static string LastSelectionFilePath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    InConstants.APP_DATA_FOLDER,
                    InConstants.FILE_LAST_SELECTION);
            }
        }

        /// <summary>
        /// 定数定義
        /// </summary>
        private static class InConstants
        {
            /// <summary>
            /// Names used in each device settings file. Every key under Categories also names a
            /// section of that file that holds the category's entries.
            /// </summary>
            public const string SECTION_DEVICE = "Device";
            public const string KEY_ID = "ID";
            public const string SECTION_CATEGORIES = "Categories";
            public const string KIND_WEB_LINK = "WebLink";
            public const string KIND_MOBILE_LINK = "MobileLink";

            /// <summary>
            /// Names used in the per-user file. There, Categories maps a device ID to its selected
            /// category ID, not a category to an index.
            /// </summary>
            public const string APP_DATA_FOLDER = "QualeNia";
            public const string FILE_LAST_SELECTION = "LastSelection.ini";
            public const string SECTION_LAST_SELECTION = "LastSelection";
            /// <summary>
            /// Same text as SECTION_DEVICE, but used as a key inside the LastSelection section.
            /// </summary>
            public const string KEY_DEVICE = "Device";
        }
    }
}
