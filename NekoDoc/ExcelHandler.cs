/*
 * Reads and writes one Excel workbook per instance through COM interop, behind the members of
 * SpreadSheetBase. All instances share one static Excel application, created by the first Open,
 * and a static list of open workbooks. Quit ends that application only when the list is empty once
 * this instance's workbook is closed. Calls go Open, then SelectSheet, which caches the worksheet
 * and its used range, then cell reads and writes against that range, then Close or Quit. Public
 * row, column and sheet indexes are zero-based and are shifted by one for the interop, which
 * counts from one.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NekoDoc
{
    public class ExcelHandler : SpreadSheetBase
    {
        /// <summary>
        /// Holds the open workbook of every instance, so Quit can tell whether another instance
        /// still uses the shared application; Open adds to it and Close removes from it.
        /// </summary>
        private static List<Microsoft.Office.Interop.Excel.Workbook> bookList = new List<Microsoft.Office.Interop.Excel.Workbook>();

        /// <summary>
        /// One application for every instance, quit with the last workbook in bookList.
        /// </summary>
        private static Microsoft.Office.Interop.Excel.Application m_oXls;
        private Microsoft.Office.Interop.Excel.Workbook    m_oWBook;
        private Microsoft.Office.Interop.Excel.Worksheet   m_oWSheet;
        /// <summary>
        /// The used range of the selected sheet. The counts, GetText, SetText and GetAllValue all
        /// work inside it, so cell (0,0) is the range's top-left cell, which need not be A1.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Range       m_oRange;

        public override string FilePath
        {
            get
            {
                // No workbook open gives an empty path, as the NPOI handler does.
                if (m_oWBook == null)
                {
                    return string.Empty;
                }
                return m_oWBook.FullName;
            }
        }

        public override int SheetCount
        {
            get
            {
                if (m_oWBook == null)
                {
                    // -1 marks that no workbook is open.
                    return -1;
                }
                return m_oWBook.Worksheets.Count;
            }
        }

        public override string[] SheetNames
        {
            get
            {
                // Gives null, not an empty array, when no workbook is open.
                if (m_oWBook == null)
                {
                    return null;
                }
                List<string> items = new List<string>();
                // Names come in the order the Worksheets collection enumerates them.
                foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in m_oWBook.Worksheets)
                {
                    items.Add(sheet.Name);
                }
                return items.ToArray();
            }
        }

        /// <summary>
        /// EXCELファイルを開く
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public override Result Open(string filePath, bool show = false)
        {
            // Opening again on the same instance first closes the previous workbook, releasing its
            // sheet and range and removing it from bookList.
            if (m_oWBook != null)
            {
                Close();
            }

            try
            {
                // The show flag only takes effect on the call that creates the application; later
                // Opens reuse it with whatever visibility it already has.
                if (m_oXls == null)
                {
                    // loadコストが重いので初回のみ取得
                    m_oXls = new Microsoft.Office.Interop.Excel.Application()
                    {
                        DisplayAlerts = false,  // ブック保存時のメッセージ非表示
                        Visible = show          // 表示/非表示
                    };
                }

                // ワークブック読込
                m_oWBook = m_oXls.Workbooks.Open(filePath);
                // A workbook is added only after it has opened; if Workbooks.Open throws, m_oWBook
                // stays null, since Close above already cleared it.
                bookList.Add(m_oWBook);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only a COMException becomes an ERROR result carrying the interop message; any
                // other exception reaches the caller.
                return Result.GetResult(Result.RESULT.ERROR, ex.Message);
            }

            return Result.GetResult(Result.RESULT.OK);
        }

        /// <summary>
        /// シートを選択する
        /// </summary>
        /// <param name="sheetIndex"></param>
        public override Result SelectSheet(int index)
        {
            if (m_oWBook == null)
            {
                return Result.GetResult(Result.RESULT.ERROR, "ワークブックが取得されていません");
            }
            // index is zero-based, so for a workbook with 3 worksheets the valid values are 0 to 2.
            if (0 > index || (index >= m_oWBook.Worksheets.Count))
            {
                // The check runs before CloseSheet, so a bad index keeps the current selection:
                // index=3 on a three-sheet workbook returns here with the old sheet still
                // selected.
                return Result.GetResult(Result.RESULT.ERROR, string.Format("index={0}が不正", index));
            }

            // 既に選択済のシートがあればclose
            CloseSheet();

            // 指定シート読込
            m_oWSheet = m_oWBook.Worksheets[index + 1];
            // The interop counts sheets from one, so index 0 was read as Worksheets[1]. A failure
            // from here on leaves the old selection already released, so the range is null and the
            // counts read -1.
            if (m_oWSheet == null)
            {
                return Result.GetResult(Result.RESULT.ERROR, "シートを選べませんでした");
            }

            // 最終セルまでの範囲を取る
            m_oRange = m_oWSheet.UsedRange;
            if (m_oRange == null)
            {
                return Result.GetResult(Result.RESULT.ERROR, "シート内の領域を取得できませんでした");
            }

            return Result.GetResult(Result.RESULT.OK);
        }

        /// <summary>
        /// シートを選ぶ
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public override Result SelectSheet(string name)
        {
            if (m_oWBook == null)
            {
                return Result.GetResult(Result.RESULT.ERROR, "ワークブックが取得されていません");
            }

            // Names are compared with string Equals, which is case-sensitive, so "sheet1" does not
            // match "Sheet1"; the first match wins. Unlike the index overload, the current
            // selection is kept when no name matches.
            for (int i = 0; i < m_oWBook.Worksheets.Count; i++)
            {
                if (m_oWBook.Worksheets[i + 1].Name.Equals(name))
                {
                    // 既に選択済のシートがあればclose
                    CloseSheet();

                    // 指定シート読込
                    m_oWSheet = m_oWBook.Worksheets[i + 1];

                    // 最終セルまでの範囲を取る
                    m_oRange = m_oWSheet.UsedRange;
                    return Result.GetResult(Result.RESULT.OK);
                }
            }
            return Result.GetResult(Result.RESULT.ERROR, String.Format("シート「{0}」が見つかりません", name));
        }

        /// <summary>
        /// シートの列数
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                // Gives -1 when no sheet is selected; otherwise the width of the used range, so
                // data in B2:D5 gives 3.
                if (m_oRange == null)
                {
                    return -1;
                }
                return m_oRange.Columns.Count;
            }
        }

        /// <summary>
        /// シートの行数
        /// </summary>
        public override int RowCount
        {
            get
            {
                // Gives -1 when no sheet is selected; for data in B2:D5 it gives 4.
                if (m_oRange == null)
                {
                    return -1;
                }
                return m_oRange.Rows.Count;
            }
        }

        /// <summary>
        /// シートの全ての値を2次元配列で取得
        /// </summary>
        /// <returns></returns>
        public override object[,] GetAllValue()
        {
            // Gives null when no sheet is selected.
            if (m_oRange == null)
            {
                return null;
            }
            // The array returned by the interop is one-based in both dimensions, unlike GetText
            // and SetText. A range of one cell gives its value alone, which is put in such an
            // array of one cell.
            object value = m_oRange.Value;
            // A range of several cells yields an object[,] directly; anything else, including null
            // for an empty single cell, is that one cell's value.
            if (value is object[,] values)
            {
                return values;
            }
            object[,] cell = (object[,])Array.CreateInstance(typeof(object), new int[] { 1, 1 }, new int[] { 1, 1 });
            cell[1, 1] = value;
            return cell;
        }

        /// <summary>
        /// セルの値を文字列で取得する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public override string GetText(int row, int col)
        {
            // Bounds are zero-based against the used range: with RowCount 4, rows 0 to 3 are read
            // and row 4 gives null. Each check reads the count through the interop again.
            if (null == m_oRange       ||
                0 > row || RowCount <= row ||
                0 > col || ColumnCount <= col)
            {
                return null;
            }

            // Text is the cell's displayed string as Excel formats it, not its raw value.
            return m_oRange[row + 1, col + 1].Text;
        }

        /// <summary>
        /// セルの値を指定する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public override bool SetText(int row, int col, string val)
        {
            // Uses the same bounds as GetText, so a write stays inside the used range; a cell
            // outside it returns false and nothing is written.
            if (null == m_oRange       ||
                0 > row || RowCount <= row ||
                0 > col || ColumnCount <= col)
            {
                return false;
            }

            m_oRange[row + 1, col + 1].Value = val;
            return true;
        }


        /// <summary>
        /// 指定ファイル名で保存(上書き)する
        /// 既にファイルが存在する場合は確認なく上書きされるため注意！
        /// </summary>
        /// <param name="filePath">保存先ファイル名</param>
        /// <returns></returns>
        public override bool SaveAs(string filePath)
        {
            // 「名前を付けて保存」
            m_oWBook.SaveAs(filePath);
            // Returns true whenever SaveAs does not throw; an interop failure comes out as an
            // exception, not false. Afterwards the workbook's FullName, and so FilePath, is the
            // new path.
            return true;
        }

        /// <summary>
        /// 現在のファイルにコピーを保存
        /// </summary>
        /// <param name="filePath">保存先ファイル名</param>
        /// <returns></returns>
        public override bool SaveCopyAs(string filePath)
        {
            // ワークブックの複製保存
            // パスワードなどは保存されないため取扱い注意
            m_oWBook.SaveCopyAs(filePath);
            // Unlike SaveAs, the open workbook keeps its own path, so FilePath is unchanged.
            return true;
        }

        /// <summary>
        /// Rangeを閉じる
        /// </summary>
        protected void CloseRange()
        {
            // 後始末
            if (m_oRange != null)
            {
                // ReleaseComObject returns the wrapper's remaining reference count; looping until
                // it reaches 0 drops every reference this process holds through that wrapper, so
                // Excel can free the object.
                int refCount;
                do
                {
                    refCount = Marshal.ReleaseComObject(m_oRange);
                }
                while (refCount != 0);
                m_oRange = null;
            }
        }

        /// <summary>
        /// Sheetを閉じる
        /// </summary>
        protected void CloseSheet()
        {
            // The range is released before the sheet it was taken from.
            CloseRange();
            if (m_oWSheet != null)
            {
                int refCount;
                do
                {
                    refCount = Marshal.ReleaseComObject(m_oWSheet);
                }
                while (refCount != 0);
                m_oWSheet = null;
            }
        }


        /// <summary>
        /// Excelファイルを閉じる
        /// </summary>
        public override void Close()
        {
            // The range and sheet are released first, then the workbook is closed.
            CloseSheet();
            if (m_oWBook != null)
            {
                // Type.Missing leaves SaveChanges, Filename and RouteWorkbook unspecified, for
                // Excel to decide.
                m_oWBook.Close(
                        Type.Missing,
                        Type.Missing,
                        Type.Missing
                );
                // The workbook leaves the shared list before it is released, so Quit counts only
                // workbooks that other instances still hold.
                bookList.Remove(m_oWBook);
                int refCount;
                do
                {
                    refCount = Marshal.ReleaseComObject(m_oWBook);
                }
                while (refCount != 0);
                m_oWBook = null;
            }
        }
        public override void Quit()
        {
            Close();
            // The shared application ends only when no instance still has a workbook; otherwise
            // Quit only closes this instance's workbook and leaves Excel running.
            if (0 == bookList.Count && null != m_oXls)
            {
                int refCount = 0;
                do
                {
                    m_oXls.Quit();
                    refCount = Marshal.ReleaseComObject(m_oXls);
                } while (0 != refCount);
                m_oXls = null;
            }
        }

        public override void Preview()
        {
            if (m_oWBook == null)
            {
                return;
            }
            // Excel is shown for the preview and hidden afterwards, even when Open had created it
            // visible.
            m_oXls.Visible = true;
            m_oWBook.PrintPreview(false);   // 引数の意味は不明
            m_oXls.Visible = false;
        }

        public override void Print(int from, int to, int copies, string activePrinter
                , bool collate, int paperSize = ((int)XlPaperSize.xlPaperA4), bool landscape = false)
        {
            // Paper size and orientation are set on the selected sheet's page setup, then the
            // whole workbook is printed.
            PageSetup pageSetup = m_oWSheet.PageSetup;
            pageSetup.PaperSize = (XlPaperSize)paperSize;
            pageSetup.Orientation = (landscape ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait);

            // A 0 for from, to or copies passes Type.Missing, leaving Excel's default, so from=2
            // with to=0 prints from page 2 to the end. The fourth and sixth arguments turn off
            // preview and printing to a file.
            m_oWBook.PrintOut(
                          from == 0 ? Type.Missing : from,
                          to == 0 ? Type.Missing : to,
                          copies == 0 ? Type.Missing : copies,
                          false,
                          activePrinter,
                          false,
                          collate,
                          Type.Missing
                         );

        }
    }
}
