namespace CalriTix.UserForms
{
    partial class Form_Users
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
            this.labelMan = new System.Windows.Forms.Label();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.button_Change = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_New = new System.Windows.Forms.Button();
            this.labelID = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxId = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonSansho = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel2 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelCaution = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelExName = new System.Windows.Forms.Label();
            this.labelExID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMan
            // 
            this.labelMan.AutoSize = true;
            this.labelMan.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMan.Location = new System.Drawing.Point(27, 33);
            this.labelMan.Name = "labelMan";
            this.labelMan.Size = new System.Drawing.Size(52, 15);
            this.labelMan.TabIndex = 0;
            this.labelMan.Text = "使用者";
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxUser.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxUser.FormattingEnabled = true;
            this.comboBoxUser.Location = new System.Drawing.Point(101, 26);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(154, 23);
            this.comboBoxUser.TabIndex = 1;
            // 
            // button_Change
            // 
            this.button_Change.Location = new System.Drawing.Point(277, 21);
            this.button_Change.Name = "button_Change";
            this.button_Change.Size = new System.Drawing.Size(71, 35);
            this.button_Change.TabIndex = 2;
            this.button_Change.Text = "変　更";
            this.toolTip1.SetToolTip(this.button_Change, "使用者を変更します。\r\n複数の先生が使用する場合利用します。");
            this.button_Change.UseVisualStyleBackColor = true;
            this.button_Change.Click += new System.EventHandler(this.button_Change_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(384, 21);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(79, 35);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "閉じる";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_New
            // 
            this.button_New.Location = new System.Drawing.Point(384, 70);
            this.button_New.Name = "button_New";
            this.button_New.Size = new System.Drawing.Size(78, 36);
            this.button_New.TabIndex = 4;
            this.button_New.Text = "新規登録";
            this.toolTip1.SetToolTip(this.button_New, "新しい使用者を登録します。\r\n使用者ID、使用者名、保存フォルダを指定します。");
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelID.Location = new System.Drawing.Point(27, 84);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(66, 15);
            this.labelID.TabIndex = 5;
            this.labelID.Text = "使用者ID";
            this.labelID.Visible = false;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelName.Location = new System.Drawing.Point(27, 121);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(67, 15);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "使用者名";
            this.labelName.Visible = false;
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelFolder.Location = new System.Drawing.Point(27, 149);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(114, 15);
            this.labelFolder.TabIndex = 7;
            this.labelFolder.Text = "データ保存フォルダ";
            this.labelFolder.Visible = false;
            // 
            // textBoxId
            // 
            this.textBoxId.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxId.Location = new System.Drawing.Point(101, 81);
            this.textBoxId.Name = "textBoxId";
            this.textBoxId.Size = new System.Drawing.Size(153, 22);
            this.textBoxId.TabIndex = 8;
            this.toolTip1.SetToolTip(this.textBoxId, "英数字で10文字以内で入力してください。\r\n例：Suzuki");
            this.textBoxId.Visible = false;
            // 
            // textBoxName
            // 
            this.textBoxName.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxName.Location = new System.Drawing.Point(101, 117);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(154, 22);
            this.textBoxName.TabIndex = 9;
            this.toolTip1.SetToolTip(this.textBoxName, "使用者名を入力してください。\r\n例：鈴木一郎");
            this.textBoxName.Visible = false;
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(30, 174);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(432, 19);
            this.textBoxFolder.TabIndex = 10;
            this.toolTip1.SetToolTip(this.textBoxFolder, "マイデータを保存するフォルダを指定してください。\r\nネットワーク上の共有フォルダも指定可能です。");
            this.textBoxFolder.Visible = false;
            // 
            // buttonSansho
            // 
            this.buttonSansho.Location = new System.Drawing.Point(414, 197);
            this.buttonSansho.Name = "buttonSansho";
            this.buttonSansho.Size = new System.Drawing.Size(47, 24);
            this.buttonSansho.TabIndex = 11;
            this.buttonSansho.Text = "参照";
            this.buttonSansho.UseVisualStyleBackColor = true;
            this.buttonSansho.Visible = false;
            this.buttonSansho.Click += new System.EventHandler(this.buttonSansho_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(158, 199);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(83, 34);
            this.buttonAdd.TabIndex = 12;
            this.buttonAdd.Text = "登録する";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Visible = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonCancel2
            // 
            this.buttonCancel2.Location = new System.Drawing.Point(257, 199);
            this.buttonCancel2.Name = "buttonCancel2";
            this.buttonCancel2.Size = new System.Drawing.Size(78, 34);
            this.buttonCancel2.TabIndex = 13;
            this.buttonCancel2.Text = "キャンセル";
            this.buttonCancel2.UseVisualStyleBackColor = true;
            this.buttonCancel2.Click += new System.EventHandler(this.buttonCancel2_Click);
            // 
            // labelCaution
            // 
            this.labelCaution.AutoSize = true;
            this.labelCaution.ForeColor = System.Drawing.Color.Brown;
            this.labelCaution.Location = new System.Drawing.Point(103, 63);
            this.labelCaution.Name = "labelCaution";
            this.labelCaution.Size = new System.Drawing.Size(108, 12);
            this.labelCaution.TabIndex = 14;
            this.labelCaution.Text = "（英数字10文字まで）";
            this.labelCaution.Visible = false;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(277, 70);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(71, 36);
            this.buttonDelete.TabIndex = 15;
            this.buttonDelete.Text = "削　除";
            this.toolTip1.SetToolTip(this.buttonDelete, "選択されている使用者を削除します。\r\n使用者のマイデータは削除されません。");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTip1.ForeColor = System.Drawing.Color.Black;
            this.toolTip1.IsBalloon = true;
            // 
            // labelExName
            // 
            this.labelExName.AutoSize = true;
            this.labelExName.Location = new System.Drawing.Point(268, 122);
            this.labelExName.Name = "labelExName";
            this.labelExName.Size = new System.Drawing.Size(75, 12);
            this.labelExName.TabIndex = 16;
            this.labelExName.Text = "例） 鈴木一郎";
            this.labelExName.Visible = false;
            // 
            // labelExID
            // 
            this.labelExID.AutoSize = true;
            this.labelExID.Location = new System.Drawing.Point(268, 86);
            this.labelExID.Name = "labelExID";
            this.labelExID.Size = new System.Drawing.Size(60, 12);
            this.labelExID.TabIndex = 17;
            this.labelExID.Text = "例） Suzuki";
            this.labelExID.Visible = false;
            // 
            // Form_Users
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 254);
            this.Controls.Add(this.labelExID);
            this.Controls.Add(this.labelExName);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.labelCaution);
            this.Controls.Add(this.buttonCancel2);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonSansho);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxId);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.button_New);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Change);
            this.Controls.Add(this.comboBoxUser);
            this.Controls.Add(this.labelMan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Users";
            this.Text = "使用者変更";
            this.Load += new System.EventHandler(this.Form_Users_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelMan;
        private System.Windows.Forms.ComboBox comboBoxUser;
        private System.Windows.Forms.Button button_Change;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.TextBox textBoxId;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonSansho;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonCancel2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labelCaution;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelExName;
        private System.Windows.Forms.Label labelExID;
    }
}
