namespace CalriTix.UserForms
{
    partial class Form_Settings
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
            this.labelKyoka = new System.Windows.Forms.Label();
            this.comboBoxKyoka = new System.Windows.Forms.ComboBox();
            this.labelTemplate_M = new System.Windows.Forms.Label();
            this.comboBoxTemplate_M = new System.Windows.Forms.ComboBox();
            this.labelTemplate_S = new System.Windows.Forms.Label();
            this.comboBoxTemplate_S = new System.Windows.Forms.ComboBox();
            this.checkBoxSushiki30 = new System.Windows.Forms.CheckBox();
            this.checkBoxQuestionGridSave = new System.Windows.Forms.CheckBox();
            this.checkBoxKanrisha = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelKyoka
            // 
            this.labelKyoka.AutoSize = true;
            this.labelKyoka.Location = new System.Drawing.Point(20, 24);
            this.labelKyoka.Name = "labelKyoka";
            this.labelKyoka.Size = new System.Drawing.Size(29, 12);
            this.labelKyoka.TabIndex = 0;
            this.labelKyoka.Text = "教科";
            // 
            // comboBoxKyoka
            // 
            this.comboBoxKyoka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKyoka.FormattingEnabled = true;
            this.comboBoxKyoka.Location = new System.Drawing.Point(200, 20);
            this.comboBoxKyoka.Name = "comboBoxKyoka";
            this.comboBoxKyoka.Size = new System.Drawing.Size(180, 20);
            this.comboBoxKyoka.TabIndex = 1;
            // 
            // labelTemplate_M
            // 
            this.labelTemplate_M.AutoSize = true;
            this.labelTemplate_M.Location = new System.Drawing.Point(20, 58);
            this.labelTemplate_M.Name = "labelTemplate_M";
            this.labelTemplate_M.Size = new System.Drawing.Size(161, 12);
            this.labelTemplate_M.TabIndex = 2;
            this.labelTemplate_M.Text = "プリントのテンプレート（算数）";
            // 
            // comboBoxTemplate_M
            // 
            this.comboBoxTemplate_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemplate_M.FormattingEnabled = true;
            this.comboBoxTemplate_M.Location = new System.Drawing.Point(200, 54);
            this.comboBoxTemplate_M.Name = "comboBoxTemplate_M";
            this.comboBoxTemplate_M.Size = new System.Drawing.Size(180, 20);
            this.comboBoxTemplate_M.TabIndex = 3;
            // 
            // labelTemplate_S
            // 
            this.labelTemplate_S.AutoSize = true;
            this.labelTemplate_S.Location = new System.Drawing.Point(20, 92);
            this.labelTemplate_S.Name = "labelTemplate_S";
            this.labelTemplate_S.Size = new System.Drawing.Size(161, 12);
            this.labelTemplate_S.TabIndex = 4;
            this.labelTemplate_S.Text = "プリントのテンプレート（理科）";
            // 
            // comboBoxTemplate_S
            // 
            this.comboBoxTemplate_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemplate_S.FormattingEnabled = true;
            this.comboBoxTemplate_S.Location = new System.Drawing.Point(200, 88);
            this.comboBoxTemplate_S.Name = "comboBoxTemplate_S";
            this.comboBoxTemplate_S.Size = new System.Drawing.Size(180, 20);
            this.comboBoxTemplate_S.TabIndex = 5;
            // 
            // checkBoxSushiki30
            // 
            this.checkBoxSushiki30.AutoSize = true;
            this.checkBoxSushiki30.Location = new System.Drawing.Point(22, 126);
            this.checkBoxSushiki30.Name = "checkBoxSushiki30";
            this.checkBoxSushiki30.Size = new System.Drawing.Size(245, 16);
            this.checkBoxSushiki30.TabIndex = 6;
            this.checkBoxSushiki30.Text = "算数30字欄の案内を表示する";
            this.checkBoxSushiki30.UseVisualStyleBackColor = true;
            // 
            // checkBoxQuestionGridSave
            // 
            this.checkBoxQuestionGridSave.AutoSize = true;
            this.checkBoxQuestionGridSave.Location = new System.Drawing.Point(22, 154);
            this.checkBoxQuestionGridSave.Name = "checkBoxQuestionGridSave";
            this.checkBoxQuestionGridSave.Size = new System.Drawing.Size(281, 16);
            this.checkBoxQuestionGridSave.TabIndex = 7;
            this.checkBoxQuestionGridSave.Text = "問題一覧の列の表示と並び順を保存したものにする";
            this.checkBoxQuestionGridSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxKanrisha
            // 
            this.checkBoxKanrisha.AutoSize = true;
            this.checkBoxKanrisha.Location = new System.Drawing.Point(22, 182);
            this.checkBoxKanrisha.Name = "checkBoxKanrisha";
            this.checkBoxKanrisha.Size = new System.Drawing.Size(197, 16);
            this.checkBoxKanrisha.TabIndex = 8;
            this.checkBoxKanrisha.Text = "管理者メニューを表示する";
            this.checkBoxKanrisha.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(194, 216);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 32);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "設　定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(290, 216);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 32);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "閉じる";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Form_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 264);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxKanrisha);
            this.Controls.Add(this.checkBoxQuestionGridSave);
            this.Controls.Add(this.checkBoxSushiki30);
            this.Controls.Add(this.comboBoxTemplate_S);
            this.Controls.Add(this.labelTemplate_S);
            this.Controls.Add(this.comboBoxTemplate_M);
            this.Controls.Add(this.labelTemplate_M);
            this.Controls.Add(this.comboBoxKyoka);
            this.Controls.Add(this.labelKyoka);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Settings";
            this.Text = "環境設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Settings_FormClosed);
            this.Load += new System.EventHandler(this.Form_Settings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelKyoka;
        private System.Windows.Forms.ComboBox comboBoxKyoka;
        private System.Windows.Forms.Label labelTemplate_M;
        private System.Windows.Forms.ComboBox comboBoxTemplate_M;
        private System.Windows.Forms.Label labelTemplate_S;
        private System.Windows.Forms.ComboBox comboBoxTemplate_S;
        private System.Windows.Forms.CheckBox checkBoxSushiki30;
        private System.Windows.Forms.CheckBox checkBoxQuestionGridSave;
        private System.Windows.Forms.CheckBox checkBoxKanrisha;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
