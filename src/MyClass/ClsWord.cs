/*
 * Tracks the Word documents the add-in opened and their task panes, and registers questions,
 * prints, templates and name columns as files plus rows in SQL Server Compact databases. Question
 * and print saves find their document through the pane title. All save paths check whether the
 * shared working database is locked, copy the document with SaveCopy, then write previews and
 * rows. They return 0 on success, -9 when the user stops or input is refused, and -1 on failure.
 * Question and print saves finish with ClsDB.DbMargeCurennt.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using CalriTix.UserForms;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTix.MyClass
{
    /// <summary>
    /// アドインが開いたWord文書と作業ウィンドウの管理、
    /// 問題・プリント・書式・名前欄のデータベース登録
    /// </summary>
    public static partial class ClsWord
    {
        /// <summary>
        /// Passed by reference for every optional SaveAs parameter in SaveCopy so that Word uses
        /// its defaults.
        /// </summary>
        static object MISSING = System.Reflection.Missing.Value;

        #region 文書と作業ウィンドウの管理

        //文書を登録して作業ウィンドウを表示する
        public static Microsoft.Office.Tools.CustomTaskPane AddCustomPane(Word.Document doc, UserControl control, string panelName)
        {
            // Both lists are appended together, so the same index pairs a document name with its
            // pane title. GetPanelName, GetMyDocument and DeleteCustomPanes depend on this
            // pairing.
            Globals.ThisAddIn.DocumentsList.Add(doc.Name);
            Globals.ThisAddIn.ControlsList.Add(panelName);

            // Panes are found later only by title string. If several panes share a title, GetPane
            // returns the first and DeleteCustomPanes removes all of them.
            Microsoft.Office.Tools.CustomTaskPane pane = Globals.ThisAddIn.CustomTaskPanes.Add(control, panelName);
            pane.Visible = true;
            return pane;
        }

        //アドインで開いた文書か
        public static bool IsMyDocument(string docName)
        {
            // Matches on Document.Name only, which is the file name without its folder.
            return Globals.ThisAddIn.DocumentsList.Contains(docName);
        }

        //文書に対応する作業ウィンドウ名（なければnull）
        public static string GetPanelName(string docName)
        {
            // IndexOf gives the first matching name, and the ControlsList entry at that index is
            // the pane title registered with it.
            int i = Globals.ThisAddIn.DocumentsList.IndexOf(docName);
            if (i < 0)
            {
                return null;
            }
            return Globals.ThisAddIn.ControlsList[i];
        }

        //閉じた文書の作業ウィンドウを削除する
        public static void DeleteCustomPanes(string docName)
        {
            string panelName = GetPanelName(docName);
            if (panelName == null)
            {
                return;
            }

            Microsoft.Office.Tools.CustomTaskPaneCollection panes = Globals.ThisAddIn.CustomTaskPanes;
            // Walks backwards because Remove shrinks the collection; walking forwards would skip
            // the pane after each one removed.
            for (int i = panes.Count - 1; i >= 0; i--)
            {
                Microsoft.Office.Tools.CustomTaskPane pane = panes[i];
                if (pane.Title != panelName)
                {
                    continue;
                }
                // The add-in's cached pane references are cleared when they point at the pane
                // being removed, so they never refer to a removed pane.
                if (pane == Globals.ThisAddIn.myCustomTaskPane) Globals.ThisAddIn.myCustomTaskPane = null;
                if (pane == Globals.ThisAddIn.myCustomTaskPane2) Globals.ThisAddIn.myCustomTaskPane2 = null;
                panes.Remove(pane);
            }

            // GetPanelName has already found the name, so n is not negative. Removing the same
            // index from both lists keeps them paired.
            int n = Globals.ThisAddIn.DocumentsList.IndexOf(docName);
            Globals.ThisAddIn.DocumentsList.RemoveAt(n);
            Globals.ThisAddIn.ControlsList.RemoveAt(n);
        }

        //プリント文書を編集中か
        public static bool IsPrintEditing()
        {
            // A registered document counts as a print only when プリント appears in its name.
            foreach (Word.Document doc in Globals.ThisAddIn.Application.Documents)
            {
                if (IsMyDocument(doc.Name) && doc.Name.Contains("プリント"))
                {
                    return true;
                }
            }
            return false;
        }

        //作業ウィンドウ名から作業ウィンドウを取得
        private static Microsoft.Office.Tools.CustomTaskPane GetPane(string panelName)
        {
            // Compares titles exactly; returns null when no pane has this title.
            foreach (Microsoft.Office.Tools.CustomTaskPane pane in Globals.ThisAddIn.CustomTaskPanes)
            {
                if (pane.Title == panelName)
                {
                    return pane;
                }
            }
            return null;
        }

        //作業ウィンドウ名から登録した文書を取得
        private static Word.Document GetMyDocument(string panelName)
        {
            // Maps the pane title back to a document name through the paired lists, then searches
            // the open documents for it. Returns null if the title is unknown or the document is
            // no longer open.
            int i = Globals.ThisAddIn.ControlsList.IndexOf(panelName);
            if (i < 0)
            {
                return null;
            }
            string docName = Globals.ThisAddIn.DocumentsList[i];
            foreach (Word.Document doc in Globals.ThisAddIn.Application.Documents)
            {
                if (doc.Name == docName)
                {
                    return doc;
                }
            }
            return null;
        }

        #endregion

        #region 問題の登録

        //問題をデータベースに登録する　戻り：0 成功、-9 中止、その他 失敗
        public static int SaveQuestion(string panelName)
        {
            // The type of control in the pane decides which path runs: UserControl_UpdateQuestion
            // delegates to its own Save, and UserControl_MakeQuestion continues below.
            Microsoft.Office.Tools.CustomTaskPane pane = GetPane(panelName);
            Word.Document doc = GetMyDocument(panelName);
            //変更中の自分の問題は作業ウィンドウの保存で登録する
            if (pane != null && pane.Control is UserControl_UpdateQuestion)
            {
                ((UserControl_UpdateQuestion)pane.Control).Save();
                // Returns -9 after delegating, so none of the file or database work below runs.
                return -9;
            }
            UserControl_MakeQuestion uc = (pane == null) ? null : pane.Control as UserControl_MakeQuestion;
            if (uc == null || doc == null)
            {
                // Returns -1 when there is no pane, the pane holds another control type, or its
                // document is not open.
                return -1;
            }

            //入力チェック（メッセージは表示済み）
            if (uc.NyuryokuCheck() != 0)
            {
                return -9;
            }

            string strKyokaID = uc.GetKyokaID();
            string strTitle = uc.GetTitle().Trim();
            // The title is trimmed first, so a title made only of spaces also counts as empty.
            if (strTitle == "")
            {
                MessageBox.Show("タイトルを入力してください！");
                return -9;
            }

            string strCategory;
            try
            {
                strCategory = uc.GetCategory();
            }
            catch
            {
                // Any exception from GetCategory falls back to category code "0".
                strCategory = "0";
            }

            //他のユーザーが使用中のとき
            if (IsDbInUse(strKyokaID))
            {
                // IsDbInUse has already shown its message.
                return -9;
            }

            // Reset on every save and set again only after the backup below, so the flag reflects
            // this save alone.
            Globals.ThisAddIn.OverWrite_F = false;

            string strID;
            // A duplicate title selects overwrite mode and reuses the existing ID; otherwise
            // GetMondaiID2 issues a new ID.
            bool blnOverWrite = (ClsDB.IsQuestionTitleDuplicat(strKyokaID, strTitle) != null);
            if (blnOverWrite)
            {
                //同じタイトルの問題があるとき：マイデータなら上書き
                strID = ClsDB.GetQuestionIDFromTitle(strKyokaID, strTitle);
                // Only data that IsMyMondai confirms as the user's own can be overwritten; any
                // other data with the same title forces the user to change the title.
                if (!ClsDB.IsMyMondai(strKyokaID, strID, 1))
                {
                    MessageBox.Show("同じタイトルの収録データがあります！" + Environment.NewLine + "タイトルを変更してください。");
                    return -9;
                }

                DialogResult result = MessageBox.Show("同じタイトルの問題が登録されています。" + Environment.NewLine + "上書きしますか？", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return -9;
                }
            }
            else
            {
                //マイデータのID
                strID = ClsDB.GetMondaiID2(strKyokaID, 2, 1);
            }
            // The target folder is the subject's question folder plus a subfolder that
            // GetSaveFolder chooses from the ID.
            string strFolder = ClsDB.GetPathNameNew(strKyokaID, "question", true) + @"\" + ClsDB.GetSaveFolder(strID);

            if (blnOverWrite)
            {
                //以前のファイルを退避（失敗時は呼び出し元がTEMP\BACKから戻す）
                BackupFiles(strFolder, strID);
                // Set after BackupFiles, so OverWrite_ID names the question whose old files now
                // sit in the backup folder.
                Globals.ThisAddIn.OverWrite_F = true;
                Globals.ThisAddIn.OverWrite_ID = strID;
            }

            //問題・解説・解答のXMLとプレビュー
            string strDocx = ClsDB.GetSettings("TempFolder") + @"\" + strID + ".docx";
            // The working copy is saved as ID.docx in the temp folder. Each section's preview
            // below is built with that path.
            try
            {
                if (!Directory.Exists(strFolder))
                {
                    Directory.CreateDirectory(strFolder);
                }
                // SaveCopy saves the document again under its own name in the temp folder, so the
                // open document does not stay pointing at the ID.docx copy.
                SaveCopy(doc, strDocx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return -1;
            }

            int retcode = 0;
            // The section number picks the file suffix: section 1 is Que; section 2 is Ans for
            // MATH and Col otherwise; section 3 is XXX for MATH and Ans otherwise; any later
            // section is XXX. For example, ID X in MATH gives X-Que.xml and X-Ans.xml.
            for (int numSection = 1; numSection <= doc.Sections.Count; numSection++)
            {
                try
                {
                    string strKubun;
                    switch (numSection)
                    {
                        case 1:
                            strKubun = "Que";
                            break;
                        case 2:
                            strKubun = (strKyokaID == "MATH") ? "Ans" : "Col";
                            break;
                        case 3:
                            strKubun = (strKyokaID == "MATH") ? "XXX" : "Ans";
                            break;
                        default:
                            strKubun = "XXX";
                            break;
                    }

                    Word.Range rng = doc.Sections[numSection].Range;
                    // Sections with five or fewer characters of text get no XML, but a preview is
                    // still attempted for them.
                    if (rng.Text.Length > 5)
                    {
                        StreamWriter sw = new StreamWriter(strFolder + @"\" + strID + "-" + strKubun + ".xml", false);
                        sw.Write(rng.WordOpenXML);
                        sw.Close();
                    }

                    string strIdName = strID + "-" + strKubun;
                    // Old page PNGs for this suffix are removed first. Otherwise a longer earlier
                    // version, say three pages, would leave a stale third page beside a new
                    // two-page preview.
                    DeleteFiles(strFolder, strIdName + "-*.png");
                    try
                    {
                        CreateQuestionPreview(strDocx, strFolder, strIdName, strKyokaID, numSection);
                    }
                    catch
                    {
                        // A preview failure only shows a message. It does not change retcode, so
                        // the save continues.
                        MessageBox.Show(strDocx + " プレビュー作成エラー！");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // An exception marks the save as failed, but the loop still processes the
                    // remaining sections before returning -1.
                    retcode = -1;
                }
            }
            if (retcode != 0)
            {
                return retcode;
            }

            //データベース（作業用Repository）
            try
            {
                // The database steps run in order: the question row, removal of old property and
                // list rows, the new property rows, then the grid table. The first non-zero result
                // returns -1, and steps already done stay in place.
                if (QuestionSave(strKyokaID, strID, strTitle, strCategory) != 0)
                {
                    return -1;
                }

                //以前のプロパティと一覧を削除して登録
                if (ClsDB.DeleteQuestionList(strKyokaID, strID, 1) != 0)
                {
                    return -1;
                }
                // Each key is a control's Tag, and each value is its text, or the checked item
                // names.
                foreach (KeyValuePair<string, string> kv in GetProperties(uc.GetFlowPanel()))
                {
                    if (ClsDB.PropertySave2(strKyokaID, strID, kv.Key, kv.Value) != 0)
                    {
                        return -1;
                    }
                }

                if (ClsDB.UppdateGridTbl(strKyokaID, strID, 1) != 0)
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return -1;
            }

            //マイデータを自分用Repositoryへ
            ClsDB.DbMargeCurennt();

            // Reached only when no section threw and every database step returned 0.
            return 0;
        }

        //questionsテーブルに登録（マイデータ）
        private static int QuestionSave(string strKyokaID, string strID, string strTitle, string strCategory)
        {
            int result = 0;
            // The row count for this ID is read before this connection opens and decides between
            // INSERT and UPDATE.
            bool blnNew = (ClsDB.GetQuestionsCount(strKyokaID, strID) == 0);

            using (SqlCeConnection con = new SqlCeConnection(ClsDB.GetConnectStringKyoka(strKyokaID)))
            {
                try
                {
                    con.Open();

                    string query;
                    // The UPDATE uses all four shared parameters. @MYFLG, @CREATED and @FILENAME
                    // are added only for the INSERT.
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@ID", strID),
                        new SqlCeParameter("@TITLE", strTitle),
                        new SqlCeParameter("@CATEGORY", strCategory),
                        new SqlCeParameter("@MODIFIED", DateTime.Now)
                    };
                    if (blnNew)
                    {
                        // New rows are flagged マイデータ, get file name ID.docx and uppdate = 1. The
                        // UPDATE also sets uppdate back to 1.
                        query = @"INSERT INTO questions (id, title, category_code, my_flg, created, modified, filename, uppdate) 
                        VALUES (@ID, @TITLE, @CATEGORY, @MYFLG, @CREATED, @MODIFIED, @FILENAME, 1)";
                        param.Add(new SqlCeParameter("@MYFLG", "マイデータ"));
                        param.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                        param.Add(new SqlCeParameter("@FILENAME", strID + ".docx"));
                    }
                    else
                    {
                        query = @"UPDATE questions  
                        SET title = @TITLE, category_code = @CATEGORY, modified = @MODIFIED, uppdate = 1
                        Where id = @ID";
                    }

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException err)
                {
                    // SQL errors are shown and turned into -1. Other exceptions reach the catch in
                    // SaveQuestion.
                    MessageBox.Show(err.Message);
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        //作業ウィンドウのプロパティ入力値（Tag：property_typesのID）
        //ラジオボタン・チェックボックスの組はチェックした項目名（複数のときは「|」区切り）
        private static Dictionary<string, string> GetProperties(FlowLayoutPanel flPnl)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (Control cntrl in flPnl.Controls)
            {
                // A nested panel is read one level deep. Only checked radio buttons or check boxes
                // with a Tag count, and names under the same Tag are joined in control order. For
                // example, checked boxes A then B with Tag 5 give "A|B".
                if (cntrl is FlowLayoutPanel)
                {
                    foreach (Control cntrlChild in cntrl.Controls)
                    {
                        bool blnChecked = (cntrlChild is RadioButton && ((RadioButton)cntrlChild).Checked)
                            || (cntrlChild is CheckBox && ((CheckBox)cntrlChild).Checked);
                        if (!blnChecked || cntrlChild.Tag == null)
                        {
                            continue;
                        }
                        string strTag = cntrlChild.Tag.ToString();
                        values[strTag] = values.ContainsKey(strTag) ? values[strTag] + "|" + cntrlChild.Text : cntrlChild.Text;
                    }
                }
                else if ((cntrl is TextBox || cntrl is ComboBox) && cntrl.Tag != null)
                {
                    // Top-level text and combo boxes store their text directly, and a later
                    // control with the same Tag replaces the earlier value. Untagged controls and
                    // other types are ignored.
                    values[cntrl.Tag.ToString()] = cntrl.Text;
                }
            }
            return values;
        }

        //上書き前の問題ファイル（ID-*）をTEMP\BACKへ退避する
        private static void BackupFiles(string strFolder, string strID)
        {
            string strBack = ClsDB.GetSettings("TempFolder") + @"\BACK";
            if (!Directory.Exists(strBack))
            {
                Directory.CreateDirectory(strBack);
            }
            // The backup folder is emptied first, so it holds only the files from this overwrite.
            DeleteFiles(strBack, "*.*");

            if (!Directory.Exists(strFolder))
            {
                return;
            }
            // Each ID-* file, covering the section XML and preview PNGs, is copied into the backup
            // folder with overwrite, then the whole set is removed from the question folder.
            foreach (string s in Directory.GetFiles(strFolder + @"\", strID + "-*"))
            {
                try
                {
                    File.Copy(s, strBack + @"\" + Path.GetFileName(s), true);
                }
                catch
                {
                }
            }
            DeleteFiles(strFolder, strID + "-*");
        }

        #endregion

        #region プリントの登録

        //プリントをデータベースに登録する　戻り：0 成功、-9 中止、その他 失敗
        public static int SavePrint(string panelName)
        {
            // Unlike SaveQuestion, the subject comes from ClsDB.GetKyokaID. The title, ID,
            // category, template, name columns and question list come from state held on the
            // add-in.
            Word.Document doc = GetMyDocument(panelName);
            if (doc == null)
            {
                return -1;
            }

            string strKyokaID = ClsDB.GetKyokaID();
            string strTitle = Globals.ThisAddIn.PrintTitle;
            if (string.IsNullOrEmpty(strTitle))
            {
                MessageBox.Show("プリントのタイトルを入力してください！");
                return -9;
            }

            //他のユーザーが使用中のとき
            if (IsDbInUse(strKyokaID))
            {
                return -9;
            }

            //新規のときIDを採番（同じタイトルのマイプリントは上書き）
            string strID = Globals.ThisAddIn.PrintID;
            // A null PrintID means no ID has been assigned yet. Once a save succeeds, PrintID is
            // set at the end, and later saves reuse it without the title check.
            if (strID == null)
            {
                if (ClsDB.IsPrintTitleDuplicat(strKyokaID, strTitle) != null)
                {
                    strID = ClsDB.GetPrintIDFromTitle(strKyokaID, strTitle);
                    if (!ClsDB.IsMyPrint(strKyokaID, strID, 1))
                    {
                        MessageBox.Show("同じタイトルの収録プリントがあります！" + Environment.NewLine + "タイトルを変更してください。");
                        return -9;
                    }

                    DialogResult result = MessageBox.Show("同じタイトルのプリントが登録されています。" + Environment.NewLine + "上書きしますか？", "確認",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return -9;
                    }
                }
                else
                {
                    // Issues a new ID when no print has this title.
                    strID = ClsDB.GetPrintID2(strKyokaID, 2, 1);
                }
            }

            try
            {
                //プリント原本とプレビュー
                string strFolder = ClsDB.GetPathNameNew(strKyokaID, "my_print", true) + @"\" + ClsDB.GetSaveFolder(strID);
                if (!Directory.Exists(strFolder))
                {
                    Directory.CreateDirectory(strFolder);
                }
                // Unlike questions, the print document itself is kept in its folder as ID.docx.
                string strDocx = strFolder + @"\" + strID + ".docx";
                SaveCopy(doc, strDocx);

                //プレビュー（管理メニューのプリントプレビュー作成：アクティブ文書から）
                DeleteFiles(strFolder, strID + "-Prn-*.png");
                try
                {
                    // The preview form works from the active document, so this document is
                    // activated before the form is created.
                    doc.Activate();
                    using (Form_KanriMenu frmKanri = new Form_KanriMenu())
                    {
                        frmKanri.CreatePrintPreview(strFolder, strID + "-Prn", strDocx, strKyokaID);
                    }
                }
                catch
                {
                    // XPS変換（WPF）が使えないときもプリントは登録する
                }

                //データベース（作業用Repository）
                if (PrintSave(strKyokaID, strID, strTitle) != 0)
                {
                    return -1;
                }
                if (ClsDB.DeletePrintList(strKyokaID, strID, 1) != 0)
                {
                    return -1;
                }
                // Each question ID in MondaiList is written with its 1-based position. For
                // example, a list of three IDs gives positions 1, 2 and 3.
                for (int i = 0; i < Globals.ThisAddIn.MondaiList.Count; i++)
                {
                    if (ClsDB.WritePrintList(strKyokaID, strID, Globals.ThisAddIn.MondaiList[i], i + 1, 1) != 0)
                    {
                        return -1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return -1;
            }

            //マイデータを自分用Repositoryへ
            ClsDB.DbMargeCurennt();

            // Set only after every step succeeded, so a failed first save leaves PrintID null and
            // the next attempt runs the title check again.
            Globals.ThisAddIn.PrintID = strID;
            return 0;
        }

        //printsテーブルに登録（マイデータ）
        private static int PrintSave(string strKyokaID, string strID, string strTitle)
        {
            int result = 0;
            // INSERT when no prints row has this ID, otherwise UPDATE.
            bool blnNew = (ClsDB.GetPrintsCount(strKyokaID, strID) == 0);

            // The template ID and the three name column IDs are resolved before the connection
            // opens. A null template ID or category is sent as DBNull.
            string strTemplateID = ClsDB.GetPTemplateID(strKyokaID, Globals.ThisAddIn.PrintTemplate, 1);
            string strNameID = GetNameColumnID(strKyokaID, Globals.ThisAddIn.PrintNameColumnQ);
            string strNameColID = GetNameColumnID(strKyokaID, Globals.ThisAddIn.PrintNameColumnC);
            string strNameAnsID = GetNameColumnID(strKyokaID, Globals.ThisAddIn.PrintNameColumnA);

            using (SqlCeConnection con = new SqlCeConnection(ClsDB.GetConnectStringKyoka(strKyokaID)))
            {
                try
                {
                    con.Open();

                    string query;
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@ID", strID),
                        new SqlCeParameter("@TITLE", strTitle),
                        new SqlCeParameter("@CATEGORY", (object)Globals.ThisAddIn.PrintCategry ?? DBNull.Value),
                        new SqlCeParameter("@TEMPLATEID", (object)strTemplateID ?? DBNull.Value),
                        new SqlCeParameter("@NAMEID", strNameID),
                        new SqlCeParameter("@NAMECOL", strNameColID),
                        new SqlCeParameter("@NAMEANS", strNameAnsID),
                        new SqlCeParameter("@MODIFIED", DateTime.Now)
                    };
                    if (blnNew)
                    {
                        query = @"INSERT INTO prints (id, title, directory_code, category_code, template_id, name_id, my_flg, created, modified, filename, name_col_id, name_ans_id) 
                        VALUES (@ID, @TITLE, @DIRECTORY, @CATEGORY, @TEMPLATEID, @NAMEID, @MYFLG, @CREATED, @MODIFIED, @FILENAME, @NAMECOL, @NAMEANS)";
                        // New prints always get directory code default and the マイデータ flag. The
                        // UPDATE leaves the directory, flag, creation time and file name
                        // unchanged.
                        param.Add(new SqlCeParameter("@DIRECTORY", "default"));
                        param.Add(new SqlCeParameter("@MYFLG", "マイデータ"));
                        param.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                        param.Add(new SqlCeParameter("@FILENAME", strID + ".docx"));
                    }
                    else
                    {
                        query = @"UPDATE prints  
                        SET title = @TITLE, category_code = @CATEGORY, template_id = @TEMPLATEID,
                            name_id = @NAMEID, name_col_id = @NAMECOL, name_ans_id = @NAMEANS, modified = @MODIFIED
                        Where id = @ID";
                    }

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        //タイトル・名前欄のID（未登録は「指定なし」1000）
        private static string GetNameColumnID(string strKyokaID, string strNameColumn)
        {
            // A null column name is looked up as 指定なし, and a null result gives the fixed fallback
            // ID.
            string strID = ClsDB.GetPNamesID(strKyokaID, strNameColumn ?? "指定なし", 1);
            return strID ?? "1000";
        }

        #endregion

        #region 書式・名前欄の登録

        //書式の文書を登録する　戻り：0 成功、-9 中止、その他 失敗
        public static int SaveTemplate()
        {
            return SaveTemplatesNames("templates", 1);
        }

        //タイトル・名前欄の文書を登録する　戻り：0 成功、-9 中止、その他 失敗
        public static int SaveNameColumn()
        {
            return SaveTemplatesNames("names", 2);
        }

        //書式(sw=1)・名前欄(sw=2)を自分用と作業用のRepositoryとフォルダに登録する
        private static int SaveTemplatesNames(string strTable, int sw)
        {
            //作成時のテンポラリ保存
            if (Globals.ThisAddIn.DocumentSave_F)
            {
                // Returns 0 and registers nothing while DocumentSave_F is set, as it is during
                // SaveCopy.
                return 0;
            }

            string strTitle = Globals.ThisAddIn.NamesTitle;
            if (string.IsNullOrEmpty(strTitle))
            {
                MessageBox.Show("名前を入力してください！");
                return -9;
            }

            string strKyokaID = ClsDB.GetKyokaID();
            string strUserID = Globals.ThisAddIn.UserID;
            // The file is saved in the user's own folder and copied to the shared subject folder.
            // The database path starts with the literal {root} token instead of the real root, for
            // example {root}\…\templates\A.docx for title A.
            string strKyokaFolder = ClsDB.GetSysavelRoot() + @"\SysavelES\" + strKyokaID;
            string strFile = strTitle + ".docx";
            string strPath = @"{root}\SysavelES\" + strKyokaID + @"\" + strTable + @"\" + strFile;
            string strMyFolder = strKyokaFolder + @"\" + strUserID + @"\" + strTable;
            string strFolder = strKyokaFolder + @"\" + strTable;

            try
            {
                if (!Directory.Exists(strMyFolder)) Directory.CreateDirectory(strMyFolder);
                if (!Directory.Exists(strFolder)) Directory.CreateDirectory(strFolder);

                // Saves the active document rather than one found through a pane title.
                SaveCopy(Globals.ThisAddIn.Application.ActiveDocument, strMyFolder + @"\" + strFile);
                File.Copy(strMyFolder + @"\" + strFile, strFolder + @"\" + strFile, true);

                //名前欄はプレビュー（名前-0.png）も
                if (sw == 2)
                {
                    string strName = strTitle + "-0.png";
                    try
                    {
                        // The preview is built from the file just saved in the user folder. Only
                        // title-0.png is copied to the shared folder, and only if the preview
                        // produced it.
                        CreateQuestionPreview(strMyFolder + @"\" + strFile, strMyFolder, strTitle, strKyokaID, 1);
                    }
                    catch
                    {
                        MessageBox.Show(strFile + " プレビュー作成エラー！");
                    }
                    if (File.Exists(strMyFolder + @"\" + strName))
                    {
                        File.Copy(strMyFolder + @"\" + strName, strFolder + @"\" + strName, true);
                    }
                }

                //名前を変えたときは、元の登録（ID）の名前とパスを変え、元の文書を削除する
                string strOldTitle = Globals.ThisAddIn.OldTitleName;
                string strOldPath = Globals.ThisAddIn.OldWordName;
                // A rename is any exact difference between the old and new titles, so a change of
                // letter case alone counts.
                bool blnRename = strOldTitle != null && strOldTitle != strTitle;

                // The user database is updated first, then the subject database. Each is renamed
                // or inserted on its own, and a -1 from either stops the method with -1.
                string[] arrConn = { ClsDB.GetConnectStringUser(strKyokaID, strUserID), ClsDB.GetConnectStringKyoka(strKyokaID) };
                foreach (string strConn in arrConn)
                {
                    // If the rename updated at least one row, the existing ID is kept and nothing
                    // is inserted. With zero rows updated, the method falls through to the
                    // existence check and insert.
                    int numRenamed = blnRename ? TemplatesNamesRename(strConn, strTable, strOldTitle, strOldPath, strTitle, strPath) : 0;
                    if (numRenamed < 0)
                    {
                        return -1;
                    }
                    if (numRenamed > 0)
                    {
                        continue;
                    }
                    // No insert when a row with this title and path already exists, so saving
                    // again does not duplicate rows.
                    if (ClsDB.IsNameTitleExist(strConn, strTitle, strPath, sw))
                    {
                        continue;
                    }
                    // The new id and sort value are read on this connection, so each database
                    // numbers its own rows.
                    string strNewID = (sw == 1) ? ClsDB.GetTemplatesID2(strConn, "id") : ClsDB.GetNamesID2(strConn, "id");
                    string strSort = (sw == 1) ? ClsDB.GetTemplatesID2(strConn, "sort") : ClsDB.GetNamesID2(strConn, "sort");
                    if (TemplatesNamesSave(strConn, strTable, strNewID, strTitle, strPath, strSort) != 0)
                    {
                        return -1;
                    }
                }

                //元の文書（名前欄はプレビューも）を削除する。大文字・小文字だけの違いは同じファイルなので残す
                if (blnRename && !string.Equals(strOldTitle, strTitle, StringComparison.OrdinalIgnoreCase))
                {
                    // The old file name is whatever follows the last backslash of the stored path.
                    // That file and its -0.png preview are removed from both folders.
                    string strOldFile = strOldPath.Substring(strOldPath.LastIndexOf('\\') + 1);
                    foreach (string strDir in new string[] { strMyFolder, strFolder })
                    {
                        DeleteFiles(strDir, strOldFile);
                        DeleteFiles(strDir, Path.ChangeExtension(strOldFile, null) + "-0.png");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return -1;
            }
            return 0;
        }

        //templates・namesテーブルに登録
        private static int TemplatesNamesSave(string strConn, string strTable, string strID, string strTitle, string strPath, string strSort)
        {
            int result = 0;
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    // The table name is joined into the SQL because a table name cannot be a
                    // parameter. The only caller passes "templates" or "names".
                    string query = "INSERT INTO " + strTable + " (id, title, path, sort, created, modified)" +
                        " VALUES (@ID, @TITLE, @PATH, @SORT, @CREATED, @MODIFIED)";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    cmd.Parameters.Add(new SqlCeParameter("@ID", strID));
                    cmd.Parameters.Add(new SqlCeParameter("@TITLE", strTitle));
                    cmd.Parameters.Add(new SqlCeParameter("@PATH", strPath));
                    cmd.Parameters.Add(new SqlCeParameter("@SORT", strSort));
                    cmd.Parameters.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                    cmd.Parameters.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        //templates・namesテーブルの登録の名前とパスを変える（IDはそのまま）　戻り：変えた行数、-1 失敗
        private static int TemplatesNamesRename(string strConn, string strTable, string strOldTitle, string strOldPath, string strTitle, string strPath)
        {
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    // Matches on both the old title and the old path. The affected row count tells
                    // the caller whether an insert is still needed, and a null old path is
                    // compared as an empty string.
                    string query = "UPDATE " + strTable + " SET title = @TITLE, path = @PATH, modified = @MODIFIED" +
                        " WHERE title = @OLDTITLE AND path = @OLDPATH";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    cmd.Parameters.Add(new SqlCeParameter("@TITLE", strTitle));
                    cmd.Parameters.Add(new SqlCeParameter("@PATH", strPath));
                    cmd.Parameters.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                    cmd.Parameters.Add(new SqlCeParameter("@OLDTITLE", strOldTitle));
                    cmd.Parameters.Add(new SqlCeParameter("@OLDPATH", strOldPath ?? ""));
                    return cmd.ExecuteNonQuery();
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    return -1;
                }
            }
        }

        #endregion

        #region 共通

        //文書の複製を保存する（文書はテンポラリフォルダの元の名前に戻す）
        private static void SaveCopy(Word.Document doc, string strPath)
        {
            object fileName = strPath;
            // The document's current name is read before the first SaveAs, because SaveAs renames
            // the open document.
            object fileName2 = ClsDB.GetSettings("TempFolder") + @"\" + doc.Name;
            // The previous flag value is saved and restored in finally, so a nested call or an
            // exception leaves it as it was.
            bool blnSave_F = Globals.ThisAddIn.DocumentSave_F;

            //静的保存：登録処理をしない
            Globals.ThisAddIn.DocumentSave_F = true;
            try
            {
                ((Word._Document)doc).SaveAs(ref fileName, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING);
                ((Word._Document)doc).SaveAs(ref fileName2, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING);
            }
            finally
            {
                // Restoring last means the open document ends up saved under its old name in the
                // temp folder, and the flag matches what it was before the call.
                Globals.ThisAddIn.DocumentSave_F = blnSave_F;
            }
        }

        //作業用Repositoryを他のユーザーが使用中か（使用中はメッセージを表示）
        private static bool IsDbInUse(string strKyokaID)
        {
            // Checks the shared working database under the subject's Current folder. A missing
            // file counts as not in use.
            string strPath = ClsDB.GetSysavelRoot() + @"\SysavelES\" + strKyokaID + @"\Current\Repository.sdf";
            if (!File.Exists(strPath))
            {
                return false;
            }
            try
            {
                // Opening with FileShare.None throws IOException while another process holds the
                // file, and that is taken as in use. The empty using releases the handle at once,
                // and other exception types propagate.
                using (FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                MessageBox.Show("データベースを他のユーザーが使用中です！" + Environment.NewLine + "しばらくしてから登録してください。");
                return true;
            }
            return false;
        }

        //フォルダのファイル（パターン指定）を削除
        private static void DeleteFiles(string strFolder, string strPattern)
        {
            if (!Directory.Exists(strFolder))
            {
                return;
            }
            // Patterns are Directory.GetFiles wildcards; for example, ID-Que-*.png matches every
            // page preview of that section.
            foreach (string s in Directory.GetFiles(strFolder + @"\", strPattern))
            {
                DeleteFile(s);
            }
        }

        //アクセス権限を取得してファイルを削除
        private static void DeleteFile(string strFile)
        {
            // Grants the current Windows user full control before deleting. Any failure, in
            // granting or in deleting, is ignored and the file stays.
            string strCurrentUser = Environment.UserDomainName + "\\" + Environment.UserName;
            try
            {
                ClsDB.AddFileSecurity(strFile, strCurrentUser, FileSystemRights.FullControl, AccessControlType.Allow);
                File.Delete(strFile);
            }
            catch
            {
            }
        }

        #endregion
    }
}
