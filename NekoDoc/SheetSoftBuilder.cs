/*
 * Maps the spreadsheet application the user picks to a handler object, reusing the current handler
 * when it is already of the right kind.
 */
namespace NekoDoc
{
    class SheetSoftBuilder
    {
        public static string[] SheetSoftList 
        {
            get
            {
                return new string[]{ "使わない", "Microsoft Excel" };
            }
        }

        /// <summary>
        /// Only the exact string "Microsoft Excel" selects ExcelHandler; the other list entry, and
        /// any other value or null, selects NpoiHanler. A reused handler is returned as is, with
        /// its open file kept.
        /// </summary>
        public static SpreadSheetBase Build(SpreadSheetBase current, string soft)
        {
            SpreadSheetBase ss = null;

            if(soft == "Microsoft Excel")
            {
                if (current is ExcelHandler)
                {
                    ss = current;
                }
                else
                {
                    ss = new ExcelHandler();
                }
            }
            else
            {
                if (current is NpoiHanler)
                {
                    ss = current;
                }
                else
                {
                    ss = new NpoiHanler();
                }
            }

            return ss;
        }
    }
}
