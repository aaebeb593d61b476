/*
 * Checks how MainForm reads the data file named by Config.INSTANCE.DefaultFile into one grid per
 * sheet tab, using a sheet's first row as column headers and the later rows as data. Each test
 * writes workbooks with Neko.Book into a fresh folder from Neko.UseConfig and picks the read path
 * by SheetSoft. It then opens the window through Neko.Start, which answers dialogs and waits for
 * the reading thread to end.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NekoDoc.Tests
{
    /// <summary>
    /// Reading the data file (the one kept for the next start) into the grid.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// The first row is the header row, so the grid is expected to hold the other three rows:
        /// Members.Skip(1).
        /// </summary>
        private static readonly string[][] Members =
        {
            new[] { "氏名", "住所" }, new[] { "山田", "東京" }, new[] { "佐藤", "大阪" }, new[] { "鈴木", "京都" }
        };
        private static readonly string[][] Staff = { new[] { "氏名", "役職" }, new[] { "田中", "部長" } };

        [Fact]
        public void NpoiShowsEveryDataRow()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", Members));
            using (MainForm form = Neko.Start())
            {
                Assert.Equal(Members.Skip(1), Neko.Rows(form));
                Assert.Equal(new[] { "氏名", "住所" }, Neko.Grid(form).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            }

            // A blank or numeric header cell, a data cell right of the headers, and a last sheet
            // without a first row.
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "uneven.xls",
                ("名簿", new[] { new[] { "氏名", null, "#" }, new[] { "佐藤", "Aビル", "03", "予備" } }), ("空", new[] { null, new[] { "鈴木" } }));
            using (MainForm form = Neko.Start())
            {
                // Traced: the blank header gives an empty header text, and the "#" cell, written
                // by Neko.Book as the number 1, gives "1". Three headers make three columns.
                Assert.Equal(new[] { "氏名", "", "1" }, Neko.Grid(form).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // The fourth cell, "予備", lies right of the last header and is dropped.
                Assert.Equal(new[] { new[] { "佐藤", "Aビル", "03" } }, Neko.Rows(form));
                ((TabControl)Neko.Get(form, "tabControl")).SelectedIndex = 1;
                // The sheet "空" has no first row and so no headers, which leaves its grid with no
                // columns even though a data row lies below.
                Assert.Empty(Neko.Grid(form).Columns);
            }

            // A data file moved away since the last start is reported, and nothing is read.
            Config.INSTANCE.DefaultFile = dir + "/moved.xls";
            string caption = null;
            // The answer records the caption of the dialog and closes it, so Start can go on.
            using (MainForm form = Neko.Start(dialog => { caption = dialog.Text; dialog.Close(); }))
            {
                Assert.Equal("エラー", caption);
                Assert.Empty(((TabControl)Neko.Get(form, "tabControl")).TabPages);
            }
        }

        [Fact]
        public void ExcelReadsEverySheetIntoATabOfItsOwn()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "Microsoft Excel";
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xlsx", ("名簿", Members), ("職員", Staff));
            using (MainForm form = Neko.Start())
            {
                TabControl tabs = (TabControl)Neko.Get(form, "tabControl");
                // The Excel path makes a tab for each sheet, named and ordered as in the workbook.
                Assert.Equal(new[] { "名簿", "職員" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(Members.Skip(1), Neko.Rows(form));
                tabs.SelectedIndex = 1;
                Assert.Equal(Staff.Skip(1), Neko.Rows(form));
            }
        }

        [Theory]
        [InlineData("使わない")]
        [InlineData("Microsoft Excel")]
        public void BlankCellStaysBlankInItsRow(string software)
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = software;
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls",
                ("名簿", new[] { new[] { "氏名", "建物", "電話" }, new[] { "佐藤", "Aビル", "03" }, null, new[] { "鈴木", null, "06" } }));
            using (MainForm form = Neko.Start())
            {
                // Traced: the missing third row is not skipped but becomes three nulls. The blank
                // middle cell stays null rather than "", on both read paths.
                Assert.Equal(new[] { new[] { "佐藤", "Aビル", "03" }, new string[3], new[] { "鈴木", null, "06" } }, Neko.Rows(form));
            }
        }

        [Fact]
        public void OpeningAnotherFileOrClosingWaitsForTheLoadUnderWay()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            // One header and 1000 names make the first read long, so the test can act while it is
            // under way.
            string[][] many = new[] { new[] { "氏名" } }.Concat(Enumerable.Range(0, 1000).Select(i => new[] { "名" + i })).ToArray();
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "many.xls", ("名簿", many), ("職員", Staff));
            string staff = Neko.Book(dir, "staff.xls", ("職員", Staff));
            // The window is shown, and the first file is still being read.
            Thread loading(MainForm form)
            {
                form.Show();
                // Show starts the read; messages are pumped until the form's thread field is set.
                Neko.Pump(() => Neko.Get(form, "thread") != null);
                return (Thread)Neko.Get(form, "thread");
            }
            using (MainForm form = new MainForm())
            {
                Thread first = loading(form);
                // Opening staff.xls through btnData must end the first read before the click
                // returns.
                Neko.Answer(() => Neko.Click(form, "btnData"), Neko.Choose(staff));
                Assert.False(first.IsAlive);
                // The new file is read by a new thread, which Wait awaits.
                Neko.Wait(form);
                Assert.Equal(Staff.Skip(1), Neko.Rows(form));
            }
            using (MainForm form = new MainForm())
            {
                Thread first = loading(form);
                // Closing must likewise leave the first thread finished.
                form.Close();
                Assert.False(first.IsAlive);
            }
        }

        [Fact]
        public void OneSheetIsReadAsChosenInSheetSelect()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            // With ReadAllSheets off, SheetSelect asks for one sheet before reading.
            Config.INSTANCE.ReadAllSheets = false;
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", Members), ("職員", Staff));
            int first = -1;
            using (MainForm form = Neko.Start(dialog =>
            {
                ListBox sheets = (ListBox)dialog.Controls["sheetList"];
                // Records the index selected on opening, then picks the second sheet.
                first = sheets.SelectedIndex;
                sheets.SelectedIndex = 1;
                Neko.Click(dialog, "btnOK");
            }))
            {
                TabControl tabs = (TabControl)Neko.Get(form, "tabControl");
                Assert.Equal(0, first);
                Assert.Equal(new[] { "職員" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(Staff.Skip(1), Neko.Rows(form));
            }

            using (MainForm form = Neko.Start(dialog => Neko.Click(dialog, "btnCancel")))
            {
                // On Cancel no reading thread starts and no tab is made.
                Assert.Null(Neko.Get(form, "thread"));
                Assert.Empty(((TabControl)Neko.Get(form, "tabControl")).TabPages);
                // Export then reports that no data is loaded.
                Assert.Equal(new[] { "お知らせ: データファイルが読み込まれていません" }, Neko.Answer(() => Neko.Click(form, "btnExport")));
            }
        }
    }
}
