/*
 * Opens a data spreadsheet through a SpreadSheetBase handler built by SheetSoftBuilder and shows
 * its sheets as read-only grids, one per tab, filled row by row by a background thread. Each
 * selected grid row is then merged into one or more template workbooks, which are previewed, saved
 * as copies or printed. Template paths live in the list box and are copied into
 * Config.INSTANCE.TemplateFiles and saved after each add, delete or move. The loading thread and
 * the UI share handler and the tab pages, so WaitLoading runs before handler is replaced or the
 * form closes, and the closing flag stops the thread between rows. Template list editing needs a
 * license; without one, the list box is replaced by an AffiliatePanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Drawing.Printing;


namespace NekoDoc
{
	public partial class MainForm : Form
	{
		#region メンバ変数

		//シート操作ハンドラ
		private SpreadSheetBase handler = null;
		/// <summary>
		/// Holds the printer settings chosen in btnPrintConfig_Click; Print reads them from this
		/// same instance, so they carry over between prints while the form lives.
		/// </summary>
		PrintDialog printDlg = new PrintDialog();
		/// <summary>
		/// Created by enableLisence only when unlicensed, and placed where the list box was.
		/// </summary>
		private AffiliatePanel affiliatePanel = null;

		/// <summary>
		/// Stays false until Init has restored the saved settings, so the check-state handlers do
		/// not write back into Config the changes Init itself makes.
		/// </summary>
		private bool initalized = false;

		/// <summary>
		/// The latest sheet-loading thread, or null before the first load; WaitLoading joins it.
		/// </summary>
		private Thread thread;

		// Set when the window closes, so the loading thread stops.
		private volatile bool closing = false;

		#endregion

		#region 表示関連

		/// <summary>
		/// Zero-based row and column of a template cell whose text equals a column key, as returned
		/// by FindPos and passed to SetText.
		/// </summary>
		private struct CellPos
		{
			public int row;
			public int col;
			public CellPos(int row, int col)
			{
				this.row = row;
				this.col = col;
			}

		}

		/// <summary>
		/// List box item for a template: ToString returns Name, so the list shows only the file
		/// name, while Path keeps the full path used to open and save it.
		/// </summary>
		private class TemplateInfo
		{
			#region プロパティ

			public string Name
			{
				get;
				set;
			}

			public string Path
			{
				get;
				set;
			}

			#endregion

			public override string ToString()
			{
				return Name;
			}
		}

		#endregion


		#region デリゲート

		delegate int ColumnAddDelegate(DataGridViewColumn col);
		delegate int RowAddDelegate(params object[] objs);

		#endregion

		#region コンストラクタ

		/// <summary>
		/// InitializeComponent must run before Init, because Init fills controls it creates.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			//タイトルバーにアプリケーション名とバージョンを表示
			this.Text = Application.ProductName + " " + Application.ProductVersion;

			Init();
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// Restores the read-all-sheets flag, the default-file checkbox and the template list from
		/// Config, then applies the license-dependent layout.
		/// </summary>
		private void Init()
		{
			Config config = Config.INSTANCE;
			readAllSheet.Checked = config.ReadAllSheets;
			// Checked whenever a default file path is stored; because initalized is still false,
			// useThis_CheckStateChanged leaves Config as it is.
			useThis.Checked = !(config.DefaultFile == string.Empty);

			foreach(string file in config.TemplateFiles)
			{
				AddTemplate(file);
			}

			//ライセンスの有無で表示を切り替える
			enableLisence();

			//初期化終了
			initalized = true;
		}

		/// <summary>
		/// Shows a notice and returns false when unlicensed; the template list buttons use it as
		/// their first guard.
		/// </summary>
		private bool checkLisense()
		{
			//ライセンスチェック
			if(!Config.INSTANCE.Lisensed)
			{
				MessageBox.Show(this, "この機能を使うにはライセンス登録が必要です", "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		/// <summary>
		/// ライセンスが無い間はテンプレ一覧をアフィリエイトに切り替える
		/// </summary>
		private void enableLisence()
		{
			// Runs from Init and again after the config dialog closes.
			Config config = Config.INSTANCE;

			//テンプレリストの切り替え
			listBox.Enabled = config.Lisensed;

			// The panel copies the list box's location and size, so it takes exactly the list's
			// spot at the bottom left.
			if (!config.Lisensed)
			{
				affiliatePanel = new AffiliatePanel();
				affiliatePanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				affiliatePanel.Url = new Uri("http://ads.example/home/affiliate/site2/contents1.php");

				affiliatePanel.Location = listBox.Location;
				affiliatePanel.Size = listBox.Size;
				this.Controls.Remove(listBox);
				this.Controls.Add(affiliatePanel);
			}

			//タブの切り替え
			int tabNum = tabControl.TabPages.Count;
			// Each tab's grid is its first control, as LoadFile builds it; multi-row selection,
			// which Preview, Export and Print act on row by row, follows the license.
			for (int i = 0; i < tabNum; i++)
			{
				((DataGridView)tabControl.TabPages[i].Controls[0]).MultiSelect = config.Lisensed;
			}

		}



		/// <summary>
		/// 入力された値が正しいか確認する
		/// </summary>
		/// <returns></returns>
		private bool checkData()
		{
			// SheetCount below zero is taken as no data loaded, as is a file with no sheet read into
			// a tab; zero passes here and is checked in LoadFile.
			if (handler == null || handler.SheetCount < 0 || tabControl.SelectedTab == null)
			{
				MessageBox.Show(this, "データファイルが読み込まれていません", "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// The merge works per selected row, so at least one selected row is required.
			DataGridView view = (DataGridView)tabControl.SelectedTab.Controls[0];
			if (view.SelectedRows.Count <= 0)
			{
				MessageBox.Show(this, "データが選択されていません", "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			return true;
		}


		/// <summary>
		/// handler is set only by setSheetSoft, so this fails until a default file has been loaded
		/// at startup or the config dialog has been closed.
		/// </summary>
		private bool CheckSheetSoft()
		{
			if(handler == null)
			{
				MessageBox.Show(this, "表ソフトが選択されていません。設定で選択してください", "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		private void notifyIllegalData()
		{
			MessageBox.Show(this, "セルの値を読めません", "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 選択されたエクセルを開く
		/// </summary>
		/// <returns>開いたファイルのパス</returns>
		private string OpenExcel(string title, SpreadSheetBase h, string cFilePath = null, bool reOpen = false)
		{
			// Closes the handler's current file and opens it again, returning its path, or null
			// after an error message.
			if (reOpen)
			{
				h.Close();
				if (Result.RESULT_OK != h.Open(h.FilePath, false))
				{
					MessageBox.Show(string.Format("{0}を開けません", h.FilePath), "エラー");
					return null;
				}
				return h.FilePath;
			}
			else
			{
				string filePath;
				// A given cFilePath skips the dialog, as setSheetSoft does when it reloads into a
				// new handler.
				if (cFilePath == null)
				{
					//ファイル選択
					OpenFileDialog dlg = new OpenFileDialog();
					dlg.Title = title;
					dlg.InitialDirectory = Config.INSTANCE.LoadFolder;
					if (DialogResult.OK != dlg.ShowDialog())
					{
						return null;
					}
					filePath = dlg.FileName;
				}
				else
				{
					filePath = cFilePath;
				}

				// InitHandler leaves the handler untouched when it already has this path open.
				if (!InitHandler(h, filePath))
				{
					return null;
				}

				// With useThis checked, a successfully opened data file is remembered as the file
				// to load at next start; a template is not.
				if (useThis.Checked && h == handler)
				{
					Config.INSTANCE.DefaultFile = filePath;
				}
				return filePath;
			}
		}

		/// <summary>
		/// 設定を初期化（＝ファイルから読みたいバージョンにする)
		/// </summary>
		/// <param name="h"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		private bool InitHandler(SpreadSheetBase h, string filePath)
		{
			// Reopening is skipped when the path equals the handler's FilePath; string.Equals is
			// ordinal, so the same path written in a different case is closed and opened again.
			if (!filePath.Equals(h.FilePath))
			{
				h.Close();
				if (Result.RESULT_OK != h.Open(filePath, false))
				{
					MessageBox.Show(string.Format("{0}を開けません", filePath), "エラー");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// データ選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnData_Click(object sender, EventArgs e)
		{
			// The running load must end before OpenExcel can close the file the thread reads
			// through handler.
			WaitLoading();
			if (!CheckSheetSoft() || OpenExcel("データを選ぶ", handler) == null)
			{
				return;
			}

			//データ表示はスレッドで行う
			setSheetSoft();
			// LoadFile builds the tabs on the UI thread and then starts LoadSheet to fill them.
			LoadFile();
		}

		/// <summary>
		/// A workbook with zero sheets stops here with a message, before the existing tabs are
		/// cleared.
		/// </summary>
		private void LoadFile()
		{
			if (handler.SheetCount == 0)
			{
				MessageBox.Show("シートがありません", "エラー");
				return;
			}

			//データ表示のためタブを作る
			tabControl.TabPages.Clear();
			// With readAllSheet checked, one tab is made per sheet name; otherwise SheetSelect
			// picks a single sheet, and cancelling it leaves no tabs because they were already
			// cleared.
			if (readAllSheet.Checked)
			{
				foreach (string name in handler.SheetNames)
				{
					TabPage page = new TabPage(name);
					DataGridView view = new DataGridView();

					// The grid starts at the page's size and is anchored on every side, so it
					// resizes with the tab.
					view.SetBounds(0, 0, page.Bounds.Width, page.Bounds.Height);
					view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					view.MultiSelect = Config.INSTANCE.Lisensed;
					page.Controls.Add(view);
					tabControl.TabPages.Add(page);
				}
			}
			else
			{
				SheetSelect sheetSelect = new SheetSelect();
				sheetSelect.Names = handler.SheetNames;
				if(DialogResult.Cancel == sheetSelect.ShowDialog(this))
				{
					return;
				}
				int selected = sheetSelect.Selected;
				TabPage page = new TabPage(handler.SheetNames[selected]);
				DataGridView view = new DataGridView();

				view.SetBounds(0, 0, page.Bounds.Width, page.Bounds.Height);
				view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				view.MultiSelect = Config.INSTANCE.Lisensed;
				page.Controls.Add(view);
				tabControl.TabPages.Add(page);
			}

			// The path is passed only for logging; LoadSheet takes the sheet names from the tab
			// texts and reads the data through handler.
			thread = new Thread(new ParameterizedThreadStart(LoadSheet));
			thread.Start(handler.FilePath);
		}

		/// <summary>
		/// 読み込み中のスレッドが終わるまで待つ
		/// </summary>
		private void WaitLoading()
		{
			// The thread hands each row over with Invoke, so messages are handled while waiting.
			while (thread != null && !thread.Join(10))
			{
				// Waits in 10 ms steps and pumps messages between them: a plain Join would
				// deadlock, because the thread's Invoke calls need the UI thread to process them.
				Application.DoEvents();
			}
		}

		/// <summary>
		/// 引数のパスのエクセルを読み込み表示する
		/// GUI衝突防止のためにスレッドにして実行する
		/// </summary>
		/// <param name="filePath"></param>
		private void LoadSheet(object filePath)
		{
            Logger.WriteLine("start loading {0}", filePath);

            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();

			// The tab texts are the sheet names LoadFile used, so each tab selects its own sheet
			// by name.
			int tabNum = tabControl.TabPages.Count;
			for (int sheetIndex = 0; sheetIndex < tabNum; sheetIndex++)
			{
				string sheetName = tabControl.TabPages[sheetIndex].Text;
				handler.SelectSheet(sheetName);
				Control control = tabControl.TabPages[sheetIndex].Controls[0];

				if (control is DataGridView)
				{
					DataGridView dgv = (DataGridView)control;

               // Sheet row 0 holds the column names; rows from 1 on become grid rows.
               int nRow = handler.RowCount;
					int nCol = handler.ColumnCount;
					// A sheet with no rows, or without a first row of cells to name the columns,
					// ends the whole load, so tabs after it stay empty and the elapsed-time log
					// is not written.
					if (nRow == 0 || nCol <= 0)
					{
                   //なんか読めなかったのでこの辺で止める
						return;
					}

					for (int colIndex = 0; colIndex < nCol; colIndex++)
					{
						string colName = handler.GetText(0, colIndex);
						// Invoke runs synchronously, so colIndex still holds this iteration's
						// value when the delegate adds the header.
						this.Invoke((MethodInvoker)delegate { dgv.Columns.Add(colName, colName); dgv.Columns[colIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; });
					}

					this.Invoke((MethodInvoker)delegate { dgv.ReadOnly = true; });

					// The whole sheet is read at once and indexed from 1: data rowIndex 1 (sheet
					// row 1) reads allValue[2, 1] through allValue[2, nCol].
					object[,] allValue = handler.GetAllValue();
					// Each data row starts from a blank buffer, so a null cell stays blank.
					for (int rowIndex = 1; rowIndex < nRow; rowIndex++)
					{
						// Checked once per row, so a close request stops the load at the next row
						// without touching the grid again.
						if (closing)
						{
							return;
						}
						string[] row = new string[ nCol ];
						//各行のデータを追加する
						//ここからの変更がGUI衝突の元
						for(int colIndex=0; colIndex < nCol; colIndex++)
						{
							object value = allValue[rowIndex + 1, colIndex + 1];

							if (value != null)
							{
								row[colIndex] = value.ToString();
							}
						}
						// Each row is handed to the UI thread with Invoke, which blocks until the
						// row is added.
						this.Invoke((MethodInvoker)delegate
						{
							// Called inside the same delegate as the progress update, so the row
							// add and the label change happen together on the UI thread.
							dgv.Rows.Add(row);

							//ステータスを表示する
							if (rowIndex % 100 == 0)
							{
								// Integer percentage shown on every 100th row: rowIndex 300 of
								// nRow 1200 gives 300 * 100 / 1200 = 25 %.
								this.filePath.Text = string.Format("読み込み中 {0} {1} %", sheetName, (rowIndex * 100) / nRow);
							}
						});
					}
				}
			}

            sw.Stop();
            // Milliseconds divided by 1000 and printed with three decimals, so 1234 ms appears as
            // 1.234.
            Logger.WriteLine("completed. elapsed time = {0:F3} [sec]", sw.ElapsedMilliseconds / 1000.0);
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The flag is set before waiting, so LoadSheet returns at its next row and the join
			// ends promptly.
			closing = true;
			WaitLoading();
			Cursor cursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			// Quit on the data handler runs under a wait cursor, and the previous cursor is
			// restored afterwards.
			if (handler != null)
			{
				handler.Quit();
			}
			this.Cursor = cursor;
		}

		/// <summary>
		/// プレビュー選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPreview_Click(object sender, EventArgs e)
		{
			// Preview needs a handler that is not an NpoiHanler, plus a loaded grid with at least
			// one selected row.
			if(!checkSpreadSheetHandler() || !checkData())
			{
				return;
			}

			// A separate ExcelHandler holds the template, so the data handler's file is not
			// touched; it is quit at the end.
			ExcelHandler tempHandler = new ExcelHandler();
			// With no template selected in the list, the user picks a template file; OpenExcel
			// does not store it as the default file, because tempHandler is not handler.
			if (0 == listBox.SelectedItems.Count)
			{
				//テンプレート出力
				if (
					OpenExcel("テンプレートを選ぶ", tempHandler) == null
				)
				{
					return;
				}
				else if (tempHandler.SheetCount == 0)
				{
					MessageBox.Show("シートがありません", "エラー");
					return;
				}

				Preview(tempHandler);
			}
			else
			{
				// Only the first selected template is used, even when several are selected.
				TemplateInfo item = ((TemplateInfo)listBox.SelectedItems[0]);
				// Only the first selected template is previewed, even when several are selected; one
				// that cannot be opened is not.
				if (InitHandler(tempHandler, item.Path))
				{
					Preview(tempHandler);
				}
			}

			tempHandler.Quit();
		}

		/// <summary>
		/// 変換用表で指定されたセルの位置を列挙する
		/// </summary>
		/// <param name="h"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private List<CellPos> FindPos(ExcelHandler h, string name)
		{
			// Scans the current sheet for cells whose text equals name exactly. It returns null
			// when the sheet gives no values, which callers treat as no match for that column.
			// Array indices are offset by one, so a match at cells[3, 2] is returned as CellPos(2,
			// 1).
			object[,] cells = h.GetAllValue();

			if (cells == null)
			{
				return null;
			}

			List<CellPos> list = new List<CellPos>();
			for (int row = 0; row < h.RowCount; row++)
			{
				for (int col = 0; col < h.ColumnCount; col++)
				{
					if (cells[row + 1, col + 1] != null && cells[row + 1, col + 1].ToString().Equals(name))
					{
						list.Add(new CellPos(row, col));
					}
				}
			}

			return list;
		}

		/// <summary>
		/// 出力選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExport_Click(object sender, EventArgs e)
		{
			// There is no checkSpreadSheetHandler guard here, so export runs for every handler
			// type.
			if(!checkData())
			{
				return;
			}


			ExcelHandler tempHandler = new ExcelHandler();
			if (0 == listBox.SelectedItems.Count)
			{
				//テンプレート出力
				if (
					OpenExcel("テンプレートを選ぶ", tempHandler) == null
				)
				{
					return;
				}
				else if (tempHandler.SheetCount == 0)
				{
					MessageBox.Show("シートがありません", "エラー");
					return;
				}

				//テンプレートのマッチング表をインデクシング
				Export(tempHandler);
			}
			else
			{
				// Each selected template is opened in turn into the one handler and exported with
				// all selected data rows; one that cannot be opened is skipped.
				foreach(TemplateInfo item in listBox.SelectedItems)
				{
					if (InitHandler(tempHandler, item.Path))
					{
						Export(tempHandler);
					}
				}
			}

			tempHandler.Quit();
		}

		/// <summary>
		/// Works in two passes. First, for each template sheet, every data column gets the list of
		/// cells whose text equals that column's key from Config.getKey. Then each selected row
		/// writes its values into those cells on every sheet and shows a preview. The positions are
		/// found before any cell is overwritten, so later rows still hit the same cells after the
		/// key text is gone.
		/// </summary>
		private void Preview(ExcelHandler tempHandler)
		{
			DataGridView dataView = (DataGridView)tabControl.SelectedTab.Controls[0];

			int numSheet = tempHandler.SheetCount;
			List<CellPos>[][] matchings = new List<CellPos>[numSheet][];
			for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
			{
				Result result = tempHandler.SelectSheet(sheetIndex);
				if (Result.RESULT_OK != result)
				{
					Logger.WriteLine(result.Message);
					// A sheet that cannot be selected stops the indexing, leaving the matchings
					// for it and for later sheets unset.
					break;
				}

				List<CellPos>[] columnMatch = new List<CellPos>[dataView.Columns.Count];
				for (int i = 0; i < columnMatch.Length; i++)
				{
					string key = Config.INSTANCE.getKey(dataView.Columns[i].HeaderText);
					columnMatch[i] = FindPos(tempHandler, key);
				}
				matchings[sheetIndex] = columnMatch;
			}

			//選択された行ごとに変換用の表から置換文字列を検索する
			for (int selectedRowIndex = 0; selectedRowIndex < dataView.SelectedRows.Count; selectedRowIndex++)
			{
				DataGridViewRow row = dataView.SelectedRows[selectedRowIndex];

				//行の文字列をセルの置換用文字列で置き換える
				for (int colIndex = 0; colIndex < row.Cells.Count; colIndex++)
				{
					object obj = row.Cells[colIndex].Value;
					if (obj == null)
					{
						// A null cell anywhere in the row ends the whole operation with a message,
						// after the template handler quits.
						notifyIllegalData();
						tempHandler.Quit();
						return;
					}
					string str = obj.ToString();

					for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
					{
						Result result = tempHandler.SelectSheet(sheetIndex);
						if (Result.RESULT_OK != result)
						{
							Logger.WriteLine(result.Message);
							break;
						}

						List<CellPos>[] columnMatch = matchings[sheetIndex];
						// A null entry means FindPos got no values for that sheet; an empty list
						// means no cell held the key.
						if (columnMatch[colIndex] != null)
						{
							foreach (CellPos cellPos in columnMatch[colIndex])
							{
								tempHandler.SetText(cellPos.row, cellPos.col, str);
							}
						}
					}
				}

				// One preview per selected row, shown after all of that row's columns have been
				// written.
				tempHandler.Preview();
			}
		}

		private void Export(ExcelHandler tempHandler)
		{
			DataGridView dataView = (DataGridView)tabControl.SelectedTab.Controls[0];

			int numSheet = tempHandler.SheetCount;
			List<CellPos>[][] matchings = new List<CellPos>[numSheet][];
			for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
			{
				Result result = tempHandler.SelectSheet(sheetIndex);
				if (Result.RESULT_OK != result)
				{
					Logger.WriteLine(result.Message);
					break;
				}

				List<CellPos>[] columnMatch = new List<CellPos>[dataView.Columns.Count];
				for (int i = 0; i < columnMatch.Length; i++)
				{
					string key = Config.INSTANCE.getKey(dataView.Columns[i].HeaderText);
					columnMatch[i] = FindPos(tempHandler, key);
				}
				matchings[sheetIndex] = columnMatch;
			}

			//選択された行ごとに変換用の表から置換文字列を検索する
			for (int selectedRowIndex = 0; selectedRowIndex < dataView.SelectedRows.Count; selectedRowIndex++)
			{
				DataGridViewRow row = dataView.SelectedRows[selectedRowIndex];
				// Takes the first non-empty column value of the row, which becomes the prefix of
				// the output file name.
				string outFileName = string.Empty;

				//行の文字列をセルの置換用文字列で置き換える
				for (int colIndex = 0; colIndex < row.Cells.Count; colIndex++)
				{
					object obj = row.Cells[colIndex].Value;
					if (obj == null)
					{
						notifyIllegalData();
						tempHandler.Quit();
						return;
					}
					string str = obj.ToString();

					if (string.Empty == outFileName)
					{
						outFileName = str;
					}

					for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
					{
						Result result = tempHandler.SelectSheet(sheetIndex);
						if (Result.RESULT_OK != result)
						{
							Logger.WriteLine(result.Message);
							break;
						}

						List<CellPos>[] columnMatch = matchings[sheetIndex];
						if (columnMatch[colIndex] != null)
						{
							foreach (CellPos cellPos in columnMatch[colIndex])
							{
								tempHandler.SetText(cellPos.row, cellPos.col, str);
							}
						}
					}
				}

				// The template's file name is the text after its last backslash.
				string[] fileNameTokens = tempHandler.FilePath.Split('\\');


				//ファイル保存
				tempHandler.SaveCopyAs(
					string.Format("{0}\\{1}_{2}", Config.INSTANCE.ExportFolder, outFileName, fileNameTokens[fileNameTokens.Length - 1])
				);

			}
		}

		/// <summary>
		/// The display name is the text after the last backslash; a path with no backslash is shown
		/// whole.
		/// </summary>
		private void AddTemplate(string filePath)
		{
			string[] names = filePath.Split('\\');
			TemplateInfo info = new TemplateInfo();
			info.Name = names[names.Length - 1];
			info.Path = filePath;
			listBox.Items.Add(info);
		}

		private void btnAddTemplate_Click(object sender, EventArgs e)
		{
			// Adding requires a license and a built data handler.
			if(!checkLisense() || !CheckSheetSoft())
			{
				return;
			}

			OpenFileDialog dlg = new OpenFileDialog();
			if (DialogResult.OK != dlg.ShowDialog())
			{
				return;
			}

			string addPath = dlg.FileName;

			// Duplicates are found by exact, case-sensitive comparison of full paths; a duplicate
			// only shows a message.
			bool exist = false;
			//ファイルが登録済みでないか確認
			foreach (TemplateInfo info in listBox.Items)
			{
				if (addPath.Equals(info.Path))
				{
					exist = true;
					break;
				}
			}

			if (exist)
			{
				MessageBox.Show(string.Format("{0}は登録済みです", addPath));
				return;
			}

			AddTemplate(addPath);
			// The new list order is saved to Config right away.
			updateTemplteFiles();

		}

		private void btnDelTemplate_Click(object sender, EventArgs e)
		{
			if(!checkLisense())
			{
				return;
			}

			bool check = false;
			// Indices are removed from last to first, so each removal does not shift the indices
			// still to be processed.
			for (int i = listBox.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = listBox.SelectedIndices[i];
				object item = listBox.Items[index];
				listBox.Items.Remove(item);
				check = true;
			}

			if (check)
			{
				updateTemplteFiles();
			}

			if (listBox.Items.Count == 0)
			{
				// An empty list also clears the tooltip, so it cannot keep showing a removed path.
				toolTip.SetToolTip(listBox, string.Empty);
			}
		}

		private void btnUpTemplate_Click(object sender, EventArgs e)
		{
			if (!checkLisense())
			{
				return;
			}

			bool check = false;
			// Ascending order keeps the selected items in sequence: with items 2 and 3 selected, 2
			// moves to 1 before 3 moves to 2. Index 0 cannot move up.
			for (int i = 0; i < listBox.SelectedIndices.Count; i++)
			{
				int index = listBox.SelectedIndices[i];
				if (0 < index)
				{
					object item = listBox.Items[index];
					listBox.Items.Remove(item);
					listBox.Items.Insert(index - 1, item);
					listBox.SetSelected(index - 1, true);
					check = true;
				}
			}

			if(check)
			{
				updateTemplteFiles();
			}
		}

		private void btnDownTemplate_Click(object sender, EventArgs e)
		{
			if (!checkLisense())
			{
				return;
			}

			bool check = false;
			for (int i = listBox.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = listBox.SelectedIndices[i];
				// Descending order mirrors the up move: the lowest selected item moves first so
				// the one above it does not overtake it, and the last item cannot move down.
				if( listBox.Items.Count - 1 > index )
				{
					object item = listBox.Items[index];
					listBox.Items.Remove(item);
					listBox.Items.Insert(index + 1, item);
					listBox.SetSelected(index + 1, true);
					check = true;
				}
			}
			if (check)
			{
				updateTemplteFiles();
			}
		}

		private void updateTemplteFiles()
		{
			// The Config list is cleared and refilled in list box order before saving, so the
			// saved order always matches the displayed order.
			List<string> templateFiles = Config.INSTANCE.TemplateFiles;
			templateFiles.Clear();
			foreach (TemplateInfo item in listBox.Items)
			{
				templateFiles.Add(item.Path);
			}
			Config.INSTANCE.Save();
		}

		private void readAllSheet_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Changes made before Init finishes are not saved.
			if (initalized)
			{
				Config.INSTANCE.ReadAllSheets = readAllSheet.Checked;
			}
		}

		private void useThis_CheckStateChanged(object sender, EventArgs e)
		{
			if (initalized)
			{
				// Unchecking clears the default file; checking stores the current handler's path,
				// or empty when no handler exists yet.
				Config.INSTANCE.DefaultFile = (useThis.Checked && handler != null) ? handler.FilePath : string.Empty;
			}
		}

		private void setSheetSoft()
		{
			// The loading thread reads through handler, so it ends before handler changes.
			WaitLoading();
			SpreadSheetBase old = handler;

			// An empty setting falls back to the first entry of SheetSoftList, and that choice is
			// stored.
			if (string.Empty == Config.INSTANCE.SheetSoft)
			{
				Config.INSTANCE.SheetSoft = SheetSoftBuilder.SheetSoftList[0];
			}
			// Build receives the current handler and may return it unchanged; only a different
			// object triggers the reload below.
			handler = SheetSoftBuilder.Build(handler, Config.INSTANCE.SheetSoft);

			// A reload happens only when the replaced handler had a file open. The old handler
			// quits, and the file reopens in the new handler through OpenExcel, which skips the
			// dialog because a path is given.
			if (old != null && handler != old && old.FilePath != string.Empty)
			{
				MessageBox.Show("ファイルを扱うソフトが変更されました。\r\n再読み込みします。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
				string filePath = old.FilePath;
				old.Quit();
				if (OpenExcel(string.Empty, handler, filePath) != null)
				{
					LoadFile();
				}
			}
		}

		/// <summary>
		/// NPOIでは操作できない機能であればFalseを返す
		/// </summary>
		/// <returns></returns>
		private bool checkSpreadSheetHandler()
		{
			// For an NpoiHanler this shows a message and returns false; Preview, Print and the
			// print settings button check it first.
			if(handler is NpoiHanler)
			{
				MessageBox.Show("Microsoft Officeを使わない設定のため、この機能は使えません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}


		private void MainForm_Shown(object sender, EventArgs e)
		{
			// The stored default file is loaded once the window is visible. A handler is built
			// first if none exists, and a file that cannot be opened shows the open error and
			// builds no tabs.
			Config config = Config.INSTANCE;
			//初回データ表示
			if(string.Empty != config.DefaultFile)
			{
				if (handler == null)
				{
					setSheetSoft();
				}
				if (InitHandler(handler, config.DefaultFile))
				{
					LoadFile();
				}
			}
		}

		/// <summary>
		/// 設定読み込み
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnConfig_Click(object sender, EventArgs e)
		{
			// After the dialog, the license layout and then the handler are refreshed, so a change
			// of spreadsheet software reloads the open file.
			ConfigForm configForm = new ConfigForm();
			configForm.ShowDialog(this);

			enableLisence();
			setSheetSoft();
		}

		/// <summary>
		/// 出力フォルダを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOutFolder_Click(object sender, EventArgs e)
		{
			//出力先フォルダをエクスプローラで開く
			Process.Start(Config.INSTANCE.ExportFolder);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			if(!checkSpreadSheetHandler() || !checkData())
			{
				return;
			}


			ExcelHandler tempHandler = new ExcelHandler();
			if (0 == listBox.SelectedItems.Count)
			{
				//テンプレート出力
				if (
					OpenExcel("テンプレートを選ぶ", tempHandler) == null
				)
				{
					return;
				}
				else if (tempHandler.SheetCount == 0)
				{
					MessageBox.Show("シートがありません", "エラー");
					return;
				}

				//テンプレートのマッチング表をインデクシング
				Print(tempHandler);
			}
			else
			{
				// Each selected template is opened in turn into the one handler and printed for
				// all selected rows; a template that cannot be opened is skipped.
				foreach(TemplateInfo item in listBox.SelectedItems)
				{
					if (InitHandler(tempHandler, item.Path))
					{
						Print(tempHandler);
					}
				}
			}

			tempHandler.Quit();
		}

		private void Print(ExcelHandler tempHandler)
		{
			DataGridView dataView = (DataGridView)tabControl.SelectedTab.Controls[0];

			int numSheet = tempHandler.SheetCount;
			List<CellPos>[][] matchings = new List<CellPos>[numSheet][];
			for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
			{
				Result result = tempHandler.SelectSheet(sheetIndex);
				if (Result.RESULT_OK != result)
				{
					Logger.WriteLine(result.Message);
					break;
				}

				List<CellPos>[] columnMatch = new List<CellPos>[dataView.Columns.Count];
				for (int i = 0; i < columnMatch.Length; i++)
				{
					string key = Config.INSTANCE.getKey(dataView.Columns[i].HeaderText);
					columnMatch[i] = FindPos(tempHandler, key);
				}
				matchings[sheetIndex] = columnMatch;
			}

			// The settings come from the shared print dialog, so every selected row prints with
			// the same values.
			PrinterSettings ps =  printDlg.PrinterSettings;


			//選択された行ごとに変換用の表から置換文字列を検索する
			for (int selectedRowIndex = 0; selectedRowIndex < dataView.SelectedRows.Count; selectedRowIndex++)
			{
				DataGridViewRow row = dataView.SelectedRows[selectedRowIndex];

				//行の文字列をセルの置換用文字列で置き換える
				for (int colIndex = 0; colIndex < row.Cells.Count; colIndex++)
				{
					object obj = row.Cells[colIndex].Value;
					if (obj == null)
					{
						notifyIllegalData();
						tempHandler.Quit();
						return;
					}
					string str = obj.ToString();

					for (int sheetIndex = 0; sheetIndex < numSheet; sheetIndex++)
					{
						Result result = tempHandler.SelectSheet(sheetIndex);
						if (Result.RESULT_OK != result)
						{
							Logger.WriteLine(result.Message);
							break;
						}

						List<CellPos>[] columnMatch = matchings[sheetIndex];
						if (columnMatch[colIndex] != null)
						{
							foreach (CellPos cellPos in columnMatch[colIndex])
							{
								tempHandler.SetText(cellPos.row, cellPos.col, str);
							}
						}
					}
				}

				// One print call per selected row, passing the page range, copies, printer,
				// collation, raw paper size kind and orientation from the dialog settings.
				tempHandler.Print(ps.FromPage, ps.ToPage, ps.Copies, ps.PrinterName, ps.Collate, ps.DefaultPageSettings.PaperSize.RawKind, ps.DefaultPageSettings.Landscape);
			}
		}

		private void btnPrintConfig_Click(object sender, EventArgs e)
		{
			if(!checkSpreadSheetHandler())
			{
				return;
			}
			// Print later reads the settings chosen here from printDlg.PrinterSettings.
			printDlg.ShowDialog(this);
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// A relative file name, so it is resolved against the current working directory.
			Process.Start("help.chm");
		}

		/// <summary>
		/// テンプレートのパスをツールチップで表示する
		/// </summary>
		private void popupTemplateInfo()	
		{
			// The tooltip shows at once, hides after 5 * 1000 = 5000 ms, and waits 500 ms before
			// showing again.
			toolTip.InitialDelay = 0;
			toolTip.AutoPopDelay = 5 * 1000;
			toolTip.ReshowDelay = 500;

			// The screen cursor position is converted to list box coordinates, so it can be tested
			// against each item's rectangle.
			Point mouse = Cursor.Position;
			mouse = listBox.PointToClient(mouse);

			for(int i=0; i<listBox.Items.Count; i++)
			{
				if(listBox.GetItemRectangle(i).Contains(mouse))
				{
					// The tooltip text is reset only when the hovered item differs from
					// templateIndex, so the many mouse-move events over one item do not restart
					// it.
					if (templateIndex != i)
					{
						TemplateInfo item = (TemplateInfo)listBox.Items[i];
						toolTip.SetToolTip(listBox, item.Path);

						templateIndex = i;
					}
					return;
				}
			}

		}

		/// <summary>
		/// Index of the item whose path the tooltip shows, or -1 when none; it is reset on mouse
		/// leave, so re-entering the same item sets the tooltip again.
		/// </summary>
		private int templateIndex = -1;

		private void listBox_MouseHover(object sender, EventArgs e)
		{
			popupTemplateInfo();
		}

		private void listBox_MouseLeave(object sender, EventArgs e)
		{
			templateIndex = -1;
		}

		private void listBox_MouseMove(object sender, MouseEventArgs e)
		{
			popupTemplateInfo();
		}

	}

	#endregion
}
