/*
 * Code behind the mobile-setup dialog, whose layout comes from its XAML. The OK button only closes
 * the window.
 */
using System.Windows;

namespace QualeNia.View
{
    /// <summary>
    /// モバイルセットアップのQRコードダイアログ
    /// </summary>
    public partial class MobileLinkDialogView : Window
    {
        public MobileLinkDialogView()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
