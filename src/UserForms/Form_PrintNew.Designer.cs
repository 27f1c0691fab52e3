namespace CalriTix.UserForms
{
    partial class Form_PrintNew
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
            this.labelCategory = new System.Windows.Forms.Label();
            this.treeViewCategory = new System.Windows.Forms.TreeView();
            this.labelTemplate = new System.Windows.Forms.Label();
            this.comboBoxTemplate = new System.Windows.Forms.ComboBox();
            this.labelNameColumn = new System.Windows.Forms.Label();
            this.comboBoxNameColumn = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(14, 17);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(40, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "タイトル";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(90, 14);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(280, 19);
            this.textBoxTitle.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxTitle, "プリントのタイトルを入力します。\r\n登録済みのプリントと同じタイトルは使えません。");
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(14, 44);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(45, 12);
            this.labelCategory.TabIndex = 2;
            this.labelCategory.Text = "カテゴリ";
            // 
            // treeViewCategory
            // 
            this.treeViewCategory.HideSelection = false;
            this.treeViewCategory.Location = new System.Drawing.Point(90, 44);
            this.treeViewCategory.Name = "treeViewCategory";
            this.treeViewCategory.Size = new System.Drawing.Size(280, 180);
            this.treeViewCategory.TabIndex = 3;
            // 
            // labelTemplate
            // 
            this.labelTemplate.AutoSize = true;
            this.labelTemplate.Location = new System.Drawing.Point(14, 238);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Size = new System.Drawing.Size(29, 12);
            this.labelTemplate.TabIndex = 4;
            this.labelTemplate.Text = "書式";
            // 
            // comboBoxTemplate
            // 
            this.comboBoxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemplate.FormattingEnabled = true;
            this.comboBoxTemplate.Location = new System.Drawing.Point(90, 234);
            this.comboBoxTemplate.Name = "comboBoxTemplate";
            this.comboBoxTemplate.Size = new System.Drawing.Size(280, 20);
            this.comboBoxTemplate.TabIndex = 5;
            this.toolTip1.SetToolTip(this.comboBoxTemplate, "プリントの元にする書式を選択します。\r\n指定なしのときは空の文書になります。");
            // 
            // labelNameColumn
            // 
            this.labelNameColumn.AutoSize = true;
            this.labelNameColumn.Location = new System.Drawing.Point(14, 268);
            this.labelNameColumn.Name = "labelNameColumn";
            this.labelNameColumn.Size = new System.Drawing.Size(41, 12);
            this.labelNameColumn.TabIndex = 6;
            this.labelNameColumn.Text = "名前欄";
            // 
            // comboBoxNameColumn
            // 
            this.comboBoxNameColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNameColumn.FormattingEnabled = true;
            this.comboBoxNameColumn.Location = new System.Drawing.Point(90, 264);
            this.comboBoxNameColumn.Name = "comboBoxNameColumn";
            this.comboBoxNameColumn.Size = new System.Drawing.Size(280, 20);
            this.comboBoxNameColumn.TabIndex = 7;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(170, 302);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 30);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "作成";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(280, 302);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 20;
            // 
            // Form_PrintNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 346);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.treeViewCategory);
            this.Controls.Add(this.labelTemplate);
            this.Controls.Add(this.comboBoxTemplate);
            this.Controls.Add(this.labelNameColumn);
            this.Controls.Add(this.comboBoxNameColumn);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PrintNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新しいプリント";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_PrintNew_FormClosed);
            this.Load += new System.EventHandler(this.Form_PrintNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.TreeView treeViewCategory;
        private System.Windows.Forms.Label labelTemplate;
        private System.Windows.Forms.ComboBox comboBoxTemplate;
        private System.Windows.Forms.Label labelNameColumn;
        private System.Windows.Forms.ComboBox comboBoxNameColumn;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
