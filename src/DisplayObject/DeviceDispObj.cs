using QualeNia.Model.SettingManagement;

namespace QualeNia.DisplayObject
{
    public class DeviceDispObj
    {
        /// <summary>
        /// デバイス情報
        /// </summary>
        public Device Device { get; private set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">デバイス情報</param>
        public DeviceDispObj(Device device)
        {
            // Unlike categories and entries, the device ID is shown as it is, with no language
            // resource lookup.
            this.Device = device;

            // デバイスIDを表示に用いる
            this.Name = device.ID;
        }
    }
}
