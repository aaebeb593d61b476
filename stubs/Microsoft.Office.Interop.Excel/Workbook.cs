// Stand-in for Excel's Workbook and Sheets (Microsoft.Office.Interop.Excel): an NPOI workbook in
// memory. Printing and the preview window belong to Excel and the printer, so both write the
// sheets to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly IWorkbook book;

        internal Workbook(string fullName, IWorkbook book)
        {
            this.book = book;
            FullName = fullName;
            Sheets = new Sheets(book);
        }

        public string FullName { get; private set; }
        public Sheets Sheets { get; private set; }
        public Sheets Worksheets
        {
            get { return Sheets; }
        }

        /// <summary>
        /// Excel's SaveAs also takes a file format among further optional arguments. Here only the
        /// name is taken, and the bytes stay in the format the workbook was read in, whatever the
        /// new name's extension.
        /// </summary>
        public void SaveAs(string filename)
        {
            SaveCopyAs(filename);
            FullName = Workbooks.FullName(filename);
        }

        /// <summary>
        /// Writes the workbook as it stands; it stays open under its own name.
        /// </summary>
        public void SaveCopyAs(string filename)
        {
            using (FileStream file = File.Create(Workbooks.LocalPath(filename)))
            {
                book.Write(file);
            }
        }

        /// <summary>
        /// The file is only written by SaveAs and SaveCopyAs, so closing drops any change.
        /// </summary>
        public void Close(object saveChanges = null, object filename = null, object routeWorkbook = null)
        {
        }

        public void PrintPreview(object enableChanges = null)
        {
            Console.WriteLine("PrintPreview {0}", FullName);
            WriteSheets();
        }

        public void PrintOut(object from = null, object to = null, object copies = null, object preview = null,
            object activePrinter = null, object printToFile = null, object collate = null, object prToFileName = null)
        {
            Console.WriteLine("PrintOut {0} printer={1} copies={2} from={3} to={4} collate={5}", FullName,
                Given(activePrinter), Given(copies), Given(from), Given(to), Given(collate));
            WriteSheets();
        }

        private static string Given(object option)
        {
            return (option == null || option is Missing) ? "default" : option.ToString();
        }

        private void WriteSheets()
        {
            foreach (Worksheet sheet in Sheets)
            {
                Console.WriteLine("[{0}] paper={1} orientation={2}", sheet.Name,
                    (int)sheet.PageSetup.PaperSize, sheet.PageSetup.Orientation);
                Range used = sheet.UsedRange;
                for (int row = 1; row <= used.Rows.Count; row++)
                {
                    string[] texts = new string[used.Columns.Count];
                    for (int col = 1; col <= texts.Length; col++)
                    {
                        texts[col - 1] = used[row, col].Text;
                    }
                    Console.WriteLine(string.Join("\t", texts));
                }
            }
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(IWorkbook book)
        {
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                sheets.Add(new Worksheet(book.GetSheetAt(i)));
            }
        }

        public int Count
        {
            get { return sheets.Count; }
        }

        /// <summary>
        /// One-based, as in Excel.
        /// </summary>
        public Worksheet this[int index]
        {
            // Only a number is taken here, while Excel's Sheets also takes a sheet name. An index
            // out of range throws ArgumentOutOfRangeException here, where Excel raises a COM
            // error.
            get { return sheets[index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return sheets.GetEnumerator();
        }
    }
}
