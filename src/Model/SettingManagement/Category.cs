/*
 * Holds one category of a device: its ID, which also names the settings section its entries came
 * from; its display index; and the entries that ReadEntries built from that section.
 */
using QualeNia.Model.SettingManagement.Entry;
using System.Collections.Generic;

namespace QualeNia.Model.SettingManagement
{
    /// <summary>
    /// カテゴリ情報
    /// </summary>
    public class Category
    {
        public string ID { get; private set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Index { get; private set; }

        public List<IEntry> Entries { get; private set; }

        public Category(string id, int index, List<IEntry> entries)
        {
            this.ID = id;
            this.Index = index;
            this.Entries = entries;
        }
    }
}
