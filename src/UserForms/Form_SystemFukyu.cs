/*
 * Restores the system folder from a chosen shared data folder. The text box starts with the
 * add-in's NetworkPath and can be replaced by browsing. Restore first checks for
 * SysavelDB\SysavelES under that folder, copies the whole SysavelDB tree to
 * ClsDB.GetSysavelRoot(), and then promotes this machine's users file to Users.txt.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_SystemFukyu : Form
    {
        public Form_SystemFukyu()
        {
            InitializeComponent();
        }

        //ロード
        private void Form_SystemFukyu_Load(object sender, EventArgs e)
        {
            //起動時に環境設定ファイルから読んだ提供データ保存フォルダ（読めなかったときは空）
            this.textBoxFolder.Text = Globals.ThisAddIn.NetworkPath;
        }

        //参照
        private void buttonSansho_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = "提供データ保存フォルダを選択してください。";
            DialogResult result = this.folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Cancelling the browser keeps the typed path.
                this.textBoxFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        //復旧する
        private void buttonFukyu_Click(object sender, EventArgs e)
        {
            //提供データ保存フォルダのシステムデータ（NetworkPath\SysavelDB）
            string strFrom = this.textBoxFolder.Text + "\\SysavelDB";
            // For D:\Share this checks D:\Share\SysavelDB\SysavelES; only that subfolder is tested
            // before copying.
            if (!Directory.Exists(strFrom + "\\SysavelES"))
            {
                MessageBox.Show("提供データ保存フォルダにシステムデータが見つかりません！");
                this.textBoxFolder.Focus();
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            //システムフォルダ（SysavelDB）へコピーする
            string strRoot = ClsDB.GetSysavelRoot();
            ClsDB.CopyDirectory(strFrom, strRoot, true, new ArrayList());

            //このパソコンの使用者リスト（SetSetteiがマシン名_Users.txtで保存している）
            string strUsers = strRoot + "\\SysavelES\\" + Environment.MachineName + "_Users.txt";
            // Runs after the tree copy, so a machine file brought over from the shared folder is
            // the one promoted; on machine PC01, PC01_Users.txt overwrites Users.txt.
            if (File.Exists(strUsers))
            {
                File.Copy(strUsers, strRoot + "\\SysavelES\\Users.txt", true);
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
            MessageBox.Show("システムフォルダを復旧しました！");
            // Closes only after a completed copy; a failed check keeps the dialog open.
            this.Close();
        }

        //閉じる
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
