namespace CalriTix.UserForms
{
    partial class Form_KanriMenu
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
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button_MakeFolderFromXML = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button_CSV = new System.Windows.Forms.Button();
            this.buttonPrintAdd = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button_Shougakou = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonQuestionMnt = new System.Windows.Forms.Button();
            this.buttonPrintMnt = new System.Windows.Forms.Button();
            this.buttonPropaty = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.checkBoxPonly = new System.Windows.Forms.CheckBox();
            this.buttonCategory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(1, 191);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Word取り込み";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(86, 191);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 24);
            this.button2.TabIndex = 1;
            this.button2.Text = "流し込みテスト";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(14, 220);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(55, 22);
            this.button3.TabIndex = 2;
            this.button3.Text = "テスト2";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button_MakeFolderFromXML
            // 
            this.button_MakeFolderFromXML.Location = new System.Drawing.Point(77, 222);
            this.button_MakeFolderFromXML.Name = "button_MakeFolderFromXML";
            this.button_MakeFolderFromXML.Size = new System.Drawing.Size(127, 19);
            this.button_MakeFolderFromXML.TabIndex = 3;
            this.button_MakeFolderFromXML.Text = "XMLからフォルダ作成";
            this.button_MakeFolderFromXML.UseVisualStyleBackColor = true;
            this.button_MakeFolderFromXML.Visible = false;
            this.button_MakeFolderFromXML.Click += new System.EventHandler(this.button_MakeFolderFromXML_Click);
            // 
            // button_CSV
            // 
            this.button_CSV.Location = new System.Drawing.Point(29, 42);
            this.button_CSV.Name = "button_CSV";
            this.button_CSV.Size = new System.Drawing.Size(139, 34);
            this.button_CSV.TabIndex = 4;
            this.button_CSV.Text = "問題CSVファイル登録";
            this.button_CSV.UseVisualStyleBackColor = true;
            this.button_CSV.Click += new System.EventHandler(this.button_CSV_Click);
            // 
            // buttonPrintAdd
            // 
            this.buttonPrintAdd.Location = new System.Drawing.Point(29, 82);
            this.buttonPrintAdd.Name = "buttonPrintAdd";
            this.buttonPrintAdd.Size = new System.Drawing.Size(139, 34);
            this.buttonPrintAdd.TabIndex = 5;
            this.buttonPrintAdd.Text = "プリントCSVファイル登録";
            this.buttonPrintAdd.UseVisualStyleBackColor = true;
            this.buttonPrintAdd.Click += new System.EventHandler(this.buttonPrintAdd_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(261, 248);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(57, 19);
            this.button4.TabIndex = 6;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button_Shougakou
            // 
            this.button_Shougakou.Location = new System.Drawing.Point(29, 122);
            this.button_Shougakou.Name = "button_Shougakou";
            this.button_Shougakou.Size = new System.Drawing.Size(139, 34);
            this.button_Shougakou.TabIndex = 7;
            this.button_Shougakou.Text = "小学校プリントCSV登録";
            this.button_Shougakou.UseVisualStyleBackColor = true;
            this.button_Shougakou.Click += new System.EventHandler(this.button_Shougakou_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(335, 238);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(27, 29);
            this.treeView1.TabIndex = 8;
            this.treeView1.Visible = false;
            // 
            // buttonQuestionMnt
            // 
            this.buttonQuestionMnt.Location = new System.Drawing.Point(201, 42);
            this.buttonQuestionMnt.Name = "buttonQuestionMnt";
            this.buttonQuestionMnt.Size = new System.Drawing.Size(139, 34);
            this.buttonQuestionMnt.TabIndex = 9;
            this.buttonQuestionMnt.Text = "問題メンテナンス";
            this.buttonQuestionMnt.UseVisualStyleBackColor = true;
            this.buttonQuestionMnt.Click += new System.EventHandler(this.buttonQuestionMnt_Click);
            // 
            // buttonPrintMnt
            // 
            this.buttonPrintMnt.Location = new System.Drawing.Point(201, 82);
            this.buttonPrintMnt.Name = "buttonPrintMnt";
            this.buttonPrintMnt.Size = new System.Drawing.Size(139, 34);
            this.buttonPrintMnt.TabIndex = 10;
            this.buttonPrintMnt.Text = "プリントメンテナンス";
            this.buttonPrintMnt.UseVisualStyleBackColor = true;
            this.buttonPrintMnt.Click += new System.EventHandler(this.buttonPrintMnt_Click);
            // 
            // buttonPropaty
            // 
            this.buttonPropaty.Location = new System.Drawing.Point(201, 122);
            this.buttonPropaty.Name = "buttonPropaty";
            this.buttonPropaty.Size = new System.Drawing.Size(139, 34);
            this.buttonPropaty.TabIndex = 11;
            this.buttonPropaty.Text = "プロパティ管理";
            this.buttonPropaty.UseVisualStyleBackColor = true;
            this.buttonPropaty.Click += new System.EventHandler(this.buttonPropaty_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(48, 263);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(79, 32);
            this.button5.TabIndex = 12;
            this.button5.Text = "DBクリア";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(266, 279);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(51, 27);
            this.button6.TabIndex = 13;
            this.button6.Text = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // checkBoxPonly
            // 
            this.checkBoxPonly.AutoSize = true;
            this.checkBoxPonly.Location = new System.Drawing.Point(31, 20);
            this.checkBoxPonly.Name = "checkBoxPonly";
            this.checkBoxPonly.Size = new System.Drawing.Size(113, 16);
            this.checkBoxPonly.TabIndex = 14;
            this.checkBoxPonly.Text = "プロパティのみ登録";
            this.checkBoxPonly.UseVisualStyleBackColor = true;
            // 
            // buttonCategory
            // 
            this.buttonCategory.Location = new System.Drawing.Point(143, 263);
            this.buttonCategory.Name = "buttonCategory";
            this.buttonCategory.Size = new System.Drawing.Size(94, 32);
            this.buttonCategory.TabIndex = 15;
            this.buttonCategory.Text = "カテゴリー変換";
            this.buttonCategory.UseVisualStyleBackColor = true;
            this.buttonCategory.Click += new System.EventHandler(this.buttonCategory_Click);
            // 
            // Form_KanriMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 339);
            this.Controls.Add(this.buttonCategory);
            this.Controls.Add(this.checkBoxPonly);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.buttonPropaty);
            this.Controls.Add(this.buttonPrintMnt);
            this.Controls.Add(this.buttonQuestionMnt);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button_Shougakou);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.buttonPrintAdd);
            this.Controls.Add(this.button_CSV);
            this.Controls.Add(this.button_MakeFolderFromXML);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "Form_KanriMenu";
            this.Text = "管理メニュー";
            this.Load += new System.EventHandler(this.Form_KanriMenu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button_MakeFolderFromXML;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button_CSV;
        private System.Windows.Forms.Button buttonPrintAdd;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button_Shougakou;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button buttonQuestionMnt;
        private System.Windows.Forms.Button buttonPrintMnt;
        private System.Windows.Forms.Button buttonPropaty;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.CheckBox checkBoxPonly;
        private System.Windows.Forms.Button buttonCategory;
    }
}
