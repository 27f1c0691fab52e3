/*
 * Lets the user overwrite a stored question with the open Word document, or close the document
 * without saving. On save it empties the temp BACK folder, moves the question's existing "<ID>-"
 * files there, and saves the document twice into the temp folder. It then writes each section's
 * WordOpenXML and rebuilds that section's PNG previews in the question folder. If any section
 * fails, the backed-up files are copied back. strKyokaID is read on Load and chooses both the
 * store path and the section file names, so Load must run before a save.
 */
namespace CalriTix.UserForms
{
    using System;
    using System.Windows.Forms;
    using CalriTix.MyClass;

    public class UserControl_UpdateQuestion : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonEnd;
        /// <summary>
        /// Set on Load from ClsDB.GetKyokaID, passed to every path lookup and preview call, and
        /// compared with "MATH" to name section 2.
        /// </summary>
        private string strKyokaID;
        private string strPanelName;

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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "問題ID";
            this.textBoxID.BackColor = System.Drawing.Color.Lavender;
            this.textBoxID.Location = new System.Drawing.Point(71, 11);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Size = new System.Drawing.Size(96, 19);
            this.textBoxID.TabIndex = 1;
            this.textBoxTitle.BackColor = System.Drawing.Color.Lavender;
            this.textBoxTitle.Location = new System.Drawing.Point(20, 63);
            this.textBoxTitle.Multiline = true;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.ReadOnly = true;
            this.textBoxTitle.Size = new System.Drawing.Size(212, 44);
            this.textBoxTitle.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "タイトル";
            this.buttonSave.Location = new System.Drawing.Point(20, 146);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(113, 32);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "データベース保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonEnd.Location = new System.Drawing.Point(159, 146);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(72, 32);
            this.buttonEnd.TabIndex = 5;
            this.buttonEnd.Text = "閉じる";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.label1);
            this.Name = "UserControl_UpdateQuestion";
            this.Size = new System.Drawing.Size(250, 399);
            this.Load += new System.EventHandler(this.UserControl_UpdateQuestion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The ID in this read-only box is the key for every folder and file name at save time, so
        /// it must be set before the user saves.
        /// </summary>
        public void SetID(string strID)
        {
            this.textBoxID.Text = strID;
        }

        public void SetTitle(string title)
        {
            this.textBoxTitle.Text = title;
        }

        public void SetPanelName(string strTitle)
        {
            this.strPanelName = strTitle;
        }

        public UserControl_UpdateQuestion()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The name is read first because it is needed for DeleteCustomPanes after the document is
        /// closed. Marking the document Saved and closing with wdDoNotSaveChanges stops Word from
        /// prompting. Any failure is swallowed, so the panel may stay open with no message.
        /// </summary>
        private void buttonEnd_Click(object sender, EventArgs e)
        {
            try
            {
                string strName = Globals.ThisAddIn.Application.ActiveDocument.Name;
                Globals.ThisAddIn.Application.ActiveDocument.Saved = true;
                object missing = System.Type.Missing;
                object SaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                ((Microsoft.Office.Interop.Word._Document)Globals.ThisAddIn.Application.ActiveDocument).Close(ref SaveChanges, ref missing, ref missing);
                ClsWord.DeleteCustomPanes(strName);
            }
            catch
            {
            }
        }

        //文書の保存（Ctrl+S）から
        public void Save()
        {
            this.buttonSave_Click(this, EventArgs.Empty);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string strmsg = "データベースに保存しますか？";
            DialogResult result = MessageBox.Show(strmsg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;
            Cursor.Current = Cursors.WaitCursor;
            this.Refresh();
            // The flag stays false while old files are moved and is raised at the end of that
            // step, whether or not it succeeded. Only then can the rollback at the end of this
            // method run.
            Globals.ThisAddIn.OverWrite_F = false;
            int retcode = 0;
            string strID = this.textBoxID.Text;
            try
            {
                string pathNameNew = ClsDB.GetPathNameNew(this.strKyokaID, "question", true);
                string strFolder = ClsDB.GetSaveFolder(strID);
                strFolder = pathNameNew + "\\" + strFolder;
                string strCurrentUser = Environment.UserDomainName + "\\" + Environment.UserName;
                // BACK is emptied first so it holds only this save's backup. Each file gets full
                // control for the current Windows user before deletion, so restricted files can
                // still be removed. Failures are ignored per file.
                string strBack = ClsDB.GetSettings("TempFolder") + "\\BACK";
                foreach (string s in System.IO.Directory.GetFiles(strBack))
                {
                    try
                    {
                        ClsDB.AddFileSecurity(s, strCurrentUser, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                        System.IO.File.Delete(s);
                    }
                    catch
                    {
                    }
                }
                // For ID Q001 the pattern matches files such as "Q001-Que.xml" and
                // "Q001-Que-1.png". Each is copied to BACK and then deleted, so the folder starts
                // empty for this question.
                foreach (string s in System.IO.Directory.GetFiles(strFolder + "\\", strID + "-*"))
                {
                    try
                    {
                        string fileName = System.IO.Path.GetFileName(s);
                        string destFileName = strBack + "\\" + fileName;
                        System.IO.File.Copy(s, destFileName, true);
                        ClsDB.AddFileSecurity(s, strCurrentUser, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                        System.IO.File.Delete(s);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            Globals.ThisAddIn.OverWrite_F = true;
            Globals.ThisAddIn.OverWrite_ID = strID;
            string strDocName = Globals.ThisAddIn.Application.ActiveDocument.Name;
            string pathNameNew2 = ClsDB.GetPathNameNew(this.strKyokaID, "question", true);
            string strSaveFolder = ClsDB.GetSaveFolder(strID);
            strSaveFolder = pathNameNew2 + "\\" + strSaveFolder;
            if (!System.IO.Directory.Exists(strSaveFolder))
            {
                System.IO.Directory.CreateDirectory(strSaveFolder);
            }
            string strTempFolder = ClsDB.GetSettings("TempFolder");
            // This temp copy, for example TempFolder\Q001.docx, is the source for every section's
            // preview.
            string strDocx = strTempFolder + "\\" + strID + ".docx";
            object saveName = strDocx;
            // The flag is set before each SaveAs and set back after them, so a later Ctrl+S saves again.
            Globals.ThisAddIn.DocumentSave_F = true;
            object missing = System.Reflection.Missing.Value;
            // A failed SaveAs skips the sections and puts the moved files back.
            try
            {
                ((Microsoft.Office.Interop.Word._Document)Globals.ThisAddIn.Application.ActiveDocument).SaveAs(ref saveName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // The second SaveAs uses the document's own name in the temp folder, so the active
                // document ends up bound to that file rather than to the <ID>.docx copy.
                object saveName2 = strTempFolder + "\\" + strDocName;
                Globals.ThisAddIn.DocumentSave_F = true;
                ((Microsoft.Office.Interop.Word._Document)Globals.ThisAddIn.Application.ActiveDocument).SaveAs(ref saveName2, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                retcode = -1;
            }
            Globals.ThisAddIn.DocumentSave_F = false;
            Microsoft.Office.Interop.Word.Document activeDocument = Globals.ThisAddIn.Application.ActiveDocument;
            int numSection;
            // Word sections are 1-based. A failure in one section does not stop the loop, so later
            // sections are still written.
            for (numSection = 1; retcode == 0 && numSection <= activeDocument.Sections.Count; numSection++)
            {
                string wordOpenXML;
                try
                {
                    wordOpenXML = activeDocument.Sections[numSection].Range.WordOpenXML;
                    string strKubun;
                    // Non-MATH subjects map sections 1, 2 and 3 to Que, Col and Ans. MATH maps 1
                    // and 2 to Que and Ans, and its third section gets XXX as any further one.
                    switch (numSection)
                    {
                        case 1:
                            strKubun = "Que";
                            break;
                        case 2:
                            if (this.strKyokaID == "MATH")
                            {
                                strKubun = "Ans";
                            }
                            else
                            {
                                strKubun = "Col";
                            }
                            break;
                        case 3:
                            strKubun = (this.strKyokaID == "MATH") ? "XXX" : "Ans";
                            break;
                        default:
                            strKubun = "XXX";
                            break;
                    }
                    string strXmlFile = strSaveFolder + "\\" + strID + "-" + strKubun + ".xml";
                    // XML is written only when the section text is longer than 5 characters. A
                    // near-empty section therefore writes no file, and because its old file was
                    // moved to BACK, it is left with none.
                    if (activeDocument.Sections[numSection].Range.Text.Length > 5)
                    {
                        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(strXmlFile, false);
                        streamWriter.Write(wordOpenXML);
                        streamWriter.Close();
                    }
                    string strCurrentUser = Environment.UserDomainName + "\\" + Environment.UserName;
                    string strIdName = strID + "-" + strKubun;
                    try
                    {
                        // Old previews for this section, such as "Q001-Que-*.png", are deleted
                        // before new ones are made. The outer catch also covers GetFiles throwing.
                        foreach (string s in System.IO.Directory.GetFiles(strSaveFolder + "\\", strIdName + "-*.png"))
                        {
                            try
                            {
                                ClsDB.AddFileSecurity(s, strCurrentUser, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                                System.IO.File.Delete(s);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Previews are rendered from the temp <ID>.docx copy, not the live document,
                    // with the section number selecting which part to render.
                    ClsWord.CreateQuestionPreview(strDocx, strSaveFolder, strIdName, this.strKyokaID, numSection);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    retcode = -1;
                }
            }
            Cursor.Current = Cursors.Default;
            if (retcode == 0)
            {
                // Marking the document saved stops Word from prompting about the temp-folder copy
                // when it is later closed.
                Globals.ThisAddIn.Application.ActiveDocument.Saved = true;
                string strMess = "";
                // When Sushiki30_F is set, a dedicated dialog replaces the plain message and the
                // flag is cleared, so the next save shows the plain message.
                if (Globals.ThisAddIn.Sushiki30_F)
                {
                    Form_QuestionSavedMess form_QuestionSavedMess = new Form_QuestionSavedMess();
                    form_QuestionSavedMess.ShowDialog();
                    Globals.ThisAddIn.Sushiki30_F = false;
                    return;
                }
                strMess = "問題をデータベースに保存しました！";
                MessageBox.Show(strMess);
                return;
            }
            else
            {
                if (retcode == -9)
                {
                    return;
                }
                // Every "<ID>-*" file in BACK is copied back over the question folder. Files this
                // save wrote that have no backup counterpart, such as new previews, remain. Copy
                // errors are ignored per file.
                if (Globals.ThisAddIn.OverWrite_F)
                {
                    try
                    {
                        string strFileNO = Globals.ThisAddIn.OverWrite_ID;
                        string strPath = ClsDB.GetPathNameNew(this.strKyokaID, "question", true);
                        string strTargetFolder = ClsDB.GetSaveFolder(strFileNO);
                        strTargetFolder = strPath + "\\" + strTargetFolder;
                        string strSourceFolder = ClsDB.GetSettings("TempFolder") + "\\BACK";
                        foreach (string s in System.IO.Directory.GetFiles(strSourceFolder + "\\", strFileNO + "-*"))
                        {
                            try
                            {
                                string strFileName = System.IO.Path.GetFileName(s);
                                string strDestFile = strTargetFolder + "\\" + strFileName;
                                System.IO.File.Copy(s, strDestFile, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                MessageBox.Show("問題の保存に失敗しました！");
                return;
            }
        }

        private void UserControl_UpdateQuestion_Load(object sender, EventArgs e)
        {
            this.strKyokaID = ClsDB.GetKyokaID();
        }
    }
}
