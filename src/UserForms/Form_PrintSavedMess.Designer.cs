namespace CalriTix.UserForms
{
    partial class Form_PrintSavedMess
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
            this.labelMess = new System.Windows.Forms.Label();
            this.labelSushiki30 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMess
            // 
            this.labelMess.AutoSize = true;
            this.labelMess.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMess.Location = new System.Drawing.Point(24, 22);
            this.labelMess.Name = "labelMess";
            this.labelMess.Size = new System.Drawing.Size(260, 15);
            this.labelMess.TabIndex = 0;
            this.labelMess.Text = "プリントをデータベースに登録しました！";
            // 
            // labelSushiki30
            // 
            this.labelSushiki30.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSushiki30.ForeColor = System.Drawing.Color.Red;
            this.labelSushiki30.Location = new System.Drawing.Point(24, 52);
            this.labelSushiki30.Name = "labelSushiki30";
            this.labelSushiki30.Size = new System.Drawing.Size(410, 70);
            this.labelSushiki30.TabIndex = 1;
            this.labelSushiki30.Text = "このプリントには算数30字欄（数式エディタ Equation.3 のオブジェクト）が挿入されています。\r\n算数30字欄の内容は、Word上でダブルクリックして確認・編集してください。";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(184, 132);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 30);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // Form_PrintSavedMess
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 178);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelSushiki30);
            this.Controls.Add(this.labelMess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PrintSavedMess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登録完了";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelMess;
        private System.Windows.Forms.Label labelSushiki30;
        private System.Windows.Forms.Button buttonOK;
    }
}
