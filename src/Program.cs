/*
 * Starts the desktop application by installing handlers for unhandled exceptions, showing a modal
 * startup form with version text, then running the main Shell window. Exceptions escaping Main are
 * logged, and the adapter cache is cleaned in every case.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.UI;

namespace IMotionPlus
{
    /// <summary>
    /// 应用程序入口
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 是否为开发用户。
        /// </summary>
        public const bool IsDevelopUser = false;

        /// <summary>
        /// 程序入口方法。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                // Must run before any window is created; CatchException sends UI-thread exceptions
                // to the ThreadException handler.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += Application_ThreadException;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                MessageBoxEx.EnableGlass = false;
                var mes = $"Version:{Application.ProductVersion}({Lang.GetText("User Version")})";
                // ShowDialog blocks, so the Shell is built only after the startup form closes.
                new StartupForm(mes).ShowDialog();

                {
                    Shell form = new Shell();
                    // Gives the error dialogs raised by the handlers an owner window.
                    TaskDialogEx.Owner = form;
                    Application.Run(form);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.GetChainMessage(" => "), LogLevel.Higher);
            }
            finally
            {
                // Runs whether Run returns normally or an exception was logged.
                AdapterManagement.CleanCache();
            }
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Reports the innermost exception rather than any wrapper.
            var error = e.Exception.GetBaseException();
            LogHelper.Error(error.Message, LogLevel.Higher);
            TaskDialogEx.Error(error.Message, error.StackTrace);
        }

        private static async void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A non-Exception object is not reported.
            if (e.ExceptionObject is Exception ex)
            {
                var error = ex.GetBaseException();
                LogHelper.Error(error.Message, LogLevel.Higher);
                TaskDialogEx.Error(error.Message, error.StackTrace);
            }
        }
    }
}
