/*
 * Lets the user switch the current user, delete one, or register a new one. Users live in
 * Globals.ThisAddIn.UsersDic, which maps an ID to a display name, and the current user is held in
 * ThisAddIn's UserID, UserName and UserPath. Switching and registering both build per-subject
 * folders for MATH and SCIENCE, copying shared Data and DB folders from under NetworkPath into the
 * user's data path and a local DB folder, then write the settings files through ClsDB and finish
 * with ClsDB.DbMarge. Deleting removes the user from the dictionary and the combo box and deletes
 * that user's settings file. The registration panel and the selection panel share one window and
 * are toggled by control visibility and form height.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using CalriTix.MyClass;

using System.Security.AccessControl;
using System.Security.Principal;

namespace CalriTix.UserForms
{
    public partial class Form_Users : Form
    {
        public Form_Users()
        {
            // Controls start in the selection layout, with the registration fields hidden;
            // Form_Users_Load then sets the height and fills the list.
            InitializeComponent();

        }

        //閉じる
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Closing undoes nothing: a switch or delete has already changed ThisAddIn and the
            // settings files.
            this.Close();
        }

        //新規登録
        private void button_New_Click(object sender, EventArgs e)
        {
            // Height 280 brings the folder row, buttonAdd and buttonCancel2 into view, and the
            // selection controls are hidden so only one mode can be used at a time;
            // buttonCancel2_Click reverses each of these settings.
            this.Height = 280;
            this.labelMan.Visible = false;
            this.comboBoxUser.Visible = false;
            this.button_Change.Visible = false;
            this.button_New.Visible = false;
            this.buttonDelete.Visible  = false ;
            this.button_Cancel.Visible = false;
            this.labelID.Visible = true;
            this.labelExID.Visible = true;
            this.labelCaution.Visible = true;
            this.labelName.Visible = true;
            this.labelExName.Visible = true;
            this.labelFolder.Visible = true;
            this.buttonAdd.Visible = true;
            this.buttonSansho.Visible = true;
            this.textBoxId.Visible = true;
            this.textBoxName.Visible = true;
            this.textBoxFolder.Visible = true;
        }

        //使用者変更ロード
        private void Form_Users_Load(object sender, EventArgs e)
        {
            // Height 160 cuts off every row below the delete button, including buttonCancel2,
            // which is never hidden and is kept out of view only by this height.
            this.Height = 160;
            // Items are added in the dictionary's value order, so item i belongs to the i-th key;
            // the selection loop below depends on that pairing.
            foreach (string v in Globals.ThisAddIn.UsersDic.Values)
            {
                comboBoxUser.Items.Add(v);
            }

            //現在の使用者を選択
            int i = 0;
            // Walks the keys in the same order to find the current UserID's index, e.g. keys A, B,
            // C with UserID B selects item 1; if no key matches, nothing is selected and
            // comboBoxUser.Text stays empty.
            foreach (string k in Globals.ThisAddIn.UsersDic.Keys)
            {
                if (k == Globals.ThisAddIn.UserID)
                {
                    comboBoxUser.SelectedIndex = i;
                }
                i++;
            }
        }

        //変更する
        private void button_Change_Click(object sender, EventArgs e)
        {
            // The combo box holds names, not IDs, so the ID is found by scanning the values; if
            // two users share a name the last match wins, and with no match userID stays "".
            string userName = comboBoxUser.Text;

            //使用者を選択
            string userID = "";
            foreach (KeyValuePair<string, string> kvp in Globals.ThisAddIn.UsersDic)
            {
                if (kvp.Value == userName)
                {
                    userID = kvp.Key;
                }
            }

            //新しい使用者を変更する
            Globals.ThisAddIn.UserID = userID;
            // The globals change before any settings or folder work, so every path built below
            // uses the new user's ID.
            Globals.ThisAddIn.UserName = userName;

            //使用者設定ファイルを取得
            string Setting_ID = userID + ".txt";
            // The per-user settings file is the ID plus .txt, e.g. Suzuki.txt; GetSettei receives
            // it before SetSettei writes settings.txt, so these two calls must stay in this order.
            ClsDB.GetSettei(Setting_ID);

            //使用者設定ファイルを上書きする。
            ClsDB.SetSettei("settings.txt");

            //SysavelES/SysavelDBフォルダ取得
            string SysavelRoot = ClsDB.GetSysavelRoot();
            // Sysavel is the local root's SysavelES folder, while Sysavel2 is the shared one under
            // NetworkPath; UserPath is read only after the settings calls above.
            string Sysavel = SysavelRoot + "\\SysavelES";
            string NetworkPath = Globals.ThisAddIn.NetworkPath;
            string UserPath = Globals.ThisAddIn.UserPath;
            string Sysavel2 = NetworkPath + "\\SysavelDB\\SysavelES";

            //数学と理科をループ
            for (int i = 0; i < 2; i++)
            {
                //教科IDを取得
                string KyokaID = i == 0 ? "MATH" : "SCIENCE";
                // A subject is handled only when NetworkPath\SysavelDB\SysavelES\<subject> exists;
                // otherwise neither its DB nor its Data is touched.
                KyokaID = KyokaID.ToUpper();
                //フォルダの存在チェック
                if (Directory.Exists(Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\SysavelES\\" + KyokaID))
                {
                    //ローカル先生フォルダ（SysavelES\MATH\N123001）
                    string UserDir = Sysavel + "\\" + KyokaID;

                    // The user's backup copy, e.g. <UserPath>\SysavelDB\Suzuki\MATH\DB_BACK, which
                    // takes priority when the local DB must be rebuilt.
                    string UserBackSv = UserPath + "\\SysavelDB\\" + userID + "\\" + KyokaID + "\\DB_BACK";
                    //新しいDB(SysavelDB\SysavelES\MATH\DB)
                    string SysavelDBFolder = Sysavel2 + "\\" + KyokaID + "\\DB";

                    // Local per-user DB, e.g. <SysavelRoot>\SysavelES\MATH\Suzuki; it is rebuilt
                    // only when missing, so an existing local DB is left as it is.
                    string UserDB = UserDir + "\\" + userID; 

                    // The DB_BACK backup is used when present, otherwise the shared DB folder.
                    // After that, the shared Data folder is copied, overwriting same-named files,
                    // into <UserPath>\SysavelDB\<ID>\<subject>, but only when the local
                    // LocalPath\SysavelES\<subject> folder exists.
                    if (!Directory.Exists(UserDB))
                    {
                        //バックアップ対象のファイル群
                        ArrayList arrayFiles = new ArrayList();
                        //教科フォルダにNの付く先生フォルダが無かったら、バックアップから復元する
                        if (Directory.Exists(UserBackSv))
                        {
                            //改めてバックアップフォルダをコピーて、ローカルに復元する
                            ClsDB.CopyDirectory(UserBackSv, UserDB, true, arrayFiles);//サブフォルダも含む
                        }
                        else
                        {
                            //サーバー上のSysavelDB\SysavelES\MATH\DBをコピー
                            ClsDB.CopyDirectory(SysavelDBFolder, UserDB, true, arrayFiles);//サブフォルダも含む
                        }
                    }

                    //教科フォルダに所属する先生フォルダ
                    UserDB = UserDir + "\\" + userID;
   
                    //ローカルのマイデータ新
                    string DataFolder = Globals.ThisAddIn.LocalPath + "\\SysavelES\\" + KyokaID;
                    //ローカルの教科In先生フォルダが存在しているかチェック
                    if (Directory.Exists(DataFolder))
                    {
                        //ユーザパスにフォルダがない場合、ユーザパス
                        string UserData = UserPath + "\\SysavelDB\\" + userID + "\\" + KyokaID;
                        //教科フォルダの存在チェック
                        if (!Directory.Exists(UserData))
                        {
                            //使用者設定フォルダのパスを作成(1番上)
                            Directory.CreateDirectory(UserData);
                        }
                        //SysavelDB\SysavelES\MATH
                        string NetworkDataFolder = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\SysavelES\\" + KyokaID;//先生
                        //ユーザパスにフォルダがなかったらコピーする
                        if (!Directory.Exists(UserData))
                        {
                            //使用者設定フォルダのパスを作成(1番上)
                            Directory.CreateDirectory(UserData);
                        }
                         //SysavelDB\SysavelES\MATH\DATAコピーする(共有　-> 使用者)
                        CopyDirectory(NetworkDataFolder + "\\Data\\", UserData + "\\", true);
                    }
                }
            }

            //マージ
            string ret = ClsDB.DbMarge();
            // DbMarge returns "" on success and a message otherwise; on failure the new user is
            // already current and settings.txt already written, and only the success message is
            // skipped.
            if (ret != "")
            {
                MessageBox.Show(ret);
                return;
            }
            MessageBox.Show("使用者を「" + userName + "(" + userID + ")」に変更しました！");
        }

        //削除する
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string userName = comboBoxUser.Text;
            // The item count equals the number of users, because Load added one item per
            // dictionary value.
            int cntUser = comboBoxUser.Items.Count;

            //ユーザが１人しかいないときは削除できない。
            if (cntUser == 1)
            {
                // Refusing here ensures at least one user always remains in the list and the
                // dictionary.
                MessageBox.Show("ユーザが1人のみなので削除できません！");
                textBoxId.Focus();
                return;
            }

            //使用者を選択
            string userID = "";
            // Same name-to-ID lookup as in button_Change_Click, with the last match winning.
            foreach (KeyValuePair<string, string> kvp in Globals.ThisAddIn.UsersDic)
            {
                if (kvp.Value == userName)
                {
                    userID = kvp.Key;
                }
            }

            // Nothing is changed unless the answer is Yes.
            DialogResult res = MessageBox.Show("選択した使用者を削除しますか？", "使用者削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                //使用者辞書から削除
                Globals.ThisAddIn.UsersDic.Remove(userID);
                // After removal from both lists, index 0 selects the first remaining user, who
                // becomes the fallback if the current user was deleted.
                comboBoxUser.Items.Remove(userName);
                comboBoxUser.SelectedIndex = 0;

                // Keeps the current ID unless the deleted user was current; the value then picks
                // which settings file is loaded below.
                string tempSelectedUserID = Globals.ThisAddIn.UserID;

                //削除した使用者が現在の使用者である場合、一番先頭の使用者に変更する
                if (Globals.ThisAddIn.UserID == userID)
                {
                    // E.g. users A, B, C with B current and deleted: index 0 selects A, so
                    // UserName and UserID both become A's.
                    Globals.ThisAddIn.UserName = comboBoxUser.Text;
                    foreach (KeyValuePair<string, string> kvp in Globals.ThisAddIn.UsersDic)
                    {
                        if (kvp.Value == comboBoxUser.Text)
                        {
                            tempSelectedUserID = kvp.Key;
                        }
                    }
                    Globals.ThisAddIn.UserID = tempSelectedUserID;
                }
                //settings.txtに先頭の使用者を上書きする。
                ClsDB.SetSettei("settings.txt");

                //削除する使用者パス
                string txtSettingFile = userID + ".txt";
                //残すユーザのパス（削除したユーザが使用していたらここを変える）
                string txtSettingFileRemain = tempSelectedUserID + ".txt";
                //残すユーザの設定を取得して、settings.txtにも書く
                ClsDB.GetSettei(txtSettingFileRemain);
                // settings.txt is written once after the globals change and again after GetSettei
                // for the remaining user, so its final content follows what GetSettei brought in.
                ClsDB.SetSettei("settings.txt");

                //削除する使用者フォルダを取得
                string sysavelDBFolder = ClsDB.GetSysavelRoot();

                //削除するユーザのファイル削除
                string folderDeleteUser = sysavelDBFolder + "\\" + Globals.ThisAddIn.CurrentGakkouID +
                    "\\" + txtSettingFile;

                // Only the deleted user's settings file at
                // <SysavelRoot>\<CurrentGakkouID>\<ID>.txt is removed, and that user's data
                // folders stay in place. File.Delete raises no error for a missing file but does
                // throw for a missing directory.
                File.Delete(folderDeleteUser);

                //マージ
                string ret = ClsDB.DbMarge();
                // On a merge failure the user is already removed from the lists and the file is
                // already gone.
                if (ret != "")
                {
                    MessageBox.Show(ret);
                    return;
                }

                this.Cursor = System.Windows.Forms.Cursors.Default;
                string MessageText;
                MessageText = "使用者「" + userName + "(" + userID + ")」を削除しました！" + "\n";
                MessageText += "使用者を再選択してください。";
                MessageBox.Show(MessageText);
            }

        }

        //キャンセル
        private void buttonCancel2_Click(object sender, EventArgs e)
        {
            // Restores the selection layout, the exact inverse of button_New_Click. The text boxes
            // keep what was typed, so reopening the panel shows the earlier entries.
            this.labelMan.Visible = true;
            this.comboBoxUser.Visible = true;
            this.button_Change.Visible = true;
            this.button_New.Visible = true;
            this.buttonDelete.Visible = true;
            this.button_Cancel.Visible = true;
            this.labelID.Visible = false;
            this.labelExID.Visible = false;
            this.labelCaution.Visible = false;
            this.labelName.Visible = false;
            this.labelExName.Visible = false;
            this.labelFolder.Visible = false;
            this.buttonAdd.Visible = false;
            this.buttonSansho.Visible = false;
            this.textBoxId.Visible = false;
            this.textBoxName.Visible = false;
            this.textBoxFolder.Visible = false;
            this.Height = 160;

        }

        //参照
        private void buttonSansho_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = "マイデータを保存するフォルダを選択してください。";
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            DialogResult result = this.folderBrowserDialog1.ShowDialog();

            // A folder that already holds a subfolder named マイプリント is rejected, and textBoxFolder
            // keeps its previous value.
            if (result == DialogResult.OK)
            {
                // 「マイプリント」というフォルダ名が存在したら、処理を継続しない
                if (System.IO.Directory.Exists(folderBrowserDialog1.SelectedPath + "\\マイプリント"))
                {
                    MessageBox.Show("既に別の教科の「マイプリント」フォルダが存在します。" + "\n" + "別のフォルダを指定してください！");
                    return;
                }

                this.textBoxFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        //新規登録する
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Checks run in a fixed order and stop at the first failure, focusing the box at
            // fault.
            if (this.textBoxId.Text.Length == 0)
            {
                MessageBox.Show("使用者IDを入力してください！");
                this.textBoxId.Focus();
                return;
            }
            // Only the length in characters is checked: Suzuki (6) passes, and an 11-character ID
            // fails.
            if (this.textBoxId.Text.Length > 10)
            {
                MessageBox.Show("使用者IDは英数字10文字までです！");
                this.textBoxId.Focus();
                return;
            }
            // The dictionary's key comparer decides whether IDs that differ only in case count as
            // duplicates.
            if (Globals.ThisAddIn.UsersDic.ContainsKey(this.textBoxId.Text))
            {
                MessageBox.Show("この使用者IDは既に登録されています！");
                this.textBoxId.Focus();
                return;
            }
            if (this.textBoxName.Text.Length == 0)
            {
                MessageBox.Show("使用者名を入力してください！");
                this.textBoxName.Focus();
                return;
            }
            if (this.textBoxFolder.Text.Length == 0)
            {
                MessageBox.Show("データ保存フォルダを選択してください！");
                this.textBoxFolder.Focus();
                return;
            }
            if (!System.IO.Directory.Exists(this.textBoxFolder.Text))
            {
                MessageBox.Show("データ保存フォルダが存在しません！");
                this.textBoxFolder.Focus();
                return;
            }


            string userID = this.textBoxId.Text;
            string userName = this.textBoxName.Text;
            string userPath = this.textBoxFolder.Text;


            // Taken before the globals change below and stored back into CurrentKyokaID.
            string currentKyokaID = ClsDB.GetKyokaID();

            //数学
            string MATHFolder = Globals.ThisAddIn.LocalPath + "\\SysavelES\\MATH";//先生
            //ローカルに数学フォルダがあったら
            if (Directory.Exists(MATHFolder))
            {
                //数学DATAフォルダを作る
                string UserPath1 = this.textBoxFolder.Text + "\\SysavelDB\\" + this.textBoxId.Text + "\\MATH";
                // Data target, e.g. <chosen folder>\SysavelDB\Suzuki\MATH. Each subject is set up
                // only when LocalPath\SysavelES\<subject> exists; with neither subject present,
                // only the dictionary and settings files change.
                if (!Directory.Exists(UserPath1))
                {
                    Directory.CreateDirectory(UserPath1);
                }
                // The wait cursor is reset only at the end, after DbMarge succeeds.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                //数学DATAフォルダコピーする(共有->使用者)
                string NetworkDataFolder = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\SysavelES\\MATH";//先生
                //ユーザパスにフォルダがなかったら
                if (!Directory.Exists(UserPath1))
                {
                    //数学DATAフォルダを作る
                    Directory.CreateDirectory(UserPath1);
                }

                // Shared Data goes into the user's folder with overwrite, then the shared DB goes
                // into the local <SysavelRoot>\SysavelES\MATH\<ID> below.
                CopyDirectory(NetworkDataFolder + "\\Data\\", UserPath1 + "\\", true);

                //数学DBフォルダ
                string folderMathDB = ClsDB.GetSysavelRoot() + "\\SysavelES\\MATH\\" + userID;
                if (!Directory.Exists(folderMathDB))
                {
                    Directory.CreateDirectory(folderMathDB);
                }

                //数学DB(共有->ローカル)
                CopyDirectory(NetworkDataFolder + "\\DB\\", folderMathDB + "\\", true);
            }

            //理科
            string SCIENCEFolder = Globals.ThisAddIn.LocalPath + "\\SysavelES\\SCIENCE";//先生
            //ローカルに理科フォルダがあったら
            if (Directory.Exists(SCIENCEFolder))
            {
                //理科DATAフォルダを作る
                string UserPath1 = this.textBoxFolder.Text + "\\SysavelDB\\" + this.textBoxId.Text + "\\SCIENCE";
                // Same steps as for MATH, using the SCIENCE folders.
                if (!Directory.Exists(UserPath1))
                {
                    Directory.CreateDirectory(UserPath1);
                }
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                //理科DATAフォルダコピーする(共有->使用者)
                string NetworkDataFolder = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\SysavelES\\SCIENCE";//先生
                //ユーザパスにフォルダがなかったら
                if (!Directory.Exists(UserPath1))
                {
                    //理科DATAフォルダを作る
                    Directory.CreateDirectory(UserPath1);
                }

                CopyDirectory(NetworkDataFolder + "\\Data\\", UserPath1 + "\\", true);
                //理科DBフォルダ
                string folderSCIDB = ClsDB.GetSysavelRoot() + "\\SysavelES\\SCIENCE\\" + userID;
                // Local SCIENCE DB for this user, created before the shared DB is copied in.
                if (!Directory.Exists(folderSCIDB))
                {
                    Directory.CreateDirectory(folderSCIDB);
                }

                //理科DB(共有->ローカル)
                CopyDirectory(NetworkDataFolder + "\\DB\\", folderSCIDB + "\\", true);

            }

            //ローカルの使用者リストに加える
            Globals.ThisAddIn.UsersDic.Add(userID, userName);

            //使用者設定フォルダのパスを作成(1番上)
            //ファイル名を使用者Noにする
            string txtSetting = userID + ".txt";

            //グローバル変数に代入
            Globals.ThisAddIn.UserID = userID;
            // All globals name the new user before the two SetSettei calls, which write
            // settings.txt and then the new <ID>.txt.
            Globals.ThisAddIn.UserPath = userPath;
            Globals.ThisAddIn.CurrentKyokaID = currentKyokaID;
            Globals.ThisAddIn.UserName = userName;
            Globals.ThisAddIn.UserID = userID;

            //使用者設定ファイルを書き直す
            ClsDB.SetSettei("settings.txt");
            //使用者設定ファイルを追加する
            ClsDB.SetSettei(txtSetting);

            //マージ
            string ret = ClsDB.DbMarge();
            // If the merge fails, the user stays added and the form stays open.
            if (ret != "")
            {
                MessageBox.Show(ret);
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;

            string MessageText;
            MessageText = "使用者「" + userName + "(" + userID + ")」を追加しました！";
            MessageBox.Show(MessageText);

            // The form closes only after a successful merge.
            this.Close();

        }

        //フォルダ階層ごとコピー(指定したフォルダの中のフォルダもコピー:隠しファイルもコピー)：再帰
        private void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite)
        {
            // Any exception ends the whole copy at that point with a message box, and the caller
            // goes on as though the copy completed.
            try
            {
                //コピー先のディレクトリがなければ作成する
                if (System.IO.Directory.Exists(stDestPath) == false)
                {
                    // A new destination folder gets the source folder's attributes without
                    // ReadOnly. It also forces bOverwrite to true, so a freshly made folder
                    // receives the files even when the caller passed false.
                    System.IO.Directory.CreateDirectory(stDestPath);
                    System.IO.File.SetAttributes(stDestPath,
                    System.IO.File.GetAttributes(stSourcePath) & ~System.IO.FileAttributes.ReadOnly);
                    bOverwrite = true;
                }

                //ファイルのコピー
                if (bOverwrite)
                {

                    System.IO.Directory.GetFiles(stSourcePath);
                    int succCnt = 0;
                    int errCnt = 0;
                    bool isErr = false;

                    // Any path containing Thumbs.db is skipped.
                    foreach (string stFileName in System.IO.Directory.GetFiles(stSourcePath))
                    {
                        //Thumbs.db形式はエラー起こしやすいのでコピー対象から除外
                        if (!(stFileName.Contains("Thumbs.db")))
                        {
                            succCnt++;

                            string saki = System.IO.Path.Combine(stDestPath, System.IO.Path.GetFileName(stFileName));

                            // Each file gets up to six tries: errCnt counts attempts and the loop
                            // repeats while it is ≤ 5 and the last copy failed. A file failing
                            // every time is tried at errCnt 0 through 5, then the loop ends
                            // without raising.
                            errCnt = 0;
                            isErr = false;
                            do
                            {
                                try
                                {
                                    isErr = false;
                                    System.IO.File.Copy(stFileName, saki, true);
                                }
                                catch
                                {
                                    isErr = true;
                                }
                                errCnt++;
                            } while (errCnt <= 5 && isErr != false);


                            //ファイルの属性を取得してから、ReadOlnt属性を外す
                            System.IO.FileAttributes FileAttributes = System.IO.File.GetAttributes(stFileName);
                            // The destination path is rebuilt by replacing the source prefix, e.g.
                            // source ...\Data\, destination ...\MATH\ and file ...\Data\a.txt give
                            // ...\MATH\a.txt.
                            string stAttrPath = stFileName.Replace(stSourcePath, stDestPath);
                            System.IO.File.SetAttributes(stAttrPath, FileAttributes & ~System.IO.FileAttributes.ReadOnly);
                        }
                    }
                }

                //ディレクトリのコピー（再帰を使用）
                foreach (string stDir in System.IO.Directory.GetDirectories(stSourcePath))
                {
                    // Subfolders recurse with overwrite forced to true, whatever flag the
                    // top-level call received.
                    string stNextDestDir = System.IO.Path.Combine(stDestPath, System.IO.Path.GetFileName(stDir));
                    CopyDirectory(stDir, stNextDestDir, true);//再呼び出し
                }
            }
            catch (Exception e)
            {
                // Errors from nested calls are caught and shown at their own level, so a sibling
                // folder can still be copied after one fails.
                MessageBox.Show(e.Message);
            }
        }

        //フォルダ階層ごと削除(指定したフォルダの中のフォルダも削除)：再帰
        private void DeleteDirectory(string stSourcePath)
        {
            try
            {
                string SecurityUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;

                //ファイルを消す
                foreach (string stFileName in System.IO.Directory.GetFiles(stSourcePath))
                {
                    try
                    {
                        ClsDB.AddFileSecurity(stFileName, SecurityUser, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                        // A failure on one file is swallowed, so the remaining files are still
                        // attempted.
                        System.IO.File.Delete(stFileName);
                    }
                    catch
                    {

                    }

                }

                //フォルダを消す（再帰を使用）
                foreach (string stDir in System.IO.Directory.GetDirectories(stSourcePath))
                {
                    // Each child is emptied first because Directory.Delete without recursion needs
                    // an empty folder; a leftover file makes it throw, which ends this level. The
                    // top folder itself is never deleted.
                    DeleteDirectory(stDir);
                    System.IO.Directory.Delete(stDir);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

    }
}
