// Stand-in for Excel's Application and Workbooks (Microsoft.Office.Interop.Excel): Excel cannot
// run here, so workbooks are opened with NPOI and held in memory.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// No process is running, so there is nothing to end.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads .xls and .xlsx. Any failure is reported as a COM error, as Excel does.
        /// </summary>
        public Workbook Open(string filename)
        {
            try
            {
                using (FileStream file = File.OpenRead(LocalPath(filename)))
                {
                    return new Workbook(FullName(filename), WorkbookFactory.Create(file));
                }
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The path on this machine, with backslashes read as folder separators.
        /// </summary>
        internal static string LocalPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The full path as Excel on Windows gives it, with backslashes.
        /// </summary>
        internal static string FullName(string path)
        {
            return LocalPath(path).Replace(Path.DirectorySeparatorChar, '\\');
        }
    }
}
