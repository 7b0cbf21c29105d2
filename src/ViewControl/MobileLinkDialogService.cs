/*
 * Opens the mobile link dialog modally over the main window and passes the caller's argument
 * string to its view model through the public Arguments field. Dismiss closes the window from the
 * latest Show call and does nothing before one.
 */
using System.Windows;
using QualeNia.View;
using QualeNia.ViewModel;

namespace QualeNia.ViewControl
{
    public class MobileLinkDialogService
    {
        private Window window;
        public string Arguments = string.Empty;

        public void Show(string arguments)
        {
            // Must be set before the view model is built, because its constructor reads Arguments
            // to choose the code it renders.
            Arguments = arguments;
            window = CreateWindow();
            window.DataContext = new MobileLinkDialogViewModel(this);
            window.ShowDialog();
        }

        public void Dismiss()
        {
            if (window != null)
            {
                window.Close();
            }
        }

        private static Window CreateWindow()
        {
            return new MobileLinkDialogView
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false,
            };
        }
    }
}
