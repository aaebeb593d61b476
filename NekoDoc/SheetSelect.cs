/*
 * A dialog for choosing one sheet. The caller sets Names and shows the dialog; on OK it reads
 * Selected, which is the index into the names it passed. OK and Cancel close the dialog through
 * their DialogResult.
 */
using System.Windows.Forms;

namespace NekoDoc
{
    /// <summary>
    /// 読み込むシートを選ぶダイアログ
    /// </summary>
    public partial class SheetSelect : Form
    {
        public SheetSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選択肢のシート名(開いた時は最初のシートを選ぶ)
        /// </summary>
        public string[] Names
        {
            set
            {
                sheetList.Items.Clear();
                sheetList.Items.AddRange(value);
                // With no names nothing is selected, and Selected stays -1.
                if (0 < sheetList.Items.Count)
                {
                    sheetList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 選ばれたシートの番号(Namesの添字)
        /// </summary>
        public int Selected
        {
            get { return sheetList.SelectedIndex; }
        }
    }
}
