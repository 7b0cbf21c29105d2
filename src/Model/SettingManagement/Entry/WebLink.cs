namespace QualeNia.Model.SettingManagement.Entry
{
    /// <summary>
    /// ダウンロードリンク: Path is a URL, opened by the shell.
    /// </summary>
    public class WebLink : ProgramLink
    {
        public WebLink(string id, string path, string arguments)
            : base(id, path, arguments)
        {
        }
    }
}
