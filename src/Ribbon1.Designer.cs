namespace CalriTix
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required by designer support - do not modify
        /// the following method
        /// </summary>
        private void InitializeComponent()
        {
            this.tabInsert = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.launcher_set = this.Factory.CreateRibbonButton();
            this.group_backup = this.Factory.CreateRibbonGroup();
            this.btnFileSave = this.Factory.CreateRibbonButton();
            this.begbtn_insert = this.Factory.CreateRibbonButton();
            this.ins_img_fiction_name = this.Factory.CreateRibbonButton();
            this.tabInsert.SuspendLayout();
            this.group1.SuspendLayout();
            this.group_backup.SuspendLayout();
            // 
            // tabInsert
            // 
            this.tabInsert.Groups.Add(this.group1);
            this.tabInsert.Groups.Add(this.group_backup);
            this.tabInsert.Label = "文書入力";
            this.tabInsert.Name = "tabInsert";
            // 
            // group1
            // 
            this.group1.Items.Add(this.button1);
            this.group1.Items.Add(this.launcher_set);
            this.group1.Label = "記事";
            this.group1.Name = "group1";
            // 
            // button1
            // 
            this.button1.Label = "文章入力";
            this.button1.Name = "button1";
            this.button1.ShowImage = true;
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // launcher_set
            // 
            this.launcher_set.Label = "入力起動";
            this.launcher_set.Name = "launcher_set";
            this.launcher_set.ShowImage = true;
            this.launcher_set.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.launcher_set_Click);
            // 
            // group_backup
            // 
            this.group_backup.Items.Add(this.btnFileSave);
            this.group_backup.Label = "バックアップ関連";
            this.group_backup.Name = "group_backup";
            // 
            // btnFileSave
            // 
            this.btnFileSave.Label = "ローカル保存";
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.ShowImage = true;
            this.btnFileSave.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFileSave_Click);
            // 
            // begbtn_insert
            // 
            this.begbtn_insert.Label = "Start";
            this.begbtn_insert.Name = "begbtn_insert";
            this.begbtn_insert.ShowImage = true;
            this.begbtn_insert.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.StartButton_Click);
            // 
            // ins_img_fiction_name
            // 
            this.ins_img_fiction_name.Label = "studio produce";
            this.ins_img_fiction_name.Name = "ins_img_fiction_name";
            this.ins_img_fiction_name.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ins_img_fiction_name_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabInsert);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tabInsert.ResumeLayout(false);
            this.tabInsert.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group_backup.ResumeLayout(false);
            this.group_backup.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabInsert;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_backup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFileSave;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton begbtn_insert;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton launcher_set;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ins_img_fiction_name;
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
