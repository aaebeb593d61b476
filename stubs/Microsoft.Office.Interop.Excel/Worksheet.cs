// Stand-in for Excel's Worksheet and PageSetup (Microsoft.Office.Interop.Excel) over an NPOI sheet.
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPaperSize
    {
        xlPaperA4 = 9
    }

    public enum XlPageOrientation
    {
        xlPortrait = 1,
        xlLandscape = 2
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
            PageSetup = new PageSetup(sheet.PrintSetup);
        }

        public string Name
        {
            get { return sheet.SheetName; }
        }

        public PageSetup PageSetup { get; private set; }

        /// <summary>
        /// From A1 to the last used row and column; A1 alone on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int rows = sheet.LastRowNum + 1;
                int cols = 1;
                for (int r = 0; r < rows; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row != null && row.LastCellNum > cols)
                    {
                        cols = row.LastCellNum;
                    }
                }
                return new Range(sheet, 0, 0, rows, cols);
            }
        }
    }

    /// <summary>
    /// Kept in the sheet's own print setup, so a saved workbook keeps it.
    /// </summary>
    public class PageSetup
    {
        private readonly IPrintSetup setup;

        internal PageSetup(IPrintSetup setup)
        {
            this.setup = setup;
        }

        public XlPaperSize PaperSize
        {
            get { return (XlPaperSize)setup.PaperSize; }
            set { setup.PaperSize = (short)value; }
        }

        public XlPageOrientation Orientation
        {
            get { return setup.Landscape ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait; }
            set { setup.Landscape = (value == XlPageOrientation.xlLandscape); }
        }
    }
}
