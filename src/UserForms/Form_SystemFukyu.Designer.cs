namespace CalriTix.UserForms
{
    partial class Form_SystemFukyu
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonSansho = new System.Windows.Forms.Button();
            this.buttonFukyu = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(27, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(340, 12);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "提供データ保存フォルダからシステムフォルダを復旧します。";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelFolder.Location = new System.Drawing.Point(27, 48);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(150, 15);
            this.labelFolder.TabIndex = 1;
            this.labelFolder.Text = "提供データ保存フォルダ";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(30, 72);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(378, 19);
            this.textBoxFolder.TabIndex = 2;
            // 
            // buttonSansho
            // 
            this.buttonSansho.Location = new System.Drawing.Point(414, 69);
            this.buttonSansho.Name = "buttonSansho";
            this.buttonSansho.Size = new System.Drawing.Size(47, 24);
            this.buttonSansho.TabIndex = 3;
            this.buttonSansho.Text = "参照";
            this.buttonSansho.UseVisualStyleBackColor = true;
            this.buttonSansho.Click += new System.EventHandler(this.buttonSansho_Click);
            // 
            // buttonFukyu
            // 
            this.buttonFukyu.Location = new System.Drawing.Point(158, 110);
            this.buttonFukyu.Name = "buttonFukyu";
            this.buttonFukyu.Size = new System.Drawing.Size(83, 34);
            this.buttonFukyu.TabIndex = 4;
            this.buttonFukyu.Text = "復　旧";
            this.buttonFukyu.UseVisualStyleBackColor = true;
            this.buttonFukyu.Click += new System.EventHandler(this.buttonFukyu_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(257, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(78, 34);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "閉じる";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Form_SystemFukyu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 165);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonFukyu);
            this.Controls.Add(this.buttonSansho);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SystemFukyu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "システム復旧";
            this.Load += new System.EventHandler(this.Form_SystemFukyu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonSansho;
        private System.Windows.Forms.Button buttonFukyu;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
