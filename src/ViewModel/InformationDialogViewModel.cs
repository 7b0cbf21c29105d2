/*
 * Supplies the information dialog with an icon bitmap, a version line read from the running
 * assembly's file version resource, and localized button and license header texts. The icon and
 * version text are built once in the constructor. The localized strings are looked up on each read
 * and throw if their key is missing from the language dictionary.
 */
using QualeNia.Model;
using QualeNia.Properties;
using QualeNia.ViewControl;
using GalaSoft.MvvmLight;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace QualeNia.ViewModel
{
    public class InformationDialogViewModel : ViewModelBase
    {
        private ApplicationService appSvc = ApplicationService.GetInstance();
        private InformationDialogService informationDialogService;

        public object IconImage { get; private set; }
        public string VersionInfoString { get; private set; }
        public string OKButtonName
        {
            get { return appSvc.LangResource["OKButton"]; }
        }

        public InformationDialogViewModel(InformationDialogService informationDialogService)
            : base()
        {
            this.informationDialogService = informationDialogService;
            IconImage = GetIconImage();
            VersionInfoString = GetVersionInfoString();
        }

        private static object GetIconImage()
        {
            // Converts the icon resource's handle into a WPF bitmap the view can bind.
            // Each read of the resource gives a new Icon, and disposing it destroys its icon
            // handle. The bitmap keeps its own copy of the pixels.
            var icon = Resources.BU_icon_32bit;
            IntPtr hIcon = icon.Handle;
            var result = Imaging.CreateBitmapSourceFromHIcon(hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();

            return result;
        }

        private static string GetVersionInfoString()
        {
            // Reads the version resource of the file the executing assembly was loaded from.
            var fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            return String.Format("{0} Version {1}{2}{3}",
                fileVersion.FileDescription,
                fileVersion.FileVersion,
                Environment.NewLine,
                fileVersion.LegalCopyright);
        }

        public string LicenseHederString
        {
            get
            {
                return appSvc.LangResource["LicenseHeader"];
            }
        }
    }
}
