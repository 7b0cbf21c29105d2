using System;

namespace QualeNia.Model.SettingManagement.Entry
{
    /// <summary>
    /// 起動結果
    /// </summary>
    public class RunResult
    {
        public bool Succeed { get; private set; }

        /// <summary>
        /// 起動に失敗した例外 (null when Succeed)
        /// </summary>
        public Exception Ex { get; private set; }

        public RunResult(bool succeed, Exception ex)
        {
            this.Succeed = succeed;
            this.Ex = ex;
        }
    }
}
