/*
 * Sets up Windows Forms rendering, then runs FormMap as the main window; the program ends when
 * that window closes.
 */
namespace ハイ_地_図 {
    using System;
    using System.Windows.Forms;

    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMap());
        }
    }
}
