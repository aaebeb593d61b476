namespace NekoDoc
{
    partial class ConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.loadPath = new System.Windows.Forms.TextBox();
            this.btnLoadPath = new System.Windows.Forms.Button();
            this.btnExportPath = new System.Windows.Forms.Button();
            this.exportPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lisense = new System.Windows.Forms.Label();
            this.lisenseKey = new System.Windows.Forms.TextBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.keyOpen = new System.Windows.Forms.TextBox();
            this.keyClose = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.keySample = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sheetSoft = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "入力元";
            // 
            // loadPath
            // 
            this.loadPath.Location = new System.Drawing.Point(62, 22);
            this.loadPath.Name = "loadPath";
            this.loadPath.Size = new System.Drawing.Size(368, 19);
            this.loadPath.TabIndex = 1;
            // 
            // btnLoadPath
            // 
            this.btnLoadPath.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadPath.Image")));
            this.btnLoadPath.Location = new System.Drawing.Point(436, 21);
            this.btnLoadPath.Name = "btnLoadPath";
            this.btnLoadPath.Size = new System.Drawing.Size(47, 23);
            this.btnLoadPath.TabIndex = 2;
            this.btnLoadPath.UseVisualStyleBackColor = true;
            this.btnLoadPath.Click += new System.EventHandler(this.btnLoadPath_Click);
            // 
            // btnExportPath
            // 
            this.btnExportPath.Image = ((System.Drawing.Image)(resources.GetObject("btnExportPath.Image")));
            this.btnExportPath.Location = new System.Drawing.Point(435, 50);
            this.btnExportPath.Name = "btnExportPath";
            this.btnExportPath.Size = new System.Drawing.Size(47, 23);
            this.btnExportPath.TabIndex = 5;
            this.btnExportPath.UseVisualStyleBackColor = true;
            this.btnExportPath.Click += new System.EventHandler(this.btnExportPath_Click);
            // 
            // exportPath
            // 
            this.exportPath.Location = new System.Drawing.Point(62, 51);
            this.exportPath.Name = "exportPath";
            this.exportPath.Size = new System.Drawing.Size(367, 19);
            this.exportPath.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "出力先";
            // 
            // lisense
            // 
            this.lisense.AutoSize = true;
            this.lisense.Location = new System.Drawing.Point(18, 165);
            this.lisense.Name = "lisense";
            this.lisense.Size = new System.Drawing.Size(50, 12);
            this.lisense.TabIndex = 6;
            this.lisense.Text = "ライセンス";
            // 
            // lisenseKey
            // 
            this.lisenseKey.Location = new System.Drawing.Point(55, 187);
            this.lisenseKey.Name = "lisenseKey";
            this.lisenseKey.Size = new System.Drawing.Size(315, 19);
            this.lisenseKey.TabIndex = 7;
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(376, 185);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(75, 23);
            this.btnRegist.TabIndex = 8;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(171, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "更新";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(252, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "変換する文字列の形式";
            // 
            // keyOpen
            // 
            this.keyOpen.Location = new System.Drawing.Point(156, 88);
            this.keyOpen.Name = "keyOpen";
            this.keyOpen.Size = new System.Drawing.Size(44, 19);
            this.keyOpen.TabIndex = 12;
            this.keyOpen.TextChanged += new System.EventHandler(this.keyOpenClose_TextChanged);
            // 
            // keyClose
            // 
            this.keyClose.Location = new System.Drawing.Point(252, 90);
            this.keyClose.Name = "keyClose";
            this.keyClose.Size = new System.Drawing.Size(44, 19);
            this.keyClose.TabIndex = 13;
            this.keyClose.TextChanged += new System.EventHandler(this.keyOpenClose_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(211, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "列名";
            // 
            // keySample
            // 
            this.keySample.AutoSize = true;
            this.keySample.Location = new System.Drawing.Point(321, 95);
            this.keySample.Name = "keySample";
            this.keySample.Size = new System.Drawing.Size(35, 12);
            this.keySample.TabIndex = 15;
            this.keySample.Text = "label5";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "表ソフト";
            // 
            // sheetSoft
            // 
            this.sheetSoft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sheetSoft.FormattingEnabled = true;
            this.sheetSoft.Location = new System.Drawing.Point(79, 124);
            this.sheetSoft.Name = "sheetSoft";
            this.sheetSoft.Size = new System.Drawing.Size(121, 20);
            this.sheetSoft.TabIndex = 17;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 267);
            this.Controls.Add(this.sheetSoft);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.keySample);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.keyClose);
            this.Controls.Add(this.keyOpen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.lisenseKey);
            this.Controls.Add(this.lisense);
            this.Controls.Add(this.btnExportPath);
            this.Controls.Add(this.exportPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLoadPath);
            this.Controls.Add(this.loadPath);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(512, 231);
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox loadPath;
        private System.Windows.Forms.Button btnLoadPath;
        private System.Windows.Forms.Button btnExportPath;
        private System.Windows.Forms.TextBox exportPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lisense;
        private System.Windows.Forms.TextBox lisenseKey;
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox keyOpen;
        private System.Windows.Forms.TextBox keyClose;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label keySample;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox sheetSoft;
    }
}
