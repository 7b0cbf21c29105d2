/*
 * User control that launches the program described by its bound ExecuteData when clicked, then
 * logs the launch. The click handler starts the process with ExecutePath and ExecuteCmd. For the
 * ScannerAndCameras entry on 64-bit Windows, it turns off WOW64 file-system redirection around the
 * start. It then reads the model name and interface from the registry through BribeVex and passes
 * them to AppLogLib. A Win32Exception, such as for a missing program, is ignored silently; other
 * failures show error 30000 with the exception text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace QualeNia.View
{
    /// <summary>
    /// ExecuteButton.xaml の相互作用ロジック
    /// </summary>
    public partial class ExecuteButton : UserControl
    {
        /// <summary>
        /// Registered as a dependency property so a XAML binding can set it. No default is given,
        /// so it is null until bound.
        /// </summary>
        public static readonly DependencyProperty ExecuteDataProperty =
            DependencyProperty.Register("ExecuteData", 
                                        typeof(ViewModel.MainViewModel.ExecuteInfo),
                                        typeof(ExecuteButton));

        public ExecuteButton()
        {
            InitializeComponent();
        }

        public ViewModel.MainViewModel.ExecuteInfo ExecuteData
        {
            get { return (ViewModel.MainViewModel.ExecuteInfo)GetValue(ExecuteDataProperty); }
            set { SetValue(ExecuteDataProperty, value); }
        }


        private void Execute_Click(object sender, RoutedEventArgs e)
        {
            Process process = null;
            try
            {
                string cmd = ExecuteData.ExecuteCmd;
                // A null argument string is replaced by an empty one before Process.Start.
                if(string.IsNullOrEmpty(cmd))
                {
                    cmd = string.Empty;
                }

                if(string.Equals(ExecuteData.ExecuteKeyName, "ScannerAndCameras", StringComparison.OrdinalIgnoreCase))
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        IntPtr oldStatus = new IntPtr();

                        // Redirection is switched off for the calling thread only. If switching
                        // fails, nothing is started and no error is shown, though the launch is
                        // still logged.
                        if (Wow64DisableWow64FsRedirection(ref oldStatus))
                        {
                            try
                            {
                                process = Process.Start(ExecuteData.ExecutePath, cmd);
                            }
                            finally
                            {
                                // Reverted in finally so later file access on this thread is
                                // redirected again, even when Process.Start throws.
                                Wow64RevertWow64FsRedirection(oldStatus);
                            }
                        }
                    }
                    else
                    {
                        process = Process.Start(ExecuteData.ExecutePath, cmd);
                    }
                }
                else
                {
                    process = Process.Start(ExecuteData.ExecutePath, cmd);
                }

                // Logging runs only after a start without exception. A Win32Exception from
                // Process.Start skips it.
                string modelName = BribeVex.GetModelName(ExecuteData.ModelIFKey);
                string interfaceType = BribeVex.GetInterface(ExecuteData.ModelIFKey);
                AppLogLib.Logging(modelName, ExecuteData.ExecuteKeyName, interfaceType, ExecuteData.ModelIFKey);
            }
            catch (Win32Exception)
            {
                ; // 起動するソフトが存在しない場合、なにもしない
            }
            catch (Exception ex) 
            {           
                // The newline and exception message are appended to the code, so the dialog shows
                // them after "CODE : ". A null ExecuteData also ends up here.
                QualeNia.Program.ErrorMessage.DisplayErrorMessage(
                    QualeNia.Program.ErrorMessage.OpenConstants.ERR_LAUNCH_APP 
                    + Environment.NewLine + ex.Message);
            }
            finally
            {
                if(process != null)
                {
                    // Close releases the Process object's resources; the launched program keeps
                    // running.
                    process.Close();
                }
            }
        }

        [DllImport("kernel32.dll")]
        public static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);
        [DllImport("kernel32.dll")]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);
    }
}
