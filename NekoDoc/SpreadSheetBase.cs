/*
 * Declares the members each spreadsheet backend provides, so callers can open, read, write, save
 * and print a workbook without knowing which backend SheetSoftBuilder gave them.
 */
using System.Drawing.Printing;
using System.Linq;

namespace NekoDoc
{
    public abstract class SpreadSheetBase
    {
        public abstract string FilePath{ get; }
        public abstract int SheetCount { get; }
        public abstract string[] SheetNames { get; }
        public abstract Result Open(string filePath, bool show = false);
        /// <summary>
        /// Selecting a sheet sets the one the counts and cell methods act on, so it must follow
        /// Open.
        /// </summary>
        public abstract Result SelectSheet(int index);
        public abstract Result SelectSheet(string name);
        public abstract int ColumnCount { get; }
        public abstract int RowCount { get; }
        /// <summary>
        /// NpoiHanler fills this grid from index 1, while GetText takes zero-based indices.
        /// </summary>
        public abstract object[,] GetAllValue();
        public abstract string GetText(int row, int col);
        public abstract bool SetText(int row, int col, string val);
        public abstract bool SaveAs(string filePath);
        public abstract bool SaveCopyAs(string filePath);
        public abstract void Close();
        public abstract void Quit();
        public abstract void Preview();
        /// <summary>
        /// from and to give the print range. The paper size defaults to A4 and the orientation to
        /// portrait.
        /// </summary>
        public abstract void Print(int from, int to, int copies, string activePrinter, bool collate, int paperSize = (int)PaperKind.A4, bool landscape = false);
    }
}
