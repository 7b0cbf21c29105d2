namespace QualeNia.Model.SettingManagement
{
    /// <summary>
    /// 特別な扱いをするカテゴリID
    /// </summary>
    public static class CategoryID
    {
        /// <summary>
        /// A single IPSLINK entry shown by its own view
        /// </summary>
        public const string IPS = "IPS";
    }
}
