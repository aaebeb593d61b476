using System.IO;
using Xunit;

namespace NekoDoc.Tests
{
    /// <summary>
    /// 出力: each selected row fills the template's [[column]] cells in a copy of its own.
    /// </summary>
    public class ExportTests
    {
        private static readonly string[][] Members = { new[] { "氏名", "住所" }, new[] { "山田", "東京" }, new[] { "佐藤", "大阪" } };

        /// <summary>
        /// Two sheets: keys to fill, and cells to keep.
        /// </summary>
        private static string Template(string dir)
        {
            return Neko.Book(dir, "form.xlsx",
                ("表", new[] { new[] { "[[氏名]]", "様" } }),
                ("裏", new[] { new[] { "送り先", "[[住所]]" }, new[] { "[[氏名]]", "[[氏名]] 様" } }));
        }

        [Fact]
        public void ExportSavesTheTemplateFilledWithTheSelectedRow()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            string data = Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", Members));
            string template = Template(dir);
            using (MainForm form = Neko.Start())
            {
                Neko.Select(form, 1);
                // As for a template chosen in the list: opened in a handler of its own, then exported.
                ExcelHandler temp = new ExcelHandler();
                Assert.True((bool)Neko.Call(form, "InitHandler", temp, template));
                Neko.Call(form, "Export", temp);
                temp.Quit();

                // A template of one cell.
                temp = new ExcelHandler();
                Neko.Call(form, "InitHandler", temp, Neko.Book(dir, "card.xlsx", ("表", new[] { new[] { "[[住所]]" } })));
                Neko.Call(form, "Export", temp);
                temp.Quit();
                Assert.Equal(new[] { new[] { "大阪" } }, Neko.Read(Path.Combine(dir, "佐藤_card.xlsx"), 0));

                // A template chosen in the file dialog is not kept as the data file for the next start.
                Neko.Answer(() => Neko.Click(form, "btnExport"), Neko.Choose(template));
                Assert.Equal(data, Neko.Saved(dir, "DefaultFile"));
            }
            string saved = Path.Combine(dir, "佐藤_form.xlsx");
            Assert.Equal(new[] { new[] { "佐藤", "様" } }, Neko.Read(saved, 0));
            Assert.Equal(new[] { new[] { "送り先", "大阪" }, new[] { "佐藤", "[[氏名]] 様" } }, Neko.Read(saved, 1));
            Assert.False(File.Exists(Path.Combine(dir, "山田_form.xlsx")));
            Assert.Equal("[[氏名]]", Neko.Read(template, 0)[0][0]);
        }

        [Fact]
        public void ExportStopsWithoutDataOrSelectionAndOnAnEmptyCell()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "Microsoft Excel";
            using (MainForm form = Neko.Start())
            {
                Assert.Equal(new[] { "お知らせ: データファイルが読み込まれていません" },
                    Neko.Answer(() => Neko.Click(form, "btnExport")));
            }

            // Excel gives null for the blank cell, and the grid keeps it.
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", new[] { new[] { "氏名", "住所" }, new[] { "山田", null } }));
            using (MainForm form = Neko.Start())
            {
                Neko.Grid(form).ClearSelection();
                Assert.Equal(new[] { "お知らせ: データが選択されていません" },
                    Neko.Answer(() => Neko.Click(form, "btnExport")));

                Neko.Select(form, 0);
                ExcelHandler temp = new ExcelHandler();
                Neko.Call(form, "InitHandler", temp, Template(dir));
                Assert.Equal(new[] { "お知らせ: セルの値を読めません" },
                    Neko.Answer(() => Neko.Call(form, "Export", temp)));
            }
            Assert.Empty(Directory.GetFiles(dir, "*_form.xlsx"));
        }

        [Fact]
        public void TemplateThatCannotBeOpenedIsReported()
        {
            string dir = Neko.UseConfig();
            string missing = Path.Combine(dir, "missing.xlsx");
            Assert.Equal(Result.RESULT.ERROR, new ExcelHandler().Open(missing).Flag);
            using (MainForm form = Neko.Start())
            {
                bool opened = true;
                Assert.Equal(new[] { "エラー: " + missing + "を開けません" },
                    Neko.Answer(() => opened = (bool)Neko.Call(form, "InitHandler", new ExcelHandler(), missing)));
                Assert.False(opened);
            }
        }
    }
}
