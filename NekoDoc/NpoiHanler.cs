using System;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.IO;
using System.Drawing.Printing;

namespace NekoDoc
{
    /// <summary>
    /// Handler backed by NPOI's HSSF workbook, so only legacy binary workbooks are read; the
    /// desktop spreadsheet program is not used.
    /// </summary>
    class NpoiHanler : SpreadSheetBase
    {
        public override string FilePath
        {
            get
            {
                return this.filePath;
            }
        }

        public override int SheetCount
        {
            get
            {
                // Returns -1 rather than 0 when no workbook is open, so callers can tell "nothing
                // open" from "empty workbook".
                if(this.book == null)
                {
                    return -1;
                }
                return this.book.NumberOfSheets;
            }
        }

        public override string[] SheetNames
        {
            get
            {
                // No workbook open gives null, as the desktop spreadsheet handler does.
                if (this.book == null)
                {
                    return null;
                }
                int sCount = this.SheetCount;
                string[] sheetNames = new string[sCount];

                for (int i = 0; i < sCount; ++i)
                {
                    sheetNames[i] = this.book.GetSheetAt(i).SheetName;
                }

                return sheetNames;
            }
        }

        /// <summary>
        /// The show flag has no effect here because there is no window to display.
        /// </summary>
        public override Result Open(string filePath, bool show = false)
        {
            // A file that cannot be read, or is not a legacy binary workbook, is reported as an
            // error, as the desktop spreadsheet handler does.
            try
            {
                FileStream file = File.OpenRead(filePath);

                // Any workbook already held is closed before the new one replaces it, which also
                // clears the selected sheet.
                if (this.book != null)
                {
                    this.Close();
                }

                // The path is recorded before parsing, so FilePath names the new file even if the
                // HSSFWorkbook constructor fails.
                this.filePath = filePath;

                this.book = new HSSFWorkbook(file);
            }
            catch (Exception ex) when (ex is IOException || ex is ArgumentException)
            {
                return Result.GetResult(Result.RESULT.ERROR, ex.Message);
            }

            return Result.GetResult(Result.RESULT.OK);
        }

        public override Result SelectSheet(int index)
        {
            // Indexes are zero-based; anything outside 0 to NumberOfSheets - 1 is rejected instead
            // of letting NPOI throw.
            if (index < 0 || this.book.NumberOfSheets <= index)
            {
                return Result.GetResult(Result.RESULT.ERROR);
            }

            this.sheet = this.book.GetSheetAt(index);

            return Result.GetResult(Result.RESULT.OK);
        }

        public override Result SelectSheet(string name)
        {
            // A null result from GetSheet means no sheet has that name; the current selection is
            // then kept.
            ISheet sheet = this.book.GetSheet(name);

            if (sheet == null)
            {
                return Result.GetResult(Result.RESULT.ERROR, string.Format("シート「{0}」が見つかりません", name));
            }
            else
            {
                this.sheet = sheet;
                return Result.GetResult(Result.RESULT.OK);
            }
        }

        public override int ColumnCount
        {
            get
            {
                if(this.sheet == null)
                {
                    return -1;
                }

                // The width comes from the first row only, and LastCellNum is one past the last
                // cell index; a sheet without a first row has no width.
                return this.sheet.GetRow(0)?.LastCellNum ?? 0;
            }
        }

        public override int RowCount
        {
            get
            {
                if(this.sheet == null)
                {
                    return -1;
                }

                // The number of rows up to the last one the sheet holds, header included; an
                // empty sheet gives 0.
                return this.sheet.PhysicalNumberOfRows == 0 ? 0 : this.sheet.LastRowNum + 1;
            }
        }

        public override object[,] GetAllValue()
        {
            if(this.sheet == null)
            {
                return null;
            }

            // The grid is one-based, so row 0 and column 0 stay null; cell (r, c) of the sheet
            // lands at [r + 1, c + 1].
            object[,] values = new object[RowCount + 1, ColumnCount + 1];

            for (int row = 0; row < this.RowCount; ++row)
            {
                IRow r = this.sheet.GetRow(row);

                for (int col = 0; col < Math.Min(r?.LastCellNum ?? 0, values.GetLength(1) - 1); ++col)
                {
                    ICell c = r.GetCell(col);
                    // Every cell becomes its display string, whatever its type; a cell the row
                    // does not hold, or a row the sheet does not hold, stays null, and a cell
                    // right of the first row's width is left out.
                    values[row + 1, col + 1] = c?.ToString();
                }
            }

            return values;
        }

        public override string GetText(int row, int col)
        {
            if(this.sheet == null)
            {
                return null;
            }

            // Row and column are zero-based here, unlike the grid from GetAllValue. The cell's
            // display string is given whatever its type; a cell the sheet does not hold gives null.
            return this.sheet.GetRow(row)?.GetCell(col)?.ToString();
        }

        public override bool SetText(int row, int col, string val)
        {
            if(this.sheet == null)
            {
                return false;
            }

            this.sheet.GetRow(row).GetCell(col).SetCellValue(val);
            return true;
        }

        public override bool SaveAs(string filePath)
        {
            if(this.book == null)
            {
                return true;
            }

            FileStream file = File.Create(filePath);
            this.book.Write(file);
            file.Close();
            this.book.Close();

            // The saved file is reopened so the handler now points at the new path, as a desktop
            // "save as" would.
            this.Open(filePath);

            return true;
        }

        /// <summary>
        /// Writes the current state to another file but keeps the open workbook and its path
        /// unchanged.
        /// </summary>
        public override bool SaveCopyAs(string filePath)
        {
            if(this.book == null)
            {
                return true;
            }
            FileStream file = File.Create(filePath);
            this.book.Write(file);
            file.Close();

            return true;
        }

        public override void Close()
        {
            if(this.book == null)
            {
                return;
            }

            this.book.Close();

            this.book = null;
            this.sheet = null;
        }

        public override void Quit()
        {
            this.Close();
        }

        public override void Preview()
        {
            return;
        }

        public override void Print(int from, int to, int copies, string activePrinter, bool collate, int paperSize = (int)PaperKind.A4, bool landscape = false)
        {
            return;
        }

        private string filePath = string.Empty;
        HSSFWorkbook book;
        ISheet sheet;

    }
}
