using System.Collections.Generic;

namespace QualeNia.Model.SettingManagement
{
    /// <summary>
    /// デバイス情報: one settings file. The ID is the device's model IF key.
    /// </summary>
    public class Device
    {
        public string ID { get; private set; }

        /// <summary>
        /// カテゴリ一覧 (in the settings file's order)
        /// </summary>
        public List<Category> Categories { get; private set; }

        public Device(string id)
        {
            this.ID = id;
            this.Categories = new List<Category>();
        }
    }
}
