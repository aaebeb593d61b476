#pragma warning disable 1591

namespace NekoDoc
{
	partial class MainForm
	{
		/// <summary>
		///   Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		protected override void Dispose(
		   bool disposing
		)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.filePath = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.useThis = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.readAllSheet = new System.Windows.Forms.CheckBox();
            this.listBox = new System.Windows.Forms.ListBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnOutFolder = new Rainbow.RectButton();
            this.btnHelp = new Rainbow.RectButton();
            this.btnConfig = new Rainbow.RectButton();
            this.btnDownTemplate = new Rainbow.RectButton();
            this.btnUpTemplate = new Rainbow.RectButton();
            this.btnDelTemplate = new Rainbow.RectButton();
            this.btnPrint = new Rainbow.ShellRectButton();
            this.btnPrintConfig = new Rainbow.RectButton();
            this.btnPreview = new Rainbow.RectButton();
            this.btnAddTemplate = new Rainbow.RectButton();
            this.btnExport = new Rainbow.ShellRectButton();
            this.btnData = new Rainbow.RectButton();
            this.SuspendLayout();
            // 
            // filePath
            // 
            this.filePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filePath.BackColor = System.Drawing.Color.Transparent;
            this.filePath.ForeColor = System.Drawing.Color.Black;
            this.filePath.Location = new System.Drawing.Point(94, 12);
            this.filePath.Name = "filePath";
            this.filePath.Size = new System.Drawing.Size(476, 13);
            this.filePath.TabIndex = 8;
            this.filePath.Text = "データ";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(30, 394);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "テンプレート";
            // 
            // useThis
            // 
            this.useThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.useThis.AutoSize = true;
            this.useThis.ForeColor = System.Drawing.Color.White;
            this.useThis.Location = new System.Drawing.Point(678, 11);
            this.useThis.Name = "useThis";
            this.useThis.Size = new System.Drawing.Size(137, 16);
            this.useThis.TabIndex = 14;
            this.useThis.Text = "このファイルを次回も使う";
            this.useThis.UseVisualStyleBackColor = true;
            this.useThis.CheckStateChanged += new System.EventHandler(this.useThis_CheckStateChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(13, 36);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(836, 337);
            this.tabControl.TabIndex = 18;
            // 
            // readAllSheet
            // 
            this.readAllSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readAllSheet.AutoSize = true;
            this.readAllSheet.Checked = true;
            this.readAllSheet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.readAllSheet.ForeColor = System.Drawing.Color.White;
            this.readAllSheet.Location = new System.Drawing.Point(580, 11);
            this.readAllSheet.Name = "readAllSheet";
            this.readAllSheet.Size = new System.Drawing.Size(95, 16);
            this.readAllSheet.TabIndex = 19;
            this.readAllSheet.Text = "全シートを読む";
            this.readAllSheet.UseVisualStyleBackColor = true;
            this.readAllSheet.CheckStateChanged += new System.EventHandler(this.readAllSheet_CheckStateChanged);
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox.BackColor = System.Drawing.SystemColors.Info;
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 12;
            this.listBox.Location = new System.Drawing.Point(26, 420);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(488, 88);
            this.listBox.TabIndex = 20;
            this.listBox.MouseLeave += new System.EventHandler(this.listBox_MouseLeave);
            this.listBox.MouseHover += new System.EventHandler(this.listBox_MouseHover);
            this.listBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseMove);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // btnOutFolder
            // 
            this.btnOutFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOutFolder.Border = 2;
            this.btnOutFolder.BorderColor = System.Drawing.Color.White;
            this.btnOutFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOutFolder.Location = new System.Drawing.Point(540, 392);
            this.btnOutFolder.Name = "btnOutFolder";
            this.btnOutFolder.PaintColor = System.Drawing.Color.Khaki;
            this.btnOutFolder.Round = 10;
            this.btnOutFolder.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOutFolder.Size = new System.Drawing.Size(75, 23);
            this.btnOutFolder.TabIndex = 21;
            this.btnOutFolder.Text = "出力先";
            this.btnOutFolder.UseVisualStyleBackColor = true;
            this.btnOutFolder.Click += new System.EventHandler(this.btnOutFolder_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Border = 2;
            this.btnHelp.BorderColor = System.Drawing.Color.White;
            this.btnHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHelp.Location = new System.Drawing.Point(750, 467);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.PaintColor = System.Drawing.Color.PeachPuff;
            this.btnHelp.Round = 10;
            this.btnHelp.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 16;
            this.btnHelp.Text = "使い方";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfig.Border = 2;
            this.btnConfig.BorderColor = System.Drawing.Color.White;
            this.btnConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnConfig.Location = new System.Drawing.Point(750, 429);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.PaintColor = System.Drawing.Color.LightGray;
            this.btnConfig.Round = 10;
            this.btnConfig.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.TabIndex = 15;
            this.btnConfig.Text = "設定";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnDownTemplate
            // 
            this.btnDownTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownTemplate.Border = 2;
            this.btnDownTemplate.BorderColor = System.Drawing.Color.White;
            this.btnDownTemplate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDownTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnDownTemplate.Image")));
            this.btnDownTemplate.Location = new System.Drawing.Point(300, 390);
            this.btnDownTemplate.Name = "btnDownTemplate";
            this.btnDownTemplate.PaintColor = System.Drawing.Color.SkyBlue;
            this.btnDownTemplate.Round = 10;
            this.btnDownTemplate.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDownTemplate.Size = new System.Drawing.Size(43, 23);
            this.btnDownTemplate.TabIndex = 12;
            this.btnDownTemplate.UseVisualStyleBackColor = true;
            this.btnDownTemplate.Click += new System.EventHandler(this.btnDownTemplate_Click);
            // 
            // btnUpTemplate
            // 
            this.btnUpTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpTemplate.Border = 2;
            this.btnUpTemplate.BorderColor = System.Drawing.Color.White;
            this.btnUpTemplate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpTemplate.Image")));
            this.btnUpTemplate.Location = new System.Drawing.Point(255, 390);
            this.btnUpTemplate.Name = "btnUpTemplate";
            this.btnUpTemplate.PaintColor = System.Drawing.Color.SkyBlue;
            this.btnUpTemplate.Round = 10;
            this.btnUpTemplate.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnUpTemplate.Size = new System.Drawing.Size(43, 23);
            this.btnUpTemplate.TabIndex = 11;
            this.btnUpTemplate.UseVisualStyleBackColor = true;
            this.btnUpTemplate.Click += new System.EventHandler(this.btnUpTemplate_Click);
            // 
            // btnDelTemplate
            // 
            this.btnDelTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelTemplate.Border = 2;
            this.btnDelTemplate.BorderColor = System.Drawing.Color.White;
            this.btnDelTemplate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelTemplate.Location = new System.Drawing.Point(176, 390);
            this.btnDelTemplate.Name = "btnDelTemplate";
            this.btnDelTemplate.PaintColor = System.Drawing.Color.Khaki;
            this.btnDelTemplate.Round = 10;
            this.btnDelTemplate.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDelTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnDelTemplate.TabIndex = 10;
            this.btnDelTemplate.Text = "削除";
            this.btnDelTemplate.UseVisualStyleBackColor = true;
            this.btnDelTemplate.Click += new System.EventHandler(this.btnDelTemplate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Border = 2;
            this.btnPrint.BorderColor = System.Drawing.Color.White;
            this.btnPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrint.Location = new System.Drawing.Point(645, 435);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.PaintColor = System.Drawing.Color.DarkTurquoise;
            this.btnPrint.Round = 10;
            this.btnPrint.SelectedColor = System.Drawing.Color.DarkTurquoise;
            this.btnPrint.Size = new System.Drawing.Size(75, 64);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "印刷";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintConfig
            // 
            this.btnPrintConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintConfig.Border = 2;
            this.btnPrintConfig.BorderColor = System.Drawing.Color.White;
            this.btnPrintConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrintConfig.Location = new System.Drawing.Point(750, 395);
            this.btnPrintConfig.Name = "btnPrintConfig";
            this.btnPrintConfig.PaintColor = System.Drawing.Color.LightGray;
            this.btnPrintConfig.Round = 10;
            this.btnPrintConfig.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnPrintConfig.Size = new System.Drawing.Size(75, 23);
            this.btnPrintConfig.TabIndex = 6;
            this.btnPrintConfig.Text = "印刷設定";
            this.btnPrintConfig.UseVisualStyleBackColor = true;
            this.btnPrintConfig.Click += new System.EventHandler(this.btnPrintConfig_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Border = 2;
            this.btnPreview.BorderColor = System.Drawing.Color.White;
            this.btnPreview.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPreview.Location = new System.Drawing.Point(646, 392);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.PaintColor = System.Drawing.Color.Khaki;
            this.btnPreview.Round = 10;
            this.btnPreview.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "プレビュー";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddTemplate.BackColor = System.Drawing.Color.LightBlue;
            this.btnAddTemplate.Border = 2;
            this.btnAddTemplate.BorderColor = System.Drawing.Color.White;
            this.btnAddTemplate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddTemplate.Location = new System.Drawing.Point(95, 390);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.PaintColor = System.Drawing.Color.Khaki;
            this.btnAddTemplate.Round = 10;
            this.btnAddTemplate.SelectedColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAddTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnAddTemplate.TabIndex = 4;
            this.btnAddTemplate.Text = "追加";
            this.btnAddTemplate.UseVisualStyleBackColor = false;
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Border = 2;
            this.btnExport.BorderColor = System.Drawing.Color.White;
            this.btnExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.Location = new System.Drawing.Point(539, 435);
            this.btnExport.Name = "btnExport";
            this.btnExport.PaintColor = System.Drawing.Color.RoyalBlue;
            this.btnExport.Round = 10;
            this.btnExport.SelectedColor = System.Drawing.Color.RoyalBlue;
            this.btnExport.Size = new System.Drawing.Size(75, 64);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "出力";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnData
            // 
            this.btnData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnData.BackgroundImage")));
            this.btnData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnData.Border = 2;
            this.btnData.BorderColor = System.Drawing.Color.White;
            this.btnData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnData.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnData.Location = new System.Drawing.Point(13, 7);
            this.btnData.Name = "btnData";
            this.btnData.PaintColor = System.Drawing.Color.LightGreen;
            this.btnData.Round = 10;
            this.btnData.SelectedColor = System.Drawing.Color.LightGreen;
            this.btnData.Size = new System.Drawing.Size(75, 23);
            this.btnData.TabIndex = 2;
            this.btnData.Text = "開く";
            this.btnData.UseVisualStyleBackColor = true;
            this.btnData.Click += new System.EventHandler(this.btnData_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(861, 519);
            this.Controls.Add(this.btnOutFolder);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.readAllSheet);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.useThis);
            this.Controls.Add(this.btnDownTemplate);
            this.Controls.Add(this.btnUpTemplate);
            this.Controls.Add(this.btnDelTemplate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.filePath);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintConfig);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnAddTemplate);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnData);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(712, 416);
            this.Name = "MainForm";
            this.Text = "猫の書";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private Rainbow.RectButton btnData;
		private Rainbow.ShellRectButton btnExport;
		private Rainbow.RectButton btnAddTemplate;
		private Rainbow.RectButton btnPreview;
		private Rainbow.RectButton btnPrintConfig;
		private Rainbow.ShellRectButton btnPrint;
		private System.Windows.Forms.Label filePath;
		private System.Windows.Forms.Label label2;
		private Rainbow.RectButton btnDelTemplate;
		private Rainbow.RectButton btnUpTemplate;
		private Rainbow.RectButton btnDownTemplate;
		private System.Windows.Forms.CheckBox useThis;
		private Rainbow.RectButton btnConfig;
		private Rainbow.RectButton btnHelp;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.CheckBox readAllSheet;
		private System.Windows.Forms.ListBox listBox;
		private Rainbow.RectButton btnOutFolder;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
#pragma warning restore 1591
