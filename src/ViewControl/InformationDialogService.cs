/*
 * Opens the information dialog as a modal window centred over the application's main window, and
 * gives its view model a reference back to this service. Dismiss closes the window from the latest
 * Show call and does nothing if Show was never called.
 */
using QualeNia.View;
using QualeNia.ViewModel;
using System.Windows;

namespace QualeNia.ViewControl
{
    public class InformationDialogService
    {
        private Window window;

        public void Show()
        {
            window = CreateWindow();
            window.DataContext = new InformationDialogViewModel(this);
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
            return new InformationDialogView
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false,
            };
        }
    }
}
