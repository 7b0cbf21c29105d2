using QualeNia.Program;
using System.Collections.Generic;

namespace QualeNia.Model
{
    /// <summary>
    /// エラーメッセージ: Resource.dat's ErrMsg followed by the error's code, as ErrorMessage shows it.
    /// </summary>
    public static class ErrorMessageService
    {
        public enum ErrorType
        {
            LangResource,
            SettingFile,
            CantRunTool
        }

        /// <summary>
        /// Used when Resource.dat or its ErrMsg for the language is missing.
        /// </summary>
        private const string DefaultMessage = "An error has occurred.";

        private static readonly Dictionary<ErrorType, string> codes = new Dictionary<ErrorType, string>()
        {
            {ErrorType.LangResource, ErrorMessage.OpenConstants.ERR_RES_NOT_FOUND},
            {ErrorType.SettingFile, ErrorMessage.OpenConstants.ERR_INI_NOT_FOUND},
            {ErrorType.CantRunTool, ErrorMessage.OpenConstants.ERR_LAUNCH_APP},
        };

        public static string Get(ErrorType errorType)
        {
            return ErrorMessage.GetErrorMessage(codes[errorType], DefaultMessage);
        }
    }
}
