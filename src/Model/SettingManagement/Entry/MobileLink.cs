namespace QualeNia.Model.SettingManagement.Entry
{
    /// <summary>
    /// モバイルセットアップ: its Arguments carry the "/Series=" that the QR code dialog reads.
    /// </summary>
    public class MobileLink : ProgramLink
    {
        public MobileLink(string id, string path, string arguments)
            : base(id, path, arguments)
        {
        }
    }
}
