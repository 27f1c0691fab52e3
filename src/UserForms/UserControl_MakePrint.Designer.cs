namespace CalriTix.UserForms
{
    partial class UserControl_MakePrint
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
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.treeView_Categories = new System.Windows.Forms.TreeView();
            this.labelKeyword = new System.Windows.Forms.Label();
            this.textBoxKeyword = new System.Windows.Forms.TextBox();
            this.button_Search = new System.Windows.Forms.Button();
            this.listBox_Search = new System.Windows.Forms.ListBox();
            this.button_Insert = new System.Windows.Forms.Button();
            this.labelMondai = new System.Windows.Forms.Label();
            this.listBox_Mondai = new System.Windows.Forms.ListBox();
            this.button_DBSave = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(6, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(40, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "タイトル";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.BackColor = System.Drawing.Color.Lavender;
            this.textBoxTitle.Location = new System.Drawing.Point(70, 8);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.ReadOnly = true;
            this.textBoxTitle.Size = new System.Drawing.Size(272, 19);
            this.textBoxTitle.TabIndex = 1;
            // 
            // treeView_Categories
            // 
            this.treeView_Categories.HideSelection = false;
            this.treeView_Categories.Location = new System.Drawing.Point(6, 36);
            this.treeView_Categories.Name = "treeView_Categories";
            this.treeView_Categories.Size = new System.Drawing.Size(336, 150);
            this.treeView_Categories.TabIndex = 2;
            this.toolTip1.SetToolTip(this.treeView_Categories, "検索する問題のカテゴリを選択します。");
            // 
            // labelKeyword
            // 
            this.labelKeyword.AutoSize = true;
            this.labelKeyword.Location = new System.Drawing.Point(6, 198);
            this.labelKeyword.Name = "labelKeyword";
            this.labelKeyword.Size = new System.Drawing.Size(53, 12);
            this.labelKeyword.TabIndex = 3;
            this.labelKeyword.Text = "キーワード";
            // 
            // textBoxKeyword
            // 
            this.textBoxKeyword.Location = new System.Drawing.Point(70, 194);
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new System.Drawing.Size(190, 19);
            this.textBoxKeyword.TabIndex = 4;
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(266, 191);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(76, 24);
            this.button_Search.TabIndex = 5;
            this.button_Search.Text = "検索";
            this.toolTip1.SetToolTip(this.button_Search, "選択したカテゴリとキーワードで問題を検索します。");
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // listBox_Search
            // 
            this.listBox_Search.FormattingEnabled = true;
            this.listBox_Search.ItemHeight = 12;
            this.listBox_Search.Location = new System.Drawing.Point(6, 222);
            this.listBox_Search.Name = "listBox_Search";
            this.listBox_Search.Size = new System.Drawing.Size(336, 124);
            this.listBox_Search.TabIndex = 6;
            // 
            // button_Insert
            // 
            this.button_Insert.Location = new System.Drawing.Point(6, 352);
            this.button_Insert.Name = "button_Insert";
            this.button_Insert.Size = new System.Drawing.Size(336, 26);
            this.button_Insert.TabIndex = 7;
            this.button_Insert.Text = "選択した問題をプリントに挿入";
            this.toolTip1.SetToolTip(this.button_Insert, "・選択した問題をプリントの問題の最後に挿入します。\r\n　解答は解答のセクションに挿入されます。");
            this.button_Insert.UseVisualStyleBackColor = true;
            this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click);
            // 
            // labelMondai
            // 
            this.labelMondai.AutoSize = true;
            this.labelMondai.Location = new System.Drawing.Point(6, 388);
            this.labelMondai.Name = "labelMondai";
            this.labelMondai.Size = new System.Drawing.Size(77, 12);
            this.labelMondai.TabIndex = 8;
            this.labelMondai.Text = "プリントの問題";
            // 
            // listBox_Mondai
            // 
            this.listBox_Mondai.FormattingEnabled = true;
            this.listBox_Mondai.ItemHeight = 12;
            this.listBox_Mondai.Location = new System.Drawing.Point(6, 404);
            this.listBox_Mondai.Name = "listBox_Mondai";
            this.listBox_Mondai.Size = new System.Drawing.Size(336, 100);
            this.listBox_Mondai.TabIndex = 9;
            // 
            // button_DBSave
            // 
            this.button_DBSave.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_DBSave.ForeColor = System.Drawing.Color.Red;
            this.button_DBSave.Location = new System.Drawing.Point(6, 514);
            this.button_DBSave.Name = "button_DBSave";
            this.button_DBSave.Size = new System.Drawing.Size(336, 28);
            this.button_DBSave.TabIndex = 10;
            this.button_DBSave.Text = "このプリントをデータベースに登録";
            this.toolTip1.SetToolTip(this.button_DBSave, "・現在のプリントをデータベースに登録します。");
            this.button_DBSave.UseVisualStyleBackColor = true;
            this.button_DBSave.Click += new System.EventHandler(this.button_DBSave_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 20;
            // 
            // UserControl_MakePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.treeView_Categories);
            this.Controls.Add(this.labelKeyword);
            this.Controls.Add(this.textBoxKeyword);
            this.Controls.Add(this.button_Search);
            this.Controls.Add(this.listBox_Search);
            this.Controls.Add(this.button_Insert);
            this.Controls.Add(this.labelMondai);
            this.Controls.Add(this.listBox_Mondai);
            this.Controls.Add(this.button_DBSave);
            this.Name = "UserControl_MakePrint";
            this.Size = new System.Drawing.Size(350, 550);
            this.Load += new System.EventHandler(this.UserControl_MakePrint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.TreeView treeView_Categories;
        private System.Windows.Forms.Label labelKeyword;
        private System.Windows.Forms.TextBox textBoxKeyword;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.ListBox listBox_Search;
        private System.Windows.Forms.Button button_Insert;
        private System.Windows.Forms.Label labelMondai;
        private System.Windows.Forms.ListBox listBox_Mondai;
        private System.Windows.Forms.Button button_DBSave;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
