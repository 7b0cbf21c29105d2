/*
 * Information dialog window that shows an icon from the application resources and closes when its
 * button is clicked. A left mouse press on its background posts a message to its own window
 * handle. At construction, the icon is converted from a System.Drawing icon handle into a WPF
 * image source, after which the handle and the icon object are released.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Interop;

namespace QualeNia.View
{
    /// <summary>
    /// アプリケーション一覧スクリーンのInfoメッセージ
    /// </summary>
    public partial class InformationDialogView : Window
    {
        public InformationDialogView()
        {
            InitializeComponent();
            // Must follow InitializeComponent so that IconImage exists.
            SetIcon();
        }

        /// <summary>
        /// アイコンセット
        /// </summary>
        private void SetIcon()
        {
            System.Drawing.Icon icon = QualeNia.Properties.Resources.BU_icon_32bit;
            IntPtr hIcon = icon.Handle;
            // The image source is built from the handle before the handle is released below, so
            // these steps must stay in this order.
            ImageSource iconSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            DeleteObject(hIcon);

            icon.Dispose();
            icon = null;

            IconImage.Source = iconSource;
        }

        /// <summary>
        /// Infoメッセージ系ウィンドウ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //マウスが左ボタンで押下された時の処理
        private void Wall_MouseLeftButtonDown( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            // The handle is available here because a mouse press means the window is already
            // shown. PostMessage queues the message and returns without waiting.
            PostMessage( hWnd, 0xA1, (IntPtr)0x0002, IntPtr.Zero);
        }

        /// <summary>
        /// GDIオブジェクトを削除する
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        [DllImport("user32.dll" )]
        public static extern bool PostMessage(
           IntPtr hWnd,
           uint Msg,
           IntPtr wParam,
           IntPtr lParam );
    }
}
