/*
 * These tests drive ConfigForm and MainForm through their named controls, setting text, combo
 * indexes and check boxes and clicking buttons, then read the result back with Neko.Saved from the
 * folder Neko.UseConfig returned, or from Config.INSTANCE. A settings dialog's changes reach the
 * saved settings only through btnOK; btnCancel leaves them as they were. A rejected licence key is
 * still saved, but Config.INSTANCE.Lisensed stays false, and the main window then changes its
 * controls. Choosing other sheet software while a file is open makes the main window load that
 * file again with a different handler type.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NekoDoc.Tests
{
    /// <summary>
    /// 設定 (ConfigForm), the licence key, and what the main window does with them.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void UpdateSavesTheSettingsAndCancelDiscardsThem()
        {
            string dir = Neko.UseConfig();
            // No sheet software is chosen yet, as at the first start.
            using (ConfigForm form = new ConfigForm())
            {
                form.Show();
                form.Controls["loadPath"].Text = "/data/first";
                Neko.Click(form, "btnOK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // btnOK has written the typed folder straight to the saved LoadFolder setting.
            Assert.Equal("/data/first", Neko.Saved(dir, "LoadFolder"));

            using (ConfigForm form = new ConfigForm())
            {
                form.Show();
                form.Controls["loadPath"].Text = "/data/in";
                form.Controls["keyOpen"].Text = "<<";
                form.Controls["keyClose"].Text = ">>";
                // The sample is rebuilt from the two delimiter boxes around 氏名: "<<" + 氏名 + ">>".
                Assert.Equal("例) <<氏名>>", form.Controls["keySample"].Text);
                ((ComboBox)form.Controls["sheetSoft"]).SelectedIndex = 1;
                Neko.Click(form, "btnOK");
            }
            Assert.Equal("/data/in", Neko.Saved(dir, "LoadFolder"));
            Assert.Equal("<<", Neko.Saved(dir, "KeyOpen"));
            Assert.Equal(">>", Neko.Saved(dir, "KeyClose"));
            Assert.Equal("Microsoft Excel", Neko.Saved(dir, "SheetSoft"));
            // getKey wraps a column name in the saved delimiters, so 氏名 becomes <<氏名>>, the form a
            // template must use after this change.
            Assert.Equal("<<氏名>>", Config.INSTANCE.getKey("氏名"));

            using (ConfigForm form = new ConfigForm())
            {
                form.Show();
                // A new dialog starts from the saved values, not from its defaults.
                Assert.Equal("/data/in", form.Controls["loadPath"].Text);
                form.Controls["exportPath"].Text = "/data/out";
                Neko.Click(form, "btnCancel");
            }
            // The cancelled /data/out is dropped, and ExportFolder still holds the folder that
            // UseConfig returned.
            Assert.Equal(dir, Neko.Saved(dir, "ExportFolder"));
        }

        [Fact]
        public void WrongKeyLeavesTheProgramUnlicensed()
        {
            string dir = Neko.UseConfig();
            using (ConfigForm form = new ConfigForm())
            {
                form.Show();
                form.Controls["lisenseKey"].Text = "0000-0000";
                // The key is rejected with this single message, and the status label keeps showing
                // the unlicensed text.
                Assert.Equal(new[] { ": ライセンスキーが違います" }, Neko.Answer(() => Neko.Click(form, "btnRegist")));
                Assert.Equal("ライセンス未登録", form.Controls["lisense"].Text);
            }
            Assert.False(Config.INSTANCE.Lisensed);
            // The wrong key is stored anyway; only the licensed flag stays false.
            Assert.Equal("0000-0000", Neko.Saved(dir, "LisenseKey"));

            // Unlicensed, the template list gives way to the affiliate panel and refuses changes.
            using (MainForm form = Neko.Start())
            {
                // Without a licence the main window holds an AffiliatePanel and no ListBox, and
                // adding a template is refused with a notice.
                Assert.Contains(form.Controls.Cast<Control>(), c => c is AffiliatePanel);
                Assert.DoesNotContain(form.Controls.Cast<Control>(), c => c is ListBox);
                Assert.Equal(new[] { "お知らせ: この機能を使うにはライセンス登録が必要です" },
                    Neko.Answer(() => Neko.Click(form, "btnAddTemplate")));
            }
        }

        [Fact]
        public void ChangingTheSheetSoftwareReloadsTheOpenFile()
        {
            string dir = Neko.UseConfig();
            // With no file open, keeping it for the next start keeps none, and a change reloads nothing.
            Config.INSTANCE.SheetSoft = "Microsoft Excel";
            using (MainForm form = Neko.Start())
            {
                // The first dialog is accepted without changes before useThis is checked.
                Neko.Answer(() => Neko.Click(form, "btnConfig"), settings => Neko.Click(settings, "btnOK"));
                ((CheckBox)form.Controls["useThis"]).CheckState = CheckState.Checked;
                // With no file open, keeping the file for the next start saves an empty
                // DefaultFile.
                Assert.Equal("", Neko.Saved(dir, "DefaultFile"));
                // Only the dialog title is seen: a software change with no file open shows no
                // reload notice.
                Assert.Equal(new[] { "設定" }, Neko.Answer(() => Neko.Click(form, "btnConfig"), settings =>
                {
                    ((ComboBox)settings.Controls["sheetSoft"]).SelectedIndex = 0;
                    Neko.Click(settings, "btnOK");
                }));
            }

            string[][] members = { new[] { "氏名", "住所" }, new[] { "山田", "東京" } };
            Config.INSTANCE.SheetSoft = "使わない";
            Config.INSTANCE.DefaultFile = Neko.Book(dir, "data.xls", ("名簿", members));
            using (MainForm form = Neko.Start())
            {
                // With 使わない, the loaded file is held by an NpoiHanler.
                Assert.IsType<NpoiHanler>(Neko.Get(form, "handler"));
                var seen = Neko.Answer(() => Neko.Click(form, "btnConfig"), settings =>
                {
                    ((ComboBox)settings.Controls["sheetSoft"]).SelectedIndex = 1;
                    Neko.Click(settings, "btnOK");
                });
                Assert.Equal("設定", seen[0]);
                Assert.StartsWith("情報: ファイルを扱うソフトが変更されました。", seen[1]);
                // The reload is waited for before the handler type and rows are read.
                Neko.Wait(form);
                Assert.IsType<ExcelHandler>(Neko.Get(form, "handler"));
                // The rows shown leave out the header row, so only 山田 and 東京 remain.
                Assert.Equal(members.Skip(1), Neko.Rows(form));
            }
        }
    }
}
