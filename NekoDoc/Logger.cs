/*
 * Writes timestamped lines to one log file through a static singleton writer, or to the console.
 * With DEBUG set, open and close do nothing and each line goes to the console. Otherwise open must
 * come before WriteLine; without it, lines go to the console and WriteLine returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace NekoDoc
{
    class Logger
    {
        private static Logger instance = new Logger();
        private static bool debug = false;
        private StreamWriter writer;

        public static string LOGFILE
        {
            get;
            set;
        }
        /// <summary>
        /// Turning DEBUG on after open leaves the file open, because close then returns without
        /// closing it.
        /// </summary>
        public static bool DEBUG
        {
            get
            {
                return debug;
            }

            set
            {
                debug = value;
            }
        }
        /// <summary>
        /// 標準デーバックファイル名を返す
        /// </summary>
        public static string DEFAULT_NAME
        {
            get
            {
                // The log is named after the executable's full path with ".log" added, so it sits
                // beside the executable.
                return string.Format("{0}.log", Application.ExecutablePath);
            }
        }

        /// <summary>
        /// ログファイルをオープンする
        /// </summary>
        /// <param name="filePath">ログファイル(nullの場合は標準ファイル名使用)</param>
        /// <returns></returns>
        public static bool open(string filePath)
        {
            if (DEBUG)
            {
                return true;
            }
            if (null == filePath)
            {
                filePath = DEFAULT_NAME;
            }
            // A second open while a writer exists returns false and keeps the first file.
            // File.CreateText overwrites an existing file at that path.
            if (null == Logger.instance.writer)
            {
                LOGFILE = filePath;
                Logger.instance.writer = File.CreateText(filePath);

                return true;
            }
            return false;
        }

        /// <summary>
        /// ログファイルをクローズする
        /// </summary>
        public static void close()
        {
            if (DEBUG)
            {
                return;
            }
            if (null == Logger.instance.writer)
            {
                return;
            }
            Logger.instance.writer.Close();
            Logger.instance.writer = null;
        }

        /// <summary>
        /// 文字列をログに出力する
        /// </summary>
        /// <param name="format">format</param>
        /// <param name="args">args</param>
        /// <returns></returns>
        public static bool WriteLine(string format, params object[] args)
        {
            // 日時を取る
            System.DateTime systemdt = System.DateTime.Now;
            // The caller's format is applied first, so braces in it must follow string.Format
            // rules even with no args.
            String _str = string.Format(format, args);
            // Fields are zero-padded, the year to four digits and the rest to two, with the hour
            // in 24-hour form.
            String str = String.Format("{0:d04}/{1:d02}/{2:d02} {3:d02}:{4:d02}:{5:d02} {6}", systemdt.Year, systemdt.Month, systemdt.Day, systemdt.Hour, systemdt.Minute, systemdt.Second, _str);

            if (DEBUG)
            {
                Console.WriteLine(str);
            }
            else
            {
                if (null == Logger.instance.writer)
                {
                    Console.WriteLine(str);
                    return false;
                }
                Logger.instance.writer.WriteLine(str);
                // Flushing after each line keeps the file current if the process ends without
                // calling close.
                Logger.instance.writer.Flush();
            }
            return true;
        }
    }
}
