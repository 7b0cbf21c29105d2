/*
 * Builds the content of the mobile link dialog. It pulls the series value out of the argument
 * string its service received, picks a target address from it, and renders that address once, in
 * the constructor, as a QR code image. The message text is chosen on each read by the same series
 * test, so the text and the code stay matched.
 */
using QualeNia.Model;
using QualeNia.ViewControl;
using GalaSoft.MvvmLight;
using System;
using System.Windows.Media;
using ZXing;
using ZXing.Common;
using ZXing.Presentation;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace QualeNia.ViewModel
{
    public class MobileLinkDialogViewModel : ViewModelBase
    {
        private ApplicationService appSvc = ApplicationService.GetInstance();
        private MobileLinkDialogService mobileLinkDialogService;

        public ImageSource CodeSource { get; private set; }

        public string OKButtonName
        {
            get { return appSvc.LangResource["OKButton"]; }
        }

        public MobileLinkDialogViewModel(MobileLinkDialogService mobileLinkDialogService)
            : base()
        {
            this.mobileLinkDialogService = mobileLinkDialogService;
            var series = GetOption(mobileLinkDialogService.Arguments, "/Series=");
            CodeSource = CodeCreate(series);
        }

        /// <summary>
        /// Splits on single spaces and returns the rest of the first token that starts with the
        /// option name, ignoring case. For "/x /Series=ab1" and "/Series=" it returns "ab1"; when
        /// no token matches it returns null.
        /// </summary>
        string GetOption(string arguments, string command)
        {
            var splitArguments = arguments.Split(new[] { ' ' });

            foreach (var argument in splitArguments)
            {
                if (argument.StartsWith(command, StringComparison.OrdinalIgnoreCase))
                {
                    return argument.Substring(command.Length);
                }
            }
            return null;
        }

        private static ImageSource CodeCreate(string seriesParam)
        {
            //URI作成
            string MOBILE_URL = string.Empty;
            // Series values are compared exactly and case-sensitively, unlike the option name. Two
            // known values map to fixed addresses; any other value, including null, takes the
            // default address.
            if (string.Equals(seriesParam, "ih21a"))
            {
                MOBILE_URL = "https://s.example/lputilqr";
            }
            else if (string.Equals(seriesParam, "ih19i"))
            {
                MOBILE_URL = "https://s.example/sublputilqr";
            }
            else
            {
                MOBILE_URL = "https://setup.example/?s=ut";
                // A non-empty unknown series is appended as query parameters; null or empty leaves
                // the default address unchanged.
                if (!string.IsNullOrEmpty(seriesParam))
                {
                    MOBILE_URL += "&p=" + seriesParam + "&w=0";
                }
            }

            // Renders a 111 by 111 QR code with medium error correction as a WPF image.
            return new ZXing.Presentation.BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Height = 111,
                    Width = 111,
                    ErrorCorrection = ErrorCorrectionLevel.M
                },
            }.Write(MOBILE_URL);
        }

        public string MobileLinkTitle
        {
            get
            {
                return appSvc.LangResource["MobileSetup"];
            }
        }
        public string MobileLinkMsg
        {
            get
            {
                // Parses Arguments again on each read instead of caching the series.
                var series = GetOption(mobileLinkDialogService.Arguments, "/Series=");
                if (string.Equals(series, "ih21a"))
                {
                    return appSvc.LangResource["MobileSetup_MSG2"];
                }
                else if (string.Equals(series, "ih19i"))
                {
                    return appSvc.LangResource["MobileSetup_MSG3"];
                }
                else
                {
                    return appSvc.LangResource["MobileSetup_MSG"];
                }
            }
        }

    }
}
