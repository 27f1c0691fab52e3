namespace CalriTix.UserForms
{
    partial class Form_PropatyMnt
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
            this.labelPropaty = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelSashi = new System.Windows.Forms.Label();
            this.textBoxSashi = new System.Windows.Forms.TextBox();
            this.buttonSashiSave = new System.Windows.Forms.Button();
            this.buttonGridTbl = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPropaty
            // 
            this.labelPropaty.AutoSize = true;
            this.labelPropaty.Location = new System.Drawing.Point(12, 9);
            this.labelPropaty.Name = "labelPropaty";
            this.labelPropaty.Size = new System.Drawing.Size(77, 12);
            this.labelPropaty.TabIndex = 0;
            this.labelPropaty.Text = "プロパティ一覧";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(660, 320);
            this.dataGridView1.TabIndex = 1;
            // 
            // labelSashi
            // 
            this.labelSashi.AutoSize = true;
            this.labelSashi.Location = new System.Drawing.Point(12, 360);
            this.labelSashi.Name = "labelSashi";
            this.labelSashi.Size = new System.Drawing.Size(209, 12);
            this.labelSashi.TabIndex = 2;
            this.labelSashi.Text = "収録冊子（分類）の選択肢（｜で区切る）";
            // 
            // textBoxSashi
            // 
            this.textBoxSashi.Location = new System.Drawing.Point(12, 378);
            this.textBoxSashi.Name = "textBoxSashi";
            this.textBoxSashi.Size = new System.Drawing.Size(564, 19);
            this.textBoxSashi.TabIndex = 3;
            // 
            // buttonSashiSave
            // 
            this.buttonSashiSave.Location = new System.Drawing.Point(584, 372);
            this.buttonSashiSave.Name = "buttonSashiSave";
            this.buttonSashiSave.Size = new System.Drawing.Size(88, 30);
            this.buttonSashiSave.TabIndex = 4;
            this.buttonSashiSave.Text = "保　存";
            this.buttonSashiSave.UseVisualStyleBackColor = true;
            this.buttonSashiSave.Click += new System.EventHandler(this.buttonSashiSave_Click);
            // 
            // buttonGridTbl
            // 
            this.buttonGridTbl.Location = new System.Drawing.Point(12, 415);
            this.buttonGridTbl.Name = "buttonGridTbl";
            this.buttonGridTbl.Size = new System.Drawing.Size(150, 30);
            this.buttonGridTbl.TabIndex = 5;
            this.buttonGridTbl.Text = "一覧テーブル再作成";
            this.buttonGridTbl.UseVisualStyleBackColor = true;
            this.buttonGridTbl.Click += new System.EventHandler(this.buttonGridTbl_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(584, 415);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 30);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // Form_PropatyMnt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 460);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonGridTbl);
            this.Controls.Add(this.buttonSashiSave);
            this.Controls.Add(this.textBoxSashi);
            this.Controls.Add(this.labelSashi);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.labelPropaty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PropatyMnt";
            this.Text = "プロパティ管理";
            this.Load += new System.EventHandler(this.Form_PropatyMnt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelPropaty;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelSashi;
        private System.Windows.Forms.TextBox textBoxSashi;
        private System.Windows.Forms.Button buttonSashiSave;
        private System.Windows.Forms.Button buttonGridTbl;
        private System.Windows.Forms.Button buttonClose;
    }
}
