namespace CalriTix.UserForms
{
    partial class Form_PrintMenu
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
            this.groupBoxNew = new System.Windows.Forms.GroupBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.groupBoxChange = new System.Windows.Forms.GroupBox();
            this.listBoxMyPrint = new System.Windows.Forms.ListBox();
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBoxNames = new System.Windows.Forms.GroupBox();
            this.labelShurui = new System.Windows.Forms.Label();
            this.comboBoxShurui = new System.Windows.Forms.ComboBox();
            this.comboBoxNames = new System.Windows.Forms.ComboBox();
            this.labelNamesTitle = new System.Windows.Forms.Label();
            this.textBoxNamesTitle = new System.Windows.Forms.TextBox();
            this.buttonNames = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxNew.SuspendLayout();
            this.groupBoxChange.SuspendLayout();
            this.groupBoxNames.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNew
            // 
            this.groupBoxNew.Controls.Add(this.buttonNew);
            this.groupBoxNew.Location = new System.Drawing.Point(12, 12);
            this.groupBoxNew.Name = "groupBoxNew";
            this.groupBoxNew.Size = new System.Drawing.Size(360, 60);
            this.groupBoxNew.TabIndex = 0;
            this.groupBoxNew.TabStop = false;
            this.groupBoxNew.Text = "プリントの作成";
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(16, 20);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(328, 30);
            this.buttonNew.TabIndex = 0;
            this.buttonNew.Text = "新しいプリントを作成する";
            this.toolTip1.SetToolTip(this.buttonNew, "タイトル・カテゴリ・書式を指定して、新しいプリントを作成します。");
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // groupBoxChange
            // 
            this.groupBoxChange.Controls.Add(this.listBoxMyPrint);
            this.groupBoxChange.Controls.Add(this.buttonChange);
            this.groupBoxChange.Location = new System.Drawing.Point(12, 80);
            this.groupBoxChange.Name = "groupBoxChange";
            this.groupBoxChange.Size = new System.Drawing.Size(360, 190);
            this.groupBoxChange.TabIndex = 1;
            this.groupBoxChange.TabStop = false;
            this.groupBoxChange.Text = "マイプリントの変更";
            // 
            // listBoxMyPrint
            // 
            this.listBoxMyPrint.FormattingEnabled = true;
            this.listBoxMyPrint.ItemHeight = 12;
            this.listBoxMyPrint.Location = new System.Drawing.Point(16, 20);
            this.listBoxMyPrint.Name = "listBoxMyPrint";
            this.listBoxMyPrint.Size = new System.Drawing.Size(328, 124);
            this.listBoxMyPrint.TabIndex = 0;
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(16, 150);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(328, 30);
            this.buttonChange.TabIndex = 1;
            this.buttonChange.Text = "選択したプリントを変更する";
            this.toolTip1.SetToolTip(this.buttonChange, "自分で作成したプリントを開いて変更します。");
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // groupBoxNames
            // 
            this.groupBoxNames.Controls.Add(this.labelShurui);
            this.groupBoxNames.Controls.Add(this.comboBoxShurui);
            this.groupBoxNames.Controls.Add(this.comboBoxNames);
            this.groupBoxNames.Controls.Add(this.labelNamesTitle);
            this.groupBoxNames.Controls.Add(this.textBoxNamesTitle);
            this.groupBoxNames.Controls.Add(this.buttonNames);
            this.groupBoxNames.Location = new System.Drawing.Point(12, 278);
            this.groupBoxNames.Name = "groupBoxNames";
            this.groupBoxNames.Size = new System.Drawing.Size(360, 128);
            this.groupBoxNames.TabIndex = 2;
            this.groupBoxNames.TabStop = false;
            this.groupBoxNames.Text = "書式・タイトル名前欄の作成・変更";
            // 
            // labelShurui
            // 
            this.labelShurui.AutoSize = true;
            this.labelShurui.Location = new System.Drawing.Point(14, 24);
            this.labelShurui.Name = "labelShurui";
            this.labelShurui.Size = new System.Drawing.Size(29, 12);
            this.labelShurui.TabIndex = 0;
            this.labelShurui.Text = "種類";
            // 
            // comboBoxShurui
            // 
            this.comboBoxShurui.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShurui.FormattingEnabled = true;
            this.comboBoxShurui.Items.AddRange(new object[] {
            "書式",
            "名前欄"});
            this.comboBoxShurui.Location = new System.Drawing.Point(60, 20);
            this.comboBoxShurui.Name = "comboBoxShurui";
            this.comboBoxShurui.Size = new System.Drawing.Size(90, 20);
            this.comboBoxShurui.TabIndex = 1;
            this.comboBoxShurui.SelectedIndexChanged += new System.EventHandler(this.comboBoxShurui_SelectedIndexChanged);
            // 
            // comboBoxNames
            // 
            this.comboBoxNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNames.FormattingEnabled = true;
            this.comboBoxNames.Location = new System.Drawing.Point(160, 20);
            this.comboBoxNames.Name = "comboBoxNames";
            this.comboBoxNames.Size = new System.Drawing.Size(184, 20);
            this.comboBoxNames.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBoxNames, "変更する書式・名前欄を選択します。\r\n（新規作成）では空の文書から作成します。");
            this.comboBoxNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxNames_SelectedIndexChanged);
            // 
            // labelNamesTitle
            // 
            this.labelNamesTitle.AutoSize = true;
            this.labelNamesTitle.Location = new System.Drawing.Point(14, 54);
            this.labelNamesTitle.Name = "labelNamesTitle";
            this.labelNamesTitle.Size = new System.Drawing.Size(29, 12);
            this.labelNamesTitle.TabIndex = 3;
            this.labelNamesTitle.Text = "名前";
            // 
            // textBoxNamesTitle
            // 
            this.textBoxNamesTitle.Location = new System.Drawing.Point(60, 50);
            this.textBoxNamesTitle.Name = "textBoxNamesTitle";
            this.textBoxNamesTitle.Size = new System.Drawing.Size(284, 19);
            this.textBoxNamesTitle.TabIndex = 4;
            // 
            // buttonNames
            // 
            this.buttonNames.Location = new System.Drawing.Point(16, 84);
            this.buttonNames.Name = "buttonNames";
            this.buttonNames.Size = new System.Drawing.Size(328, 30);
            this.buttonNames.TabIndex = 5;
            this.buttonNames.Text = "文書を開く";
            this.toolTip1.SetToolTip(this.buttonNames, "書式・名前欄の文書を開きます。\r\n文書を保存するとデータベースに登録されます。");
            this.buttonNames.UseVisualStyleBackColor = true;
            this.buttonNames.Click += new System.EventHandler(this.buttonNames_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(282, 416);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 30);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 20;
            // 
            // Form_PrintMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 458);
            this.Controls.Add(this.groupBoxNew);
            this.Controls.Add(this.groupBoxChange);
            this.Controls.Add(this.groupBoxNames);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PrintMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "プリント作成";
            this.Load += new System.EventHandler(this.Form_PrintMenu_Load);
            this.groupBoxNew.ResumeLayout(false);
            this.groupBoxChange.ResumeLayout(false);
            this.groupBoxNames.ResumeLayout(false);
            this.groupBoxNames.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBoxNew;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.GroupBox groupBoxChange;
        private System.Windows.Forms.ListBox listBoxMyPrint;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBoxNames;
        private System.Windows.Forms.Label labelShurui;
        private System.Windows.Forms.ComboBox comboBoxShurui;
        private System.Windows.Forms.ComboBox comboBoxNames;
        private System.Windows.Forms.Label labelNamesTitle;
        private System.Windows.Forms.TextBox textBoxNamesTitle;
        private System.Windows.Forms.Button buttonNames;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
