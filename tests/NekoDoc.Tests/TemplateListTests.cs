/*
 * One test runs with Excel off and the licence on, and adds two template books through
 * btnAddTemplate, with Neko.Choose naming the file to pick. After each add, move or delete it
 * reads the saved slots template0 and template1 and checks that they follow the list's order. At
 * the end it deletes the remaining template file and checks that export reports the error and
 * writes no output.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NekoDoc.Tests
{
    /// <summary>
    /// The template list beside 削除: add, move up and down, delete, each saved in the list's order.
    /// </summary>
    public class TemplateListTests
    {
        [Fact]
        public void TemplatesAreAddedOnceMovedAndDeletedInTheSavedOrder()
        {
            string dir = Neko.UseConfig();
            Config.INSTANCE.SheetSoft = "使わない";
            Config.INSTANCE.Lisensed = true;
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", new[] { new[] { "氏名" }, new[] { "山田" } }));
            string first = Neko.Book(dir, "first.xlsx", ("表", new[] { new[] { "[[氏名]]" } }));
            string second = Neko.Book(dir, "second.xlsx", ("表", new[] { new[] { "[[住所]]" } }));
            // Reads both slots, so an emptied slot shows up as null.
            string[] saved() => new[] { Neko.Saved(dir, "template0"), Neko.Saved(dir, "template1") };
            using (MainForm form = Neko.Start())
            {
                ListBox list = (ListBox)Neko.Get(form, "listBox");
                Neko.Answer(() => Neko.Click(form, "btnAddTemplate"), Neko.Choose(first));
                Neko.Answer(() => Neko.Click(form, "btnAddTemplate"), Neko.Choose(second));
                Assert.Equal(new[] { first, second }, saved());

                // Adding first again is refused with this message, and the list keeps two items.
                Assert.Contains(": " + first + "は登録済みです", Neko.Answer(() => Neko.Click(form, "btnAddTemplate"), Neko.Choose(first)));
                Assert.Equal(2, list.Items.Count);

                list.SelectedIndex = 1;
                // Moving index 1 up swaps the saved order, and the selection follows the item to
                // index 0.
                Neko.Click(form, "btnUpTemplate");
                Assert.Equal(new[] { second, first }, saved());
                Assert.Equal(0, list.SelectedIndex);

                // Moving index 0 down restores first, second.
                Neko.Click(form, "btnDownTemplate");
                Assert.Equal(new[] { first, second }, saved());

                list.SelectedIndex = 0;
                Neko.Click(form, "btnDelTemplate");
                // Deleting index 0 shifts second into template0 and leaves template1 empty.
                Assert.Equal(new[] { second, null }, saved());
                Assert.Single(list.Items);

                // A registered template that was moved away is reported, and nothing is written.
                File.Delete(second);
                list.SelectedIndex = 0;
                Neko.Select(form, 0);
                Assert.Equal(new[] { "エラー: " + second + "を開けません" }, Neko.Answer(() => Neko.Click(form, "btnExport")));
                // No file whose name begins with the row's 氏名 value and an underscore was written.
                Assert.Empty(Directory.GetFiles(dir, "山田_*"));
            }
        }
    }
}
