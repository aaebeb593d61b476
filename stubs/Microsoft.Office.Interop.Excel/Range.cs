// Stand-in for Excel's Range (Microsoft.Office.Interop.Excel): a block of cells of an NPOI sheet.
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly ISheet sheet;
        // Zero-based first cell, and the size of the block.
        private readonly int row;
        private readonly int col;
        private readonly int rowCount;
        private readonly int colCount;

        internal Range(ISheet sheet, int row, int col, int rowCount, int colCount)
        {
            this.sheet = sheet;
            this.row = row;
            this.col = col;
            this.rowCount = rowCount;
            this.colCount = colCount;
        }

        /// <summary>
        /// The number of cells, so Rows.Count is the number of rows and Columns.Count that of columns.
        /// </summary>
        public int Count
        {
            get { return rowCount * colCount; }
        }

        public Range Rows
        {
            get { return new Range(sheet, row, col, rowCount, 1); }
        }

        public Range Columns
        {
            get { return new Range(sheet, row, col, 1, colCount); }
        }

        /// <summary>
        /// The one cell at a one-based row and column of this range.
        /// </summary>
        public Range this[int rowIndex, int columnIndex]
        {
            get { return new Range(sheet, row + rowIndex - 1, col + columnIndex - 1, 1, 1); }
        }

        /// <summary>
        /// The first cell as it is displayed.
        /// </summary>
        public string Text
        {
            get
            {
                ICell cell = CellAt(row, col, false);
                if (cell == null)
                {
                    return string.Empty;
                }
                IFormulaEvaluator evaluator = sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator();
                return new DataFormatter().FormatCellValue(cell, evaluator);
            }
        }

        /// <summary>
        /// One cell gives its value; a block gives a one-based object[,], as Excel does.
        /// Setting writes the text into the first cell.
        /// </summary>
        public dynamic Value
        {
            get
            {
                if (Count == 1)
                {
                    return ValueOf(CellAt(row, col, false));
                }
                object[,] values = (object[,])Array.CreateInstance(typeof(object),
                    new int[] { rowCount, colCount }, new int[] { 1, 1 });
                for (int r = 0; r < rowCount; r++)
                {
                    for (int c = 0; c < colCount; c++)
                    {
                        values[r + 1, c + 1] = ValueOf(CellAt(row + r, col + c, false));
                    }
                }
                return values;
            }
            set
            {
                CellAt(row, col, true).SetCellValue(value as string);
            }
        }

        private ICell CellAt(int r, int c, bool create)
        {
            IRow cells = sheet.GetRow(r) ?? (create ? sheet.CreateRow(r) : null);
            if (cells == null)
            {
                return null;
            }
            return cells.GetCell(c) ?? (create ? cells.CreateCell(c) : null);
        }

        /// <summary>
        /// Strings, doubles, dates and bools as Excel gives them; null for a blank cell.
        /// </summary>
        private static object ValueOf(ICell cell)
        {
            if (cell == null)
            {
                return null;
            }
            CellType type = (cell.CellType == CellType.Formula) ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Blank:
                    return null;
                default:
                    return cell.ToString();
            }
        }
    }
}
