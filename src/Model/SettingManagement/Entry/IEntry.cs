namespace QualeNia.Model.SettingManagement.Entry
{
    /// <summary>
    /// エントリ情報
    /// </summary>
    public interface IEntry
    {
        string ID { get; }

        string Path { get; }

        string Arguments { get; }

        /// <summary>
        /// エントリを起動する. A failure is returned, not thrown.
        /// </summary>
        RunResult Run();
    }
}
