namespace CalriTix.UserForms
{
    partial class Form_ImageCollection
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
            this.labelFolder = new System.Windows.Forms.Label();
            this.listBoxImage = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelWrap = new System.Windows.Forms.Label();
            this.comboBoxWrap = new System.Windows.Forms.ComboBox();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFolder
            // 
            this.labelFolder.AutoEllipsis = true;
            this.labelFolder.Location = new System.Drawing.Point(12, 9);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(560, 18);
            this.labelFolder.TabIndex = 0;
            // 
            // listBoxImage
            // 
            this.listBoxImage.FormattingEnabled = true;
            this.listBoxImage.Location = new System.Drawing.Point(12, 33);
            this.listBoxImage.Name = "listBoxImage";
            this.listBoxImage.Size = new System.Drawing.Size(240, 304);
            this.listBoxImage.TabIndex = 1;
            this.listBoxImage.SelectedIndexChanged += new System.EventHandler(this.listBoxImage_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(262, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(310, 304);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // labelWrap
            // 
            this.labelWrap.AutoSize = true;
            this.labelWrap.Location = new System.Drawing.Point(12, 356);
            this.labelWrap.Name = "labelWrap";
            this.labelWrap.Size = new System.Drawing.Size(89, 12);
            this.labelWrap.TabIndex = 3;
            this.labelWrap.Text = "文字列の折り返し";
            // 
            // comboBoxWrap
            // 
            this.comboBoxWrap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWrap.FormattingEnabled = true;
            this.comboBoxWrap.Items.AddRange(new object[] {
            "行内",
            "四角",
            "外周",
            "内部",
            "上下",
            "背面",
            "前面"});
            this.comboBoxWrap.Location = new System.Drawing.Point(110, 352);
            this.comboBoxWrap.Name = "comboBoxWrap";
            this.comboBoxWrap.Size = new System.Drawing.Size(110, 20);
            this.comboBoxWrap.TabIndex = 4;
            // 
            // buttonInsert
            // 
            this.buttonInsert.Location = new System.Drawing.Point(386, 345);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(90, 32);
            this.buttonInsert.TabIndex = 5;
            this.buttonInsert.Text = "挿　入";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(482, 345);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 32);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // Form_ImageCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 389);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.comboBoxWrap);
            this.Controls.Add(this.labelWrap);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listBoxImage);
            this.Controls.Add(this.labelFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_ImageCollection";
            this.Text = "画像の挿入";
            this.Load += new System.EventHandler(this.Form_ImageCollection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.ListBox listBoxImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelWrap;
        private System.Windows.Forms.ComboBox comboBoxWrap;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonClose;
    }
}
