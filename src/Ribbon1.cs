/*
 * Runs the add-in's Word ribbon group. Each button click runs a set of startup checks and then
 * opens one of the add-in's forms, inserts an equation object, or shows help. Five of the click
 * handlers first call FolderCheck, which needs both Globals.ThisAddIn.NetworkPath and LocalPath to
 * exist. Six handlers repeat the same settings guard, which tests the system root folder and
 * offers a recovery dialog when it is missing; the guard is skipped once the shared flag
 * Globals.ThisAddIn.SetteiRead_F becomes true. Subject-dependent steps read the current subject ID
 * through ClsDB, and the MATH subject gets an extra modal dialog before the print and question
 * menus.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTix
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Container of disposable components; Dispose releases it only when disposing is true and
        /// the container was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal RibbonGroup group1;
        internal RibbonButton button_MakePrint;
        internal RibbonButton button_MakeQuestion;
        internal RibbonButton button_PictuerInsert;
        internal RibbonButton button_Settings;
        internal RibbonButton button_MATH30Insert;
        internal RibbonButton button_Help;
        internal RibbonButton button_KanriMenu;
        internal RibbonButton button_User;

        /// <summary>
        /// Builds the ribbon through the VSTO ribbon factory. InitializeComponent must run here so
        /// the group and button fields exist before Ribbon1_Load touches them.
        /// </summary>
        public Ribbon1() : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call and only when the
            // container exists; base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Ribbon 起動時イベント"
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            // The administrator menu button is hidden each time the ribbon loads.
            button_KanriMenu.Visible = false;
            button_KanriMenu.SuperTip = "管理者メニュー画面を表示します。";
            // The launcher tooltip tells users that it re-displays the print or question windows
            // after they were closed with the × button. group1_DialogLauncherClick does this by
            // showing every custom task pane.
            group1.DialogLauncher.ScreenTip = "啓林館DBシステム";
            group1.DialogLauncher.SuperTip = "プリント作成ウィンドウまたは問題作成ウィンドウを「×」ボタンで消去した場合ここをクリックすると再表示します。";
        }
        #endregion

        #region "プリント作成"
        /// <summary>
        /// Opens the print menu only after four steps pass: the folder check, a refusal if another
        /// print is already being edited, the settings guard, and for math the optional
        /// 30-character dialog. Any failed check returns before the menu is created.
        /// </summary>
        private void button_MakePrint_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = FolderCheck();
            // FolderCheck returns an empty string when both data folders exist; any other text is
            // the error to show.
            if (msg != "")
            {
                MessageBox.Show(msg);
                return;
            }
            // Only one print may be edited at a time, so this check comes before any settings or
            // dialog work.
            if (MyClass.ClsWord.IsPrintEditing())
            {
                MessageBox.Show("別のプリントを編集中です！" + Environment.NewLine + "編集中の文書を終了してください。", "編集中", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            string KYOKAID;
            string SUSHIKI30;
            // Settings guard: while SetteiRead_F is false, a non-empty settings.txt result
            // combined with a missing system root offers the recovery form and then ends the
            // click. An empty result sets the flag, so later clicks skip the guard. A non-empty
            // result with an existing root leaves the flag false, so the check repeats on the next
            // click.
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        // Returns whichever answer the user gives, even after recovery, so the
                        // user must click the button again to continue.
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            KYOKAID = MyClass.ClsDB.GetKyokaID();
            // Only the exact subject ID MATH leads to the 30-character dialog; all other subjects
            // go straight to the menu.
            if (KYOKAID == "MATH")
            {
                // 算数30字表示
                SUSHIKI30 = MyClass.ClsDB.GetSettings("Sushiki30");
                // A missing Sushiki30 setting (null) counts as ON, so the dialog appears by
                // default. Any value other than exactly "ON", including "on", turns it off.
                if (SUSHIKI30 == null || SUSHIKI30 == "ON")
                {
                    UserForms.Form_Sushiki30 Form30 = new UserForms.Form_Sushiki30();
                    // Shown modally and disposed before the menu is created, so the menu never
                    // appears while this dialog is open.
                    Form30.ShowDialog();
                    Form30.Dispose();
                }
            }
            var Form_PrintMenu = new UserForms.Form_PrintMenu();
            // The menu is modeless and is not disposed here; it stays open alongside the document.
            Form_PrintMenu.Show();
        }
        #endregion

        #region "問題作成"
        /// <summary>
        /// Runs the same steps as button_MakePrint_Click except the edit-in-progress test, and ends
        /// by opening the question menu.
        /// </summary>
        private void button_MakeQuestion_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = FolderCheck();
            if (msg != "")
            {
                MessageBox.Show(msg);
                return;
            }
            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            string KYOKAID;
            string SUSHIKI30;
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            KYOKAID = MyClass.ClsDB.GetKyokaID();
            if (KYOKAID == "MATH")
            {
                // 算数30字表示
                SUSHIKI30 = MyClass.ClsDB.GetSettings("Sushiki30");
                if (SUSHIKI30 == null || SUSHIKI30 == "ON")
                {
                    UserForms.Form_Sushiki30 Form30 = new UserForms.Form_Sushiki30();
                    Form30.ShowDialog();
                    Form30.Dispose();
                }
            }
            var Form_QuestionMenu = new UserForms.Form_QuestionMenu();
            Form_QuestionMenu.Show();
        }
        #endregion

        #region "画像の挿入"
        /// <summary>
        /// Opens the image collection form. It skips FolderCheck but applies the settings guard,
        /// then makes sure an image folder is available. If the subject's default image folder is
        /// missing, the user must confirm a prompt and pick a folder, and cancelling either one
        /// ends the click.
        /// </summary>
        private void button_PictuerInsert_Click(object sender, RibbonControlEventArgs e)
        {
            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            string KENBAN;
            string SETTEI_PATH;
            string BSHUPATH;
            System.Windows.Forms.Cursor myCursor;
            string wDrive;
            string MSG1;
            FolderBrowserDialog fld;
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            // === 現在の教科ID取得 ===
            MyClass.ClsDB.GetKyoka();
            // GetKyoka is called first so that CurrentKyokaID holds the current subject before it
            // is read.
            KENBAN = Globals.ThisAddIn.CurrentKyokaID;
            // === 画像規定の場所を確認 ===
            SETTEI_PATH = MyClass.ClsDB.GetPathNameNew(KENBAN, "image", false); //デフォルトフォルダ
            myCursor = Cursor.Current;
            wDrive = GetDrive();
            // Cleared on every click, so the form sees a path only when the user picked one during
            // this click; when the default folder exists it stays null.
            Globals.ThisAddIn.ImageFolderPath = null;
            if (Directory.Exists(SETTEI_PATH) == false)
            {
                // デフォルトフォルダが存在しない

                BSHUPATH = "";
                string KYOKA;
                string Image_Dir;
                // Any subject other than MATH gets the science image-set wording and path hint.
                if (KENBAN == "MATH")
                {
                    Image_Dir = wDrive + @":\SysavelDB_Install\算数画像集";
                    KYOKA = "算数の";
                    BSHUPATH = "算数：DVDドライブ:\\SysavelDB_Install\\算数画像集";
                }
                else
                {
                    Image_Dir = wDrive + @":\SysavelDB_Install\H27理科教科書画像集";
                    KYOKA = "理科の";
                    BSHUPATH = "理科：DVDドライブ:\\SysavelDB_Install\\H27理科教科書画像集";
                }
                MSG1 = KYOKA + "提供画像集データがインストールされていません。" + Environment.NewLine;
                MSG1 = MSG1 + "DVDをセットし，画像集のフォルダを選択してください！" + Environment.NewLine + Environment.NewLine;
                // BSHUPATH is the readable hint shown in the message; it uses a generic drive
                // label instead of the detected letter.
                MSG1 = MSG1 + BSHUPATH + Environment.NewLine;
                ANS = MessageBox.Show(MSG1, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (ANS == DialogResult.OK)
                {
                    fld = new FolderBrowserDialog();
                    fld.Description = "画像フォルダを選択してください。";
                    fld.ShowNewFolderButton = true;
                    ANS = fld.ShowDialog();
                    fld.Dispose();
                    // Only a confirmed folder choice stores SelectedPath; cancelling the browser
                    // ends the click without opening the form.
                    if (ANS == DialogResult.OK)
                    {
                        Globals.ThisAddIn.ImageFolderPath = fld.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // Restores the cursor that was captured before the drive scan and the prompts.
            Cursor.Current = myCursor;
            var Form_ImageCollection = new UserForms.Form_ImageCollection();
            Form_ImageCollection.Show();
        }
        #endregion

        #region "算数30字欄の挿入"
        /// <summary>
        /// Inserts an Equation.3 OLE object at the current selection when at least one document is
        /// open; with no document open the click does nothing.
        /// </summary>
        private void button_MATH30Insert_Click(object sender, RibbonControlEventArgs e)
        {
            // === 算数30字欄の挿入 ===
            if (Globals.ThisAddIn.Application.Documents.Count > 0)
            {
                // The flag is set before the insertion, so it is already true while AddOLEObject
                // runs; this method never clears it.
                Globals.ThisAddIn.Sushiki30_F = true;
                object oClassType = "Equation.3";
                // Optional COM parameters are passed as Missing.Value so Word applies its
                // defaults. The interop signature takes them by ref, which is why they are object
                // locals.
                object oMissing = System.Reflection.Missing.Value;
                object oRange = System.Reflection.Missing.Value;
                object oDisplayAsIcon = System.Reflection.Missing.Value;
                object oIconIndex = System.Reflection.Missing.Value;
                object oIconlabel = System.Reflection.Missing.Value;
                object oLinkToFile = System.Reflection.Missing.Value;
                object oIconFileName = System.Reflection.Missing.Value;
                Globals.ThisAddIn.Application.Selection.Range.InlineShapes.AddOLEObject(ref oClassType, ref oMissing, ref oLinkToFile, ref oDisplayAsIcon, ref oIconFileName, ref oIconIndex, ref oIconlabel, ref oRange);
            }
        }
        #endregion

        #region "ヘルプ"
        /// <summary>
        /// After FolderCheck passes, opens help.chm from the RootFolder setting in the HTML Help
        /// viewer.
        /// </summary>
        private void button_Help_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = FolderCheck();
            if (msg != "")
            {
                MessageBox.Show(msg);
                return;
            }

            string SYSAVELFOLDER;
            string HELPFILE;
            SYSAVELFOLDER = MyClass.ClsDB.GetSettings("RootFolder");
            // A RootFolder value R gives R\help.chm. No separator check is done, so a setting that
            // ends in a backslash yields a doubled one.
            HELPFILE = SYSAVELFOLDER + "\\help.chm";
            // A new Form that is never shown serves as the parent control that Help.ShowHelp
            // requires.
            Form frm = new Form();
            Help.ShowHelp(frm, HELPFILE);
            return;
        }
        #endregion

        #region "環境設定"
        /// <summary>
        /// Opens the settings form modelessly after FolderCheck and the settings guard both pass.
        /// </summary>
        private void button_Settings_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = FolderCheck();
            if (msg != "")
            {
                MessageBox.Show(msg);
                return;
            }
            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            var Form_Settings = new UserForms.Form_Settings();
            Form_Settings.Show();
        }
        #endregion

        #region "ユーザー"
        /// <summary>
        /// Opens the user form after FolderCheck and the settings guard. Unlike the other menus,
        /// this form is modal and is disposed as soon as it closes.
        /// </summary>
        private void button_User_Click(object sender, RibbonControlEventArgs e)
        {
            string msg = FolderCheck();
            if (msg != "")
            {
                MessageBox.Show(msg);
                return;
            }

            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            var Form_Users = new UserForms.Form_Users();
            Form_Users.ShowDialog();
            Form_Users.Dispose();
        }
        #endregion

        #region "管理者メニュー"
        /// <summary>
        /// Opens the administrator menu modelessly. This handler runs the settings guard but not
        /// FolderCheck.
        /// </summary>
        private void button_KanriMenu_Click_1(object sender, RibbonControlEventArgs e)
        {
            string SYSAVELROOT;
            string SYSAVELSTS;
            string MSG;
            DialogResult ANS;
            if (Globals.ThisAddIn.SetteiRead_F == false)
            {
                SYSAVELROOT = MyClass.ClsDB.GetSysavelRoot();
                SYSAVELSTS = MyClass.ClsDB.GetSettei("settings.txt");
                if (SYSAVELSTS != "")
                {
                    if (Directory.Exists(SYSAVELROOT) == false)
                    {
                        MSG = "啓林館システムフォルダが存在しません！" + Environment.NewLine + "提供データ保存フォルダから復旧しますか？";
                        ANS = MessageBox.Show(MSG, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ANS == DialogResult.Yes)
                        {
                            var Form_SystemFukyu = new UserForms.Form_SystemFukyu();
                            Form_SystemFukyu.ShowDialog();
                            Form_SystemFukyu.Dispose();
                        }
                        return;
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetteiRead_F = true;
                }
            }
            var Form_KanriMenu = new UserForms.Form_KanriMenu();
            Form_KanriMenu.Show();
        }
        #endregion
        #region "グループランチャー"
        /// <summary>
        /// Makes every custom task pane of the add-in visible again. Any exception is swallowed,
        /// and because the try wraps the whole loop, panes after a failing one keep their previous
        /// visibility.
        /// </summary>
        private void group1_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            try
            {
                for (int i = 0; i < Globals.ThisAddIn.CustomTaskPanes.Count; i++)
                {
                    Globals.ThisAddIn.CustomTaskPanes[i].Visible = true;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "共通ルーチン"
        #region "CD-ROMドライブ名を得る関数"
        /// <summary>
        /// Returns the letter of a CD-ROM drive, without colon or backslash, or null when there is
        /// none. Every logical drive is scanned and the last match wins: with C:\, D:\ and E:\,
        /// where D and E are optical, the result is "E".
        /// </summary>
        private string GetDrive()
        {
            //関数の戻り値となる変数の宣言
            string getDrive = null;
            //DriveInfoを使って、CDドライブのみ返す
            string[] drives = Environment.GetLogicalDrives();
            foreach (string drive in drives)
            {
                // DriveInfo accepts the bare letter, which is the first character of each entry
                // such as "D:\".
                DriveInfo dinfo = new DriveInfo(drive.Substring(0, 1));
                //CD-ROMのとき
                if (dinfo.DriveType == DriveType.CDRom)
                {
                    //見つかったCDドライブ名を保持する
                    getDrive = drive.Substring(0, 1);
                }
            }
            // 見つからないときはnullが返る
            return getDrive;
        }
        #endregion

        #region "フォルダのチェック"
        /// <summary>
        /// Returns an empty string when both NetworkPath and LocalPath exist, otherwise a single
        /// reinstall message. The checks do not stop early, so when both folders are missing the
        /// LocalPath message overwrites the NetworkPath one.
        /// </summary>
        private string FolderCheck()
        {
            string MSG = "";
            if (System.IO.Directory.Exists(Globals.ThisAddIn.NetworkPath) == false)
            {
                MSG = "啓林館提供データフォルダが見つかりません！" + System.Environment.NewLine + "啓林館DBシステムを再インストールしてください！";
            }
            if (System.IO.Directory.Exists(Globals.ThisAddIn.LocalPath) == false)
            {
                MSG = "啓林館システムフォルダが見つかりません。" + System.Environment.NewLine + "啓林館DBシステムを再インストールしてください！";
            }
            return MSG;
        }
        #endregion
        #endregion
    }
}
