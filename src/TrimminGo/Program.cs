/*
 * Starts the Windows Forms app on MainForm and routes uncaught exceptions to one error dialog that
 * shows the message and stack trace.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;

namespace velmenex.TrimminGo {
    static internal class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            // The handlers are hooked before Application.Run so errors from the first form are
            // caught too. UI-thread exceptions go to ThreadException, and others go to the
            // domain's UnhandledException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // ExceptionObject need not be an Exception; anything else is ignored without a dialog.
            if (e.ExceptionObject is Exception) {
                showErrorMessage(e.ExceptionObject as Exception);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            showErrorMessage(e.Exception);
        }

        static void showErrorMessage(Exception e) {
            var message = String.Format(
                "予期せぬエラーが発生しました。\nお手数ですが、開発者に例外内容を報告してください。\n\n---\n\n{0}\n\n{1}", 
                e.Message, e.StackTrace);
            MessageBox.Show(message, "TrimminGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
