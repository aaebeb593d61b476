using System.Collections;
using System.Drawing.Printing;
using Xunit;

namespace NekoDoc.Tests
{
    /// <summary>
    /// プレビュー and 印刷 fill the template as 出力 does and hand it to Excel (here its stand-in,
    /// which writes what it shows or prints to standard output).
    /// </summary>
    public class PrintTests
    {
        private static readonly string[][] Members = { new[] { "氏名", "住所" }, new[] { "山田", "東京" }, new[] { "佐藤", "大阪" } };

        [Fact]
        public void PreviewAndPrintShowTheTemplateFilledWithTheSelectedRow()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "Microsoft Excel";
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", Members));
            string template = Neko.Book(dir, "form.xls", ("表", new[] { new[] { "[[氏名]]", "様" }, new[] { "[[住所]]" } }));
            string preview, print;
            // Earlier tests' windows were disposed without closing, so their workbooks are dropped.
            ((IList)Neko.Get(new ExcelHandler(), "bookList")).Clear();
            using (MainForm form = Neko.Start())
            {
                // Each click opens the template in a new handler.
                Neko.Select(form, 0);
                ExcelHandler temp = new ExcelHandler();
                Neko.Call(form, "InitHandler", temp, template);
                preview = Neko.Output(() => Neko.Call(form, "Preview", temp));
                temp.Quit();
                Neko.Select(form, 1);
                temp = new ExcelHandler();
                Neko.Call(form, "InitHandler", temp, template);
                print = Neko.Output(() => Neko.Call(form, "Print", temp));
                temp.Quit();

                // The data and template handlers share one application, quit with the last workbook.
                form.Close();
                Assert.Null(Neko.Get(temp, "m_oXls"));
            }
            Assert.Contains("PrintPreview", preview);
            Assert.Contains("山田\t様\n東京\t\n", preview.Replace("\r", ""));

            PrinterSettings printer = new PrinterSettings();
            Assert.Contains("printer=" + printer.PrinterName + " ", print);
            Assert.Contains(string.Format("paper={0} orientation={1}", printer.DefaultPageSettings.PaperSize.RawKind,
                printer.DefaultPageSettings.Landscape ? "xlLandscape" : "xlPortrait"), print);
            Assert.Contains("佐藤\t様\n大阪\t\n", print.Replace("\r", ""));
        }

        [Fact]
        public void WithoutExcelPreviewAndPrintAreUnavailable()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", Members));
            using (MainForm form = Neko.Start())
            {
                Neko.Select(form, 0);
                Assert.Equal(new[] { "情報: Microsoft Officeを使わない設定のため、この機能は使えません" },
                    Neko.Answer(() => Neko.Click(form, "btnPrint")));
            }
        }
    }
}
