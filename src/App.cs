/*
 * Starts the launcher only when its executable lies under the 32-bit Program Files folder and no
 * other process holds the named mutex. It then initializes ApplicationService, requires the
 * language resource file and at least one .ini file next to the executable, and shows MainWindow
 * with a new MainViewModel. Each failed check ends the process with its own ApplicationExitCode.
 * OnExit runs the cleanup, AppFinalize plus releasing the mutex, only for exit code 0.
 */
using QualeNia.Model;
using QualeNia.ViewModel;
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace QualeNia
{
    public partial class App : Application
    {
        public enum ApplicationExitCode
        {
            SuccessfulExit = 0,
            MultipleStartUpExit = 1,
            FailedToInitialize = 2,
            FailedToStartup = 3
        }

        /// <summary>
        /// 排他制御用のMutex
        /// </summary>
        private Mutex mutex = new Mutex(false, "QualeNia");

        /// <summary>
        /// アプリケーションの基盤
        /// </summary>
        private ApplicationService appSvc = ApplicationService.GetInstance();

        protected override void OnStartup(StartupEventArgs e)
        {
            // Program Files (x86) 配下から起動されていなければ終了
            string exeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string programFilesDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            // Without the trailing separator, a sibling folder such as C:\Program Files (x86)
            // Tools would also pass the prefix test below.
            if (!programFilesDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                programFilesDir = programFilesDir + Path.DirectorySeparatorChar.ToString();
            }
            if (!exeDir.StartsWith(programFilesDir, StringComparison.OrdinalIgnoreCase))
            {
                // The mutex is closed and nulled before Shutdown. The nonzero code keeps OnExit
                // from calling OnSuccessfulExit, so the null field is never used. Shutdown only
                // requests the end, so the return is what stops the rest of startup.
                this.mutex.Close();
                this.mutex = null;
                this.Shutdown((int)ApplicationExitCode.FailedToStartup);
                return;
            }

            // 複数起動は終了
            base.OnStartup(e);
            if (IsMultipleStartUp())
            {
                // WaitOne failed, so this process never owned the mutex. It only closes its
                // handle, because ReleaseMutex would need ownership.
                this.mutex.Close();
                this.mutex = null;
                this.Shutdown((int)ApplicationExitCode.MultipleStartUpExit);
                return;
            }

            this.appSvc.AppInitialize();    // 初期化

            // 必要なファイルが無い
            if (!ExistsLangResource())
            {
                // These checks follow AppInitialize, and their FailedToInitialize code means
                // OnExit skips AppFinalize and the mutex release.
                MessageBox.Show(ErrorMessageService.Get(ErrorMessageService.ErrorType.LangResource));
                this.Shutdown((int)ApplicationExitCode.FailedToInitialize);
                return;
            }
            if (!ExistsSettingFile())
            {
                MessageBox.Show(ErrorMessageService.Get(ErrorMessageService.ErrorType.SettingFile));
                this.Shutdown((int)ApplicationExitCode.FailedToInitialize);
                return;
            }

            MainWindow window = new MainWindow()
            {
                DataContext = new MainViewModel()
            };
            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // 正常終了の場合のみ
            if (e.ApplicationExitCode == (int)ApplicationExitCode.SuccessfulExit)
            {
                this.OnSuccessfulExit();
            }
            base.OnExit(e);
        }

        /// <summary>
        /// ランチャの複数起動が行われているか
        /// </summary>
        private bool IsMultipleStartUp()
        {
            try
            {
                // A zero timeout tests without blocking. True means this process now owns the
                // mutex and is the only instance, so the result is inverted.
                return (this.mutex.WaitOne(0, false) == false);
            }
            catch (AbandonedMutexException)
            {
                // A previous instance ended while owning it; the wait still made this process the owner.
                return false;
            }
        }

        /// <summary>
        /// 正常終了時に行う後始末
        /// </summary>
        private void OnSuccessfulExit()
        {
            this.appSvc.AppFinalize();
            this.mutex.ReleaseMutex();
            this.mutex.Close();
        }

        /// <summary>
        /// 言語リソースファイルの存在確認
        /// </summary>
        private bool ExistsLangResource()
        {
            return File.Exists(LangResourceService.GetLangResourceFilePath());
        }

        /// <summary>
        /// 設定ファイルの存在確認
        /// </summary>
        private bool ExistsSettingFile()
        {
            // ファイル一覧を取得
            string[] files = Directory.GetFiles(
                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                "*.ini",    // .ini
                SearchOption.TopDirectoryOnly); // フォルダ直下

            // 1つでもあれば
            return (files != null && files.Length > 0);
        }
    }
}
