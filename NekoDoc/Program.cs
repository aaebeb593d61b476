using System;
using System.Windows.Forms;

namespace NekoDoc
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのエントリポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Config.INSTANCE is read by every form, so the settings are loaded first.
            Config.load();
            Logger.open(null);
            Application.Run(new MainForm());
            Logger.close();
        }
    }
}
