/*
 * A settings dialog that fills its controls from the shared Config instance. It lets the user pick
 * folders, edit the placeholder delimiters and choose the sheet program, and writes these back
 * only when the update button is pressed. The licence key is applied and checked at once from its
 * own button, whether or not the dialog is later updated or cancelled. Config.load must have run
 * before the form is created, since Init reads Config.INSTANCE.
 */
using System;
using System.Windows.Forms;

namespace NekoDoc
{

    /// <summary>
    /// アプリケーション全体の設定を行うフォーム
    /// </summary>
    public partial class ConfigForm : Form
    {
        // ウインドウの初期化が完了したか
        private bool initialized = false;

        // ディレクトリ選択ダイアログ
        private FolderBrowserDialog dlg = new FolderBrowserDialog();

        /// <summary>
        /// Init must follow InitializeComponent, because it fills controls created there.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void Init()
        {
            Config conf = Config.INSTANCE;
            // 入力先フォルダ
            loadPath.Text = conf.LoadFolder;
            // 出力先フォルダ
            exportPath.Text = conf.ExportFolder;

            // 差込文字列の開閉文字
            keyOpen.Text = conf.KeyOpen;
            // Setting these texts raises TextChanged. The initialized flag stops the handler
            // during setup, and makeKeySample runs once after all values are in.
            keyClose.Text = conf.KeyClose;

            // 表ソフトのセレクト初期化
            int index = 0;
            // Items are added in list order, so each item's index equals its position in
            // SheetSoftList. If no entry matches the stored name, nothing is selected.
            foreach (string soft in SheetSoftBuilder.SheetSoftList)
            {
                sheetSoft.Items.Add(soft);
                if (soft.Equals(conf.SheetSoft))
                {
                    sheetSoft.SelectedIndex = index;
                }
                index++;
            }

            makeKeySample();
            CheckLisense();
            initialized = true;
        }

        /// <summary>
        /// ライセンス確認
        /// </summary>
        private void CheckLisense()
        {
            if (Config.INSTANCE.Lisensed)
            {
                lisense.Text = "ライセンス登録済み";
            }
            else
            {
                lisense.Text = "ライセンス未登録";
            }
        }

        /// <summary>
        /// 差込文字の確認用サンプルの整形
        /// </summary>
        private void makeKeySample()
        {
            keySample.Text = string.Format("例) {0}{1}{2}", keyOpen.Text, "氏名", keyClose.Text);
        }

        /// <summary>
        /// フォルダ選択ダイアログ使用 - 入力先フォルダ
        /// </summary>
        private void btnLoadPath_Click(object sender, EventArgs e)
        {
            string selectPath = loadPath.Text;
            // An empty box keeps the dialog's previous path. The same dialog object serves both
            // folder buttons, so it may open at the other folder.
            if (string.Empty != selectPath)
            {
                dlg.SelectedPath = selectPath;
            }
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                loadPath.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// フォルダ選択ダイアログ使用 - 出力先フォルダ
        /// </summary>
        private void btnExportPath_Click(object sender, EventArgs e)
        {
            string selectPath = exportPath.Text;
            if (string.Empty != selectPath)
            {
                dlg.SelectedPath = selectPath;
            }
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                exportPath.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// ライセンスキーの登録
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            Config conf = Config.INSTANCE;
            // When a key is already registered, answering No keeps it. Otherwise the typed key is
            // stored at once, even if it then fails the check.
            if (conf.Lisensed &&
                DialogResult.No == MessageBox.Show(this, "ライセンス登録済みです。ライセンスキーを変更しますか？", "確認", MessageBoxButtons.YesNo))
            {
                return;
            }
            conf.LisenseKey = lisenseKey.Text;
            // Lisensed is recomputed for the new key, and the label is updated before any error
            // message.
            conf.Lisensed = Lisense.CheckKey(lisenseKey.Text);
            CheckLisense();
            if (false == conf.Lisensed)
            {
                MessageBox.Show("ライセンスキーが違います");
                return;
            }
        }

        /// <summary>
        /// OKボタンでの設定保存
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Config conf = Config.INSTANCE;

            // 入力先フォルダ
            conf.LoadFolder = loadPath.Text;
            // 出力先フォルダ
            conf.ExportFolder = exportPath.Text;

            // 差込文字列の開閉文字
            conf.KeyOpen = keyOpen.Text;
            conf.KeyClose = keyClose.Text;

            // The combo items were added in SheetSoftList order, so the selected index maps
            // directly to the same entry; with none selected the stored name is kept.
            if (0 <= sheetSoft.SelectedIndex)
            {
                conf.SheetSoft = SheetSoftBuilder.SheetSoftList[sheetSoft.SelectedIndex];
            }

            // The setters above have already written their values, so the dialog result only
            // reports the outcome to the caller of ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancelボタンでのフォーム終了
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 表示確認用テキスト修正
        /// </summary>
        private void keyOpenClose_TextChanged(object sender, EventArgs e)
        {
            // Skips the updates raised while Init sets the starting texts.
            if (initialized)
            {
                makeKeySample();
            }
        }
    }
}
