/*
 * Code-behind for the main window. The close and exit buttons both go through CloseWindow, which
 * drops the DataContext before closing. A left press on the title grid posts a message to the
 * window's own handle.
 */
using QualeNia.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace QualeNia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.CloseWindow();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            this.CloseWindow();
        }

        private void CloseWindow()
        {
            this.DataContext = null;
            this.Close();
        }

        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        private void WindowTitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // PostMessage queues the message and returns at once, so this handler finishes before
            // the window processes it.
            PostMessage(new WindowInteropHelper(this).Handle, 0xA1, (IntPtr)2, IntPtr.Zero);
        }
    }
}
