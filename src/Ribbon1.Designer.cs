namespace CalriTix
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        #region Component Designer generated code

        /// <summary>
        /// Required by designer support - do not modify
        /// the following method
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.button_MakePrint = this.Factory.CreateRibbonButton();
            this.button_MakeQuestion = this.Factory.CreateRibbonButton();
            this.button_PictuerInsert = this.Factory.CreateRibbonButton();
            this.button_MATH30Insert = this.Factory.CreateRibbonButton();
            this.button_Settings = this.Factory.CreateRibbonButton();
            this.button_User = this.Factory.CreateRibbonButton();
            this.button_Help = this.Factory.CreateRibbonButton();
            this.button_KanriMenu = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "CalriTix";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.DialogLauncher = this.Factory.CreateRibbonDialogLauncher();
            this.group1.Items.Add(this.button_MakePrint);
            this.group1.Items.Add(this.button_MakeQuestion);
            this.group1.Items.Add(this.button_PictuerInsert);
            this.group1.Items.Add(this.button_MATH30Insert);
            this.group1.Items.Add(this.button_Settings);
            this.group1.Items.Add(this.button_User);
            this.group1.Items.Add(this.button_Help);
            this.group1.Items.Add(this.button_KanriMenu);
            this.group1.Label = "CalriTix";
            this.group1.Name = "group1";
            this.group1.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.group1_DialogLauncherClick);
            // 
            // button_MakePrint
            // 
            this.button_MakePrint.Label = "プリント作成";
            this.button_MakePrint.Name = "button_MakePrint";
            this.button_MakePrint.ShowImage = true;
            this.button_MakePrint.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_MakePrint_Click);
            // 
            // button_MakeQuestion
            // 
            this.button_MakeQuestion.Label = "問題作成";
            this.button_MakeQuestion.Name = "button_MakeQuestion";
            this.button_MakeQuestion.ShowImage = true;
            this.button_MakeQuestion.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_MakeQuestion_Click);
            // 
            // button_PictuerInsert
            // 
            this.button_PictuerInsert.Label = "画像の挿入";
            this.button_PictuerInsert.Name = "button_PictuerInsert";
            this.button_PictuerInsert.ShowImage = true;
            this.button_PictuerInsert.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_PictuerInsert_Click);
            // 
            // button_MATH30Insert
            // 
            this.button_MATH30Insert.Label = "算数30字欄";
            this.button_MATH30Insert.Name = "button_MATH30Insert";
            this.button_MATH30Insert.ShowImage = true;
            this.button_MATH30Insert.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_MATH30Insert_Click);
            // 
            // button_Settings
            // 
            this.button_Settings.Label = "環境設定";
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.ShowImage = true;
            this.button_Settings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_Settings_Click);
            // 
            // button_User
            // 
            this.button_User.Label = "ユーザー";
            this.button_User.Name = "button_User";
            this.button_User.ShowImage = true;
            this.button_User.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_User_Click);
            // 
            // button_Help
            // 
            this.button_Help.Label = "ヘルプ";
            this.button_Help.Name = "button_Help";
            this.button_Help.ShowImage = true;
            this.button_Help.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_Help_Click);
            // 
            // button_KanriMenu
            // 
            this.button_KanriMenu.Label = "管理者メニュー";
            this.button_KanriMenu.Name = "button_KanriMenu";
            this.button_KanriMenu.ShowImage = true;
            this.button_KanriMenu.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button_KanriMenu_Click_1);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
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
