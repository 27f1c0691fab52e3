/*
 * Imports question and print documents from CSV lists into the repository, driving Word through
 * the add-in's application object. Each CSV handler reads its rows with TextFieldParser and keeps
 * those whose first field marks a subject. It then calls a per-row helper (WordRead, WordReadPrint
 * or WordReadPrint2). The helper reuses or allocates an ID through ClsDB, saves the database
 * records, writes files into an ID-based folder and renders PNG previews through an XPS export.
 * The preview methods render whatever document is active, so each helper opens and activates its
 * Word file before calling them. Other handlers open the maintenance forms, rebuild or clear
 * tables, and rewrite category codes in a SQL Server Compact file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using System.Collections;
using Microsoft.VisualBasic.FileIO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows.Markup;
using System.Xml.Serialization;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_KanriMenu : Form
    {
        /// <summary>
        /// Word interop methods take optional arguments as ref object, so these boxed values can be
        /// passed by reference. In the preview methods, FALSE fills the twelfth Documents.Open
        /// argument, Visible, and MISSING fills every omitted parameter.
        /// </summary>
        static object TRUE = true;
        static object FALSE = false;
        static object MISSING = System.Type.Missing;
        static object openFormat = Microsoft.Office.Interop.Word.WdOpenFormat.wdOpenFormatDocument;

        public Form_KanriMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The user can pick several .docx files. Each file goes to GetWord in the order FileNames
        /// returns them, one after another, so each file is closed before the next is opened.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = ".docx";
            openFileDialog1.Title = "Wordを選択してください";
            openFileDialog1.Filter = "Word|*.docx";
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] wordfiles = openFileDialog1.FileNames;
                foreach (string wordfile in wordfiles)
                {
                    GetWord(wordfile);
                }
            }
        }

        /// <summary>
        /// Opens the Word file, writes each section's WordOpenXML to an XML file in the same folder
        /// with a suffix chosen by section index, and closes the document without saving. For
        /// example, C:\a\q.docx with three sections gives q-Mon.xml, q-AnR.xml and q-Ans.xml in
        /// C:\a. A fourth and any later section all map to q-XXX.xml, each one replacing the
        /// previous file.
        /// </summary>
        private void GetWord(string wordfile)
        {
            object wardPath = wordfile;
            string stKubun;
            string stFile;
            object missing = Type.Missing;
            Word.Document doc;

            object saveWord = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

            doc = Globals.ThisAddIn.Application.Documents.Open(ref wardPath, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing);
            doc.Activate();

            // Word's Sections collection is 1-based, so the index runs from 1 through Count
            // inclusive.
            for (int n = 1; n <= doc.Sections.Count; n++)
            {
                // The try sits inside the loop, so a failing section shows its message and the
                // loop goes on to the next section. The document is still closed afterwards.
                try
                {
                    string wordOpenMLString = doc.Sections[n].Range.WordOpenXML;

                    switch (n)
                    {
                        case (1):
                            {
                                stKubun = "Mon";
                                break;
                            }
                        case (2):
                            {
                                stKubun = "AnR";
                                break;
                            }
                        case (3):
                            {
                                stKubun = "Ans";
                                break;
                            }
                        default:
                            {
                                stKubun = "XXX";
                                break;
                            }
                    }

                    stFile = Path.GetDirectoryName(wordfile);
                    stFile = stFile + "\\" + Path.GetFileNameWithoutExtension(wordfile) + "-" + stKubun + ".xml";
                    // A section whose text is five characters or fewer produces no file, even
                    // though its XML was already read above.
                    if (doc.Sections[n].Range.Text.Length > 5)
                    {
                        // The second argument, false, means overwrite rather than append, so an
                        // existing XML file with the same name is replaced.
                        StreamWriter sw = new StreamWriter(stFile, false);
                        sw.Write(wordOpenMLString);
                        sw.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // wdDoNotSaveChanges closes the source document without writing anything back to the
            // .docx.
            doc.Close(ref saveWord, ref missing, ref missing);
        }

        /// <summary>
        /// l counts the selected files 1, 2, 3 and so on in FileNames order. MakeWord uses that
        /// count both to decide spacing and as the question number it writes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int l = 0;
            openFileDialog1.DefaultExt = ".xml";
            openFileDialog1.Title = "XMLを選択してください";
            openFileDialog1.Filter = "WordXml|*.xml";
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] wordfiles = openFileDialog1.FileNames;

                foreach (string wordfile in wordfiles)
                {
                    l++;
                    MakeWord(wordfile, l);
                }
            }
        }

        /// <summary>
        /// Appends one saved XML fragment to the end of whatever document is currently active. It
        /// then overwrites the first "$$" marker found with the question number and clears the
        /// first section's primary header. MakeWord opens nothing itself, so a Word document must
        /// already be active when it runs.
        /// </summary>
        private void MakeWord(string wordfile, int cnt)
        {
            object missing = Type.Missing;
            Word.Document doc;
            StreamReader sr = new StreamReader(wordfile);
            string s = sr.ReadToEnd();
            sr.Close();

            doc = Globals.ThisAddIn.Application.ActiveDocument;
            object endInCell = Word.WdUnits.wdStory;

            // EndKey with wdStory moves the selection to the very end of the document, so each
            // fragment lands after the previous one.
            Globals.ThisAddIn.Application.Selection.EndKey(ref endInCell, ref missing);
            // From the second file on, three empty paragraphs are inserted first to separate
            // consecutive fragments. The first file is inserted directly at the end.
            if (cnt > 1)
            {
                Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
                Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
                Globals.ThisAddIn.Application.Selection.InsertParagraphBefore();
            }

            // After the paragraph inserts, the selection is moved to the end again so InsertXML
            // writes after them.
            Globals.ThisAddIn.Application.Selection.EndKey(ref endInCell, ref missing);
            Globals.ThisAddIn.Application.Selection.InsertXML(s, ref missing);

            // 問題番号を記載する
            Globals.ThisAddIn.Application.Selection.Find.Text = "$$";
            Globals.ThisAddIn.Application.Selection.Find.Forward = true;
            // Execute with every argument missing uses the Text and Forward values set above. On a
            // match it moves the selection onto the "$$", so the assignment below replaces the
            // marker. If there is no match, the number is written at the current selection.
            Globals.ThisAddIn.Application.Selection.Find.Execute(MISSING, MISSING, MISSING, MISSING, MISSING, MISSING,
                MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING);
            string stTemp;
            // For counts 1 to 9 the number goes through ClsDB.HanToZen; counts of 10 and above use
            // plain ToString. For example, cnt 3 writes the HanToZen result for "3", while cnt 12
            // writes "12".
            if (cnt < 10)
            {
                stTemp = ClsDB.HanToZen(cnt.ToString()); 
            }
            else
            {
                stTemp = cnt.ToString();
            }
            Globals.ThisAddIn.Application.Selection.Range.Text = stTemp;

            // ヘッダー削除
            doc.Sections[1].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text = null;

            // HomeKey with wdStory returns the selection to the top of the document after the
            // insert.
            Globals.ThisAddIn.Application.Selection.HomeKey(ref endInCell, ref missing);
        }

        /// <summary>
        /// Opens one fixed question XML file and deletes its first-section primary header. It then
        /// creates a new two-section document, copies the first section's WordOpenXML into it, and
        /// turns the first "$#" marker into an EQ field around a fixed digit.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string pathFile = "C:\\Documents and Settings\\All Users\\Application Data\\sysavelES\\MATH_問題\\0000\\10034-Que.xml";
            object missing = Type.Missing;
            string stTemp;

            object objFile = pathFile;

            // 問題ファイル読み込み
            object openRootFolderOnly = false;
            // The second argument, false, is ConfirmConversions. The trailing optional parameters
            // are passed without ref, which C# accepts for COM interop calls.
            Word.Document doc1 = Globals.ThisAddIn.Application.Documents.Open(ref objFile, ref openRootFolderOnly,
                missing, missing, missing, missing, missing, missing, missing, missing, missing, missing,
                missing, missing, missing, missing);
            doc1.Activate();

            // The header distance is set through the WordBasic page-setup object while doc1 is the
            // active document.
            Globals.ThisAddIn.Application.WordBasic.PageSetupMargins.HeaderDistance = 8;
            doc1.Sections[1].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Delete(ref missing, ref missing);

            // 空の文書を作成
            Word.Document doc2 = Globals.ThisAddIn.Application.Documents.Add(ref missing, ref missing, ref missing, ref missing);
            doc2.Activate();

            // Sections.Add appends a section break, so the new document has two sections and the
            // inserted XML fills the first.
            doc2.Sections.Add();

            // 新規空文書へ問題文書を流し込む
            doc2.Sections[1].Range.InsertXML(doc1.Sections[1].Range.WordOpenXML);

            // 問題番号を記載する
            Globals.ThisAddIn.Application.Selection.Find.Text = "$#";
            // The search runs on the application selection, which after doc2.Activate belongs to
            // the new document rather than doc1.
            Globals.ThisAddIn.Application.Selection.Find.Forward = true;
            Globals.ThisAddIn.Application.Selection.Find.Execute(MISSING, MISSING, MISSING, MISSING, MISSING, MISSING,
                MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING, MISSING);

            stTemp = "２";

            // The range found for "$#" becomes the field's location. With wdFieldEmpty the text
            // "eq \x(２)" is taken as raw field code: an EQ field whose \x switch draws a box
            // around its argument. The last argument, false, is PreserveFormatting.
            Word.Range c = Globals.ThisAddIn.Application.Selection.Range;
            object type = Word.WdFieldType.wdFieldEmpty;

            object x = @"eq \x(" + stTemp + ")";
            object y = false;

            Globals.ThisAddIn.Application.Selection.Fields.Add(c, ref type, ref x, ref y);
        }

        /// <summary>
        /// Returns without doing anything if either dialog is cancelled. Otherwise ClsXml turns the
        /// chosen XML into a TreeNode hierarchy, and one directory per node is created under the
        /// chosen root.
        /// </summary>
        private void button_MakeFolderFromXML_Click(object sender, EventArgs e)
        {
            // ファイルを開く
            string strPath;
            openFileDialog1.DefaultExt = ".xml";
            openFileDialog1.Title = "XMLを選択してください";
            openFileDialog1.Filter = "WordXml|*.xml";
            openFileDialog1.Multiselect = false;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strPath = openFileDialog1.FileName;
            }
            else
            {
                return;
            }

            // フォルダを選択する
            folderBrowserDialog1.Description = "作成するルートフォルダを選択してください。";
            string strMastePath;

            DialogResult result2 = folderBrowserDialog1.ShowDialog();
            if (result2 == DialogResult.OK)
            {
                strMastePath = folderBrowserDialog1.SelectedPath;
            }
            else
            {
                return;
            }

            // An exception from parsing or from directory creation is shown in a message box. Any
            // directories created before the failure remain.
            try
            {
                ClsXml cxml = new ClsXml(strPath);
                // The node must be added to a TreeView before MakeFolder runs, because
                // TreeNode.FullPath throws when a node does not belong to a tree view. The hidden
                // treeView1 exists only to host it.
                treeView1.Nodes.Add(cxml.TNode);
                MakeFolder(cxml.TNode, strMastePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MakeFolder(TreeNode inNode, string rootpath)
        {
            RecursiveMakeFolder(inNode, rootpath);
        }

        /// <summary>
        /// Each directory path is rootpath + "\" + FullPath, and the default TreeView path
        /// separator is a backslash. So under D:\R, a node A with child B yields D:\R\A and
        /// D:\R\A\B. Each child is checked in this loop and checked again at the top of its own
        /// recursive call, and existing folders are left as they are.
        /// </summary>
        private void RecursiveMakeFolder(TreeNode inNode, string rootpath)
        {
            string myPath;

            myPath = rootpath + "\\" + inNode.FullPath;
            if (Directory.Exists(myPath) == false)
            {
                // ディレクトリーがなければ作成する
                Directory.CreateDirectory(myPath);
            }
            
            foreach (TreeNode childNode in inNode.Nodes)
            {
                myPath = rootpath + "\\" + childNode.FullPath;
                if (Directory.Exists(myPath) == false)
                {
                    // ディレクトリーがなければ作成する
                    Directory.CreateDirectory(myPath);
                }

                RecursiveMakeFolder(childNode, rootpath);
            }
        }

        /// <summary>
        /// Imports questions from a CSV read as code page 932. A first pass keeps only rows whose
        /// first field is exactly "M" or "S". A second pass calls WordRead for each kept row in
        /// file order, resolving Word files relative to the CSV's folder. The grid table of a
        /// subject is rebuilt with ClsDB.AddGridTbl whenever the subject changes and once more
        /// after the loop for the last subject.
        /// </summary>
        private void button_CSV_Click(object sender, EventArgs e)
        {
            string strDir;
            string strFilePath;
            string gKamoku = "";
            long n = 0;
            string[] fields;
            int i;
            int retn;
            // CSVからの文字列配列をストックするコレクションクラス
            ArrayList al = new ArrayList();

            //ファイルを開く
            openFileDialog1.DefaultExt = ".csv";
            openFileDialog1.Title = "CSVを選択してください";
            openFileDialog1.Filter = "CSV|*.csv";
            openFileDialog1.Multiselect = false;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFilePath = openFileDialog1.FileName;
            }
            else
            {
                return;
            }

            strDir = System.IO.Path.GetDirectoryName(strFilePath);

            //TextFieldParserクラスのインスタンスを作成
            TextFieldParser parser =
                new TextFieldParser(strFilePath, System.Text.Encoding.GetEncoding(932));

            //フィールドが文字で区切られているとする
            parser.TextFieldType = FieldType.Delimited;
            //区切り文字を指定
            parser.Delimiters = new string[] { "," };
            //フィールドを"で囲み、改行文字、区切り文字を含めることができるか
            parser.HasFieldsEnclosedInQuotes = true;
            //フィールドの前後からスペースを削除
            parser.TrimWhiteSpace = true;

            try
            {
                //フィールドを読み込む
                while (!parser.EndOfData)
                {
                    // Each call returns one record split on commas. Quoted fields may contain
                    // commas and line breaks, and surrounding spaces are trimmed by the settings
                    // above.
                    fields = parser.ReadFields();

                    // [0] が Mで始まっているものを配列に記憶する
                    if (fields[0] == "M" || fields[0] == "S")
                    {
                        al.Add(fields);
                        n++;
                    }
                }

                // n counts exactly the rows stored in al, so the index never runs past the list.
                for (i = 0; i < n; i++)
                {
                    // The subject check compares the first letter of gKamoku ("MATH" or "SCIENCE")
                    // with the row's code. After rows M, M, S, the third row sees "M" versus "S"
                    // and calls AddGridTbl("MATH") before switching subjects. The && short-circuit
                    // means AddGridTbl runs only on a change. A nonzero result shows an error but
                    // does not stop the import.
                    string[] fieldss = (string[]) al[i];
                    // 教科が変わるときは、それまでの教科の一覧テーブルを作る
                    if (gKamoku != "" && gKamoku.Substring(0, 1) != fieldss[0] && ClsDB.AddGridTbl(gKamoku) != 0)
                    {
                        MessageBox.Show("DB構築時にエラーが発生しました！");
                    }
                    if (fieldss[0] == "M")
                    {
                        gKamoku = "MATH";
                    }
                    else if (fieldss[0] == "S")
                    {
                        gKamoku = "SCIENCE";
                    }

                    // WordRead returns 0 on success. Any other value shows the file name from
                    // fields[11] and breaks out of the loop, so later rows are not imported. The
                    // AddGridTbl call after the loop still runs for the subject in use at that
                    // point.
                    retn = WordRead(strDir, fieldss);
                    if (retn != 0)
                    {
                        MessageBox.Show(fieldss[11] + "　でエラーが発生しました！");
                        break;
                    }
                }

                // If no row was kept, gKamoku stays empty and no table is rebuilt.
                if (gKamoku != "")
                {
                    retn = ClsDB.AddGridTbl(gKamoku);
                    if (retn != 0)
                    {
                        MessageBox.Show("DB構築時にエラーが発生しました！");
                    }
                }

                // n is the number of rows kept by the first pass.
                MessageBox.Show(n.ToString() + " 件登録完了しました！");
                this.BringToFront();

            }
            catch (Exception ex)
            {
                //エラーメッセージを表示
                MessageBox.Show(ex.Message);
            }
            finally
            {
                //開いたファイルを閉じる
                parser.Close();
                // The finally runs whether or not an exception was caught, so the parser is always
                // closed and the form is brought to the front.
                this.BringToFront();
            }
        }

        /// <summary>
        /// Registers one question row. It maps the code to a subject name, reuses an existing ID
        /// via ExcelQuestionExist or allocates one via GetMondaiID2, and makes sure the ID's folder
        /// exists. It then saves the question and property records. Unless property-only mode is
        /// checked, it also writes per-section XML and PNG previews. It returns -1 when the
        /// question save fails or any section throws; otherwise it returns ExcelPropertySave's
        /// result, or 0 in property-only mode.
        /// </summary>
        private int WordRead(string wpath, string[] fields)
        {
            int n = 0;
            // fields[11] is the Word file name, taken relative to the CSV's folder.
            string pathFile = wpath + "\\" + fields[11];
            object objFile = pathFile;
            object missing = Type.Missing;
            string wKamoku, stKubun, stDevPath, stSaveID, stFileName, stSaveFolder, stXmlName;
            int sectionNo;
            int retn;
            object obj1, obj2;
            Word.Document docMon;

            switch (fields[0])
            {
                case "M":
                    wKamoku = "MATH";
                    break;
                case "S":
                    wKamoku = "SCIENCE";
                    break;
                default:
                    wKamoku = "XXXX";
                    break;
            }

            // 教科IDを命名規則で得る
            stSaveID = ClsDB.ExcelQuestionExist(wKamoku, fields);
            // A null result means no existing record matched, so a new ID is requested. Otherwise
            // the existing ID, and with it the same folder and file names, is reused.
            if (stSaveID == null) stSaveID = ClsDB.GetMondaiID2(wKamoku, 1, 2);

            // 新方式 64bit対応
            stDevPath = ClsDB.GetPathNameNew(wKamoku, "question", false);
            // The subject's question root plus the folder that GetSaveFolder derives from the ID
            // gives the storage directory, which is created here if it is missing.
            stSaveFolder = ClsDB.GetSaveFolder(stSaveID);
            stDevPath = stDevPath + "\\" + stSaveFolder;

            if (!Directory.Exists(stDevPath))
            {
                Directory.CreateDirectory(stDevPath);
            }

            //プロパティのみ登録?
            if (checkBoxPonly.Checked)
            {
                // In property-only mode the Word file is never opened. The question record is
                // saved, the question list for the ID is deleted and the properties are written
                // again. The method then returns 0 without checking those last two results.
                retn = ClsDB.ExcelQuestionSave(wKamoku, stSaveID, fields);
                if (retn != 0)
                {
                    MessageBox.Show("問題　" + pathFile + "　でDB登録エラーが発生しました！");
                    return -1;
                }

                // プロパティの前に問題リスト削除
                n = ClsDB.DeleteQuestionList(wKamoku, stSaveID, 2);

                // プロパティ登録
                n = ClsDB.ExcelPropertySave(wKamoku, stSaveID, fields);

                return 0;
            }

            // obj1 = true is passed as ConfirmConversions. obj2 is the do-not-save option used on
            // both close paths after the open.
            obj1 = true;
            obj2 = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

            docMon = Globals.ThisAddIn.Application.Documents.Open(ref objFile, ref obj1,
                        missing, missing, missing, missing, missing, missing, missing, missing, missing, missing,
                        missing, missing, missing, missing);
            docMon.ActiveWindow.View.Type = Word.WdViewType.wdPrintView;

            // The record is saved after the document is open, so a failed save closes the document
            // unsaved before returning -1.
            retn = ClsDB.ExcelQuestionSave(wKamoku, stSaveID, fields);
            if (retn != 0)
            {
                MessageBox.Show("問題　" + pathFile + "　でDB登録エラーが発生しました！");
                docMon.Close(ref obj2, ref missing, ref missing);
                return -1;
            }

            // プロパティ登録
            n = ClsDB.ExcelPropertySave(wKamoku, stSaveID, fields);

            // XML分割保存 及びプレビュー保存
            int spn = 2;
            // The file is expected to have exactly two sections, question then answer. Any other
            // count only shows a warning, and the loop below still runs over the actual count.
            if (docMon.Sections.Count != spn)
            {
                string stTemp = "セクション区切りエラー：" + docMon.Name;
                MessageBox.Show(stTemp);
            }

            docMon.Activate();
            int numberOfSections = docMon.Sections.Count;

            string strNowDate;
            object obj9, obj99;

            // The timestamp includes ten-thousandths of a second so successive calls get distinct
            // temp names. The format string ends with a space, so that space comes just before
            // ".docx".
            strNowDate = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffff ") + ".docx";
            // 再保存用
            obj9 = Path.GetTempPath() + "resta1_" + strNowDate;
            // Two separate temp copies are made: resta1_ feeds the section 1 XML and resta2_ feeds
            // the section 2 XML. CreateAXml therefore reads its own copy for each section, never
            // the source file.
            File.Copy(pathFile, obj9.ToString(), true);

            // プレビュー用
            obj99 = Path.GetTempPath() + "resta2_" + strNowDate;
            File.Copy(pathFile, obj99.ToString(), true);

            for (sectionNo = 1; sectionNo <= numberOfSections; sectionNo++)
            {
                try
                {
                    string wordOpenMLString = docMon.Sections[sectionNo].Range.WordOpenXML;

                    switch (sectionNo)
                    {
                        case (1):
                            {
                                stKubun = "Que";
                                break;
                            }
                        case (2):
                            {
                                stKubun = "Ans";
                                break;
                            }
                        default:
                            {
                                stKubun = "XXX";
                                break;
                            }
                    }
                    
                    // With ID 123, section 1 targets 123-Que.xml and section 2 targets 123-Ans.xml
                    // in stDevPath. A third section gets the name 123-XXX.xml, but no XML is
                    // created for it; a preview is still attempted.
                    stXmlName = stDevPath;
                    stXmlName = stXmlName + "\\" + stSaveID + "-" + stKubun + ".xml";

                    if (sectionNo == 1)
                    {
                        ClsWord.CreateAXml(obj9, stXmlName, numberOfSections, 1 );
                    }
                    else if (sectionNo == 2)
                    {
                        ClsWord.CreateAXml(obj99, stXmlName, numberOfSections, 2);
                    }

                    // stFileName becomes the prefix of the preview PNGs. CreatePreview renders the
                    // active document, which is docMon after the Activate above, keeping only
                    // section sectionNo.
                    stFileName = stSaveID + "-" + stKubun;

                    // プレビュー作成
                    CreatePreview(stXmlName, stDevPath, stFileName, pathFile, wKamoku, sectionNo);

                }
                catch (Exception ex)
                {
                    // A failing section sets the result to -1 but the loop continues, so later
                    // sections are still written.
                    MessageBox.Show(ex.Message);
                    n = -1;
                }
            }

            // docMon is closed without saving, and the reference is cleared.
            docMon.Close(ref obj2, ref missing, ref missing);
            docMon = null;

            return n;
        }

        // パスと、その名前、保存場所INDEXよりプレビューを作成する fname 保存するXMLファイル path 保存場所 idname 保存するファイル名（DB_ID） infname 読み込むWordファイル
        public void CreatePreview(string fname, string path, string idname, string infname, string kyokaID, int secno)
        {
            // 変数に代入
            // アクティブのWordファイル名
            object filename = Globals.ThisAddIn.Application.ActiveDocument.FullName;
            // Copies the active document's file on disk to a timestamped temp .docx and opens the
            // copy invisibly. It keeps only section secno and clears that section's primary
            // header, exports the result to XPS, and renders each XPS page to path\idname-j.png
            // with j starting at 0. File.Copy reads the saved file, so unsaved edits in the active
            // document are not included.
            string strNowDate;
            object sourceDocumentPath, tempDocumentPath;

            // 変換用テンポラリファイル作成
            strNowDate = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffff ");
            sourceDocumentPath = Path.GetTempPath() + "resta_" + strNowDate + ".docx";
            tempDocumentPath = Path.GetTempPath() + "resta_" + strNowDate + ".xps";

            File.Copy(filename.ToString(), sourceDocumentPath.ToString(), true);
            
            object saveformat;
            Bitmap imgs;

            // XPS形式でファイルを出力する
            try
            {
                saveformat = Word.WdSaveFormat.wdFormatXPS;
                Word.Document oDoc = Globals.ThisAddIn.Application.Documents.Open(ref sourceDocumentPath, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref FALSE,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING);
                oDoc.Activate();
                oDoc.ActiveWindow.View.Type = Word.WdViewType.wdPrintView;

                Globals.ThisAddIn.Application.ActiveWindow.ActivePane.View.Zoom.Percentage = 100;

                try
                {
                    // Sections are walked from last to first, so deleting one never shifts the
                    // index of a section not yet visited. With two sections and secno 1, section 2
                    // is deleted and then section 1's header is cleared. Errors in this loop are
                    // ignored, and the export continues with whatever remains.
                    for (int i = oDoc.Sections.Count; i >= 1; i--)
                    {
                        // 問題用 解答?
                        if (i == secno)
                        {
                            oDoc.Sections[i].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text = null;
                        }
                        else
                        {
                            object obj1 = MISSING, obj2 = MISSING;
                            oDoc.Sections[i].Range.Delete(ref obj1, ref obj2);
                        }
                    }
                }
                catch
                {

                }

                // SaveAs with wdFormatXPS writes a fixed-layout copy to tempDocumentPath. Setting
                // Saved and closing with wdDoNotSaveChanges leaves the temp .docx unchanged.
                oDoc.SaveAs(ref tempDocumentPath, ref saveformat, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING);

                oDoc.Saved = true;

                object saveOptions = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                oDoc.Close(ref saveOptions, ref MISSING, ref MISSING);

                // The XPS package is opened read-only, and the using block disposes it before the
                // finally block deletes the file.
                using (var fixedDocHelper = new System.Windows.Xps.Packaging.XpsDocument(tempDocumentPath.ToString(), System.IO.FileAccess.Read))
                {
                    var fixedDocSequence = fixedDocHelper.GetFixedDocumentSequence();
                    var references = fixedDocSequence.References;

                    foreach (System.Windows.Documents.DocumentReference reference in references)
                    {
                        var document = reference.GetDocument(false);
                        // The page count and pages come from the sequence's paginator. Page j is
                        // saved as idname-j.png, so the first question page of ID 123 becomes
                        // 123-Que-0.png, and an existing file with that name is replaced.
                        var pageCount = fixedDocSequence.DocumentPaginator.PageCount;
                        for (int j = 0; j < pageCount; j++)
                        {
                            System.Windows.Documents.FixedPage fixedPage =
                            (System.Windows.Documents.FixedPage)fixedDocSequence.DocumentPaginator.GetPage(j).Visual;

                            imgs = TranslateBitmap(fixedPage);
                            imgs.Save(path + "\\" + idname + "-" + j.ToString() + ".png");
                            imgs.Dispose();
                        }
                    }
                }
            }
            catch
            {
                // Any failure in opening, exporting or rendering shows one message naming the
                // active document. PNG files already written are kept.
                MessageBox.Show(filename + " プレビュー作成エラー！");
            }
            finally
            {
                // アクセス権限を取得して
                string strCurrentUser = Environment.UserDomainName + "\\" + Environment.UserName;
                // Before deleting the temp XPS file, the current domain user is given full control
                // of it through ClsDB.AddFileSecurity. A failure in either step is ignored, and
                // the file then stays in the temp folder.
                try
                {
                    ClsDB.AddFileSecurity(tempDocumentPath.ToString(), strCurrentUser, FileSystemRights.FullControl, AccessControlType.Allow);
                    File.Delete(tempDocumentPath.ToString());
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Lays out the WPF FixedPage at its own Width and Height, renders it into a
        /// RenderTargetBitmap at 96 DPI, encodes it as PNG in memory and loads a GDI+ Bitmap from
        /// those bytes. At 96 DPI one device-independent unit is one pixel. An A4 page of about
        /// 793.7 by 1122.5 units therefore becomes a 793 by 1122 bitmap after the int casts
        /// truncate.
        /// </summary>
        private static Bitmap TranslateBitmap(System.Windows.Documents.FixedPage fixedPage)
        {
            Bitmap bitmap = null;

            System.Windows.Size size = new System.Windows.Size(fixedPage.Width, fixedPage.Height);
            // Measure, Arrange and UpdateLayout give the page a laid-out size before
            // RenderTargetBitmap draws it.
            fixedPage.Measure(size);
            fixedPage.Arrange(new System.Windows.Rect(new System.Windows.Point(), size));
            fixedPage.UpdateLayout();
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            var renderBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96,
                                    System.Windows.Media.PixelFormats.Default);
            renderBitmap.Render(fixedPage);
            System.Windows.Media.Imaging.BitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            System.Windows.Media.Imaging.BitmapFrame frame = System.Windows.Media.Imaging.BitmapFrame.Create(renderBitmap);
            encoder.Frames.Add(frame);
            using (var stream = new System.IO.MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;

                bitmap = new Bitmap(stream);
            }

            return bitmap;
        }

        /// <summary>
        /// Imports prints from a CSV read as code page 932, keeping rows whose first field is
        /// exactly "M" or "S". Each kept row is registered with WordReadPrint, and its question
        /// list is then written with ExcelPrintListAdd. The first nonzero result from either call
        /// stops the loop.
        /// </summary>
        private void buttonPrintAdd_Click(object sender, EventArgs e)
        {
            string strDir;
            string strFilePath;
            string gKamoku = "";
            long n = 0;
            string[] fields;
            int i;
            int retn;
            // CSVからの文字列配列をストックするコレクションクラス
            ArrayList al = new ArrayList();

            //ファイルを開く
            openFileDialog1.DefaultExt = ".csv";
            openFileDialog1.Title = "CSVを選択してください";
            openFileDialog1.Filter = "CSV|*.csv";
            openFileDialog1.Multiselect = false;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFilePath = openFileDialog1.FileName;
            }
            else
            {
                return;
            }

            strDir = System.IO.Path.GetDirectoryName(strFilePath);

            //TextFieldParserクラスのインスタンスを作成
            TextFieldParser parser =
                new TextFieldParser(strFilePath, System.Text.Encoding.GetEncoding(932));

            //フィールドが文字で区切られているとする
            parser.TextFieldType = FieldType.Delimited;
            //区切り文字を指定
            parser.Delimiters = new string[] { "," };
            //フィールドを"で囲み、改行文字、区切り文字を含めることができるか
            parser.HasFieldsEnclosedInQuotes = true;
            //フィールドの前後からスペースを削除
            parser.TrimWhiteSpace = true;

            try
            {
                //フィールドを読み込む
                while (!parser.EndOfData)
                {
                    fields = parser.ReadFields();

                    // [0] が Mで始まっているものを配列に記憶する
                    if ((fields[0] == "M") || (fields[0] == "S"))
                    {
                        al.Add(fields);
                        n++;
                    }
                }

                for (i = 0; i < n; i++)
                {
                    string[] fieldss = (string[])al[i];
                    if (fieldss[0] == "M")
                    {
                        gKamoku = "MATH";
                    }
                    else if (fieldss[0] == "S")
                    {
                        gKamoku = "SCIENCE";
                    }

                    // The print must be registered before its list is written. ExcelPrintListAdd
                    // looks up the print's ID by file name and returns -1 when no print is found.
                    retn = WordReadPrint(strDir, fieldss);
                    if (retn != 0)
                    {
                        MessageBox.Show(fieldss[1] + "　でプリント登録エラーが発生しました！");
                        break;
                    }

                    // プリントリスト記載
                    retn = ExcelPrintListAdd(strDir, gKamoku, fieldss);
                    if (retn != 0)
                    {
                        MessageBox.Show(fieldss[1] + "　でプリントリスト登録エラーが発生しました！");
                        break;
                    }
                }

                // This flag is cleared whenever the loop finishes or breaks; it is skipped only
                // when an exception reaches the catch below.
                Globals.ThisAddIn.MydataUpdate_F = false;

                MessageBox.Show("登録完了しました！");
                this.BringToFront();

            }
            catch (Exception ex)
            {
                //エラーメッセージを表示
                MessageBox.Show(ex.Message);
            }
            finally
            {
                //開いたファイルを閉じる
                parser.Close();
            }

            this.BringToFront();
        }

        /// <summary>
        /// Registers one print row. It reuses or allocates the print ID, saves the record, opens
        /// and activates the document so CreatePrintPreview renders it as ID-Prn-j.png pages,
        /// closes it unsaved, and copies the original .docx to ID.docx in the storage folder. It
        /// returns -1 only when ExcelPrintSave fails and 0 otherwise; exceptions go to the caller's
        /// catch.
        /// </summary>
        private int WordReadPrint(string wpath, string[] fields)
        {
            int n = 0;
            // fields[1] is expected without an extension: "P001" resolves to wpath\P001.docx.
            string pathFile = wpath + "\\" + fields[1] + ".docx";
            object objFile = pathFile;
            object missing = Type.Missing;
            string wKamoku, stDevPath, stSaveID, stPrintName, stSaveFolder;
            int retn;
            Word.Document docMon;

            // The caller passes only "M" and "S" rows, but the mapping also covers P, C, B, E and
            // H. Any other code becomes "XXXX".
            switch (fields[0])
            {
                case "M":
                    wKamoku = "MATH";
                    break;
                case "S":
                    wKamoku = "SCIENCE";
                    break;
                case "P":
                    wKamoku = "Physical";
                    break;
                case "C":
                    wKamoku = "Chemistry";
                    break;
                case "B":
                    wKamoku = "Biology";
                    break;
                case "E":
                    wKamoku = "Earth";
                    break;
                case "H":
                    wKamoku = "Human";
                    break;
                default:
                    wKamoku = "XXXX";
                    break;
            }

            // 教科IDを命名規則で得る
            stSaveID = ClsDB.ExcelPrintExist(wKamoku, fields);
            // A null result means no existing print matched, so a new ID is allocated. Otherwise
            // the same ID and the same target files are reused.
            if (stSaveID == null) stSaveID = ClsDB.GetPrintID2(wKamoku, 1, 2);

            // 保存場所取得
            stDevPath = ClsDB.GetPathNameNew(wKamoku, "print", false);
            stSaveFolder = ClsDB.GetSaveFolder(stSaveID);
            stDevPath = stDevPath + "\\" + stSaveFolder;

            if (!Directory.Exists(stDevPath))
            {
                Directory.CreateDirectory(stDevPath);
            }

            retn = ClsDB.ExcelPrintSave(wKamoku, stSaveID, fields);
            if (retn != 0)
            {
                MessageBox.Show("プリント　" + pathFile + "　でDB登録エラーが発生しました！");
                return -1;
            }

            // The document is opened and activated because CreatePrintPreview reads
            // ActiveDocument.FullName rather than the path it is given.
            docMon = Globals.ThisAddIn.Application.Documents.Open(ref objFile, ref MISSING,
                        missing, missing, missing, missing, missing, missing, missing, missing, missing, missing,
                        missing, missing, missing, missing);
            docMon.Activate();

            stPrintName = "Prn";

            string stPreviewName = stSaveID + "-" + stPrintName;

            // プレビュー作成
            CreatePrintPreview(stDevPath, stPreviewName, pathFile, wKamoku);

            // プリント原本
            object newPath;
            object saveOptions = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
            docMon.Close(ref saveOptions, ref missing, ref missing);
            // The original file is copied once Word has closed it, overwriting any earlier ID.docx
            // in the folder.
            newPath = stDevPath + "\\" + stSaveID + ".docx";
            File.Copy(pathFile, newPath.ToString(), true);

            return n;
        }

        /// <summary>
        /// Rebuilds the question list of one print from a CSV named after the print file, stored in
        /// the import folder. strID receives the subject name. Rows whose first field contains 問題
        /// are skipped. The existing list for the print ID is deleted, and each remaining row's
        /// question is then written with a 1-based number in row order. It returns 0 on success and
        /// -1 when the print, the CSV or a question is not found, a write fails, or an exception
        /// occurs.
        /// </summary>
        private int ExcelPrintListAdd(string strPath, string strID, string[] fields)
        {
            int retn = 0;
            int SectionCount = 0;
            string targetFile = "";
            string listName = "";
            string pid = "";
            System.Collections.ArrayList al = new ArrayList();

            // ファイル名調整
            // プリントから拡張子除いたものが入ってるので、比較して違っていれば ".docx" を付ける
            if (fields[1].Contains(".docx"))
            {
                targetFile = fields[1];
            }
            else
            {
                targetFile = fields[1] + ".docx";
            }
            // Whether fields[1] is "P001" or "P001.docx", targetFile becomes "P001.docx" and
            // listName becomes "P001", so the list is read from strPath\P001.csv.
            listName = targetFile.Replace(".docx", "");

            //　linkdbからプリントのprint_id取得
            pid = ClsDB.GetPIDFromFilename(strID, targetFile, 2);
            if (pid == null)
            {
                MessageBox.Show(targetFile + "　が登録されていません！");
                return -1;
            }

            // プリントリストファイル（csv）を開く
            string strPLPath = strPath + "\\" + listName + ".csv";
            if (!File.Exists(strPLPath))
            {
                MessageBox.Show(strPLPath + "　が見つかりません！");
                return -1;
            }

            //TextFieldParserクラスのインスタンスを作成
            TextFieldParser parser =
                new TextFieldParser(strPLPath, System.Text.Encoding.GetEncoding(932));
            //フィールドが文字で区切られているとする
            parser.TextFieldType = FieldType.Delimited;
            //区切り文字を指定
            parser.Delimiters = new string[] { "," };
            //フィールドを"で囲み、改行文字、区切り文字を含めることができるか
            parser.HasFieldsEnclosedInQuotes = true;
            //フィールドの前後からスペースを削除
            parser.TrimWhiteSpace = true;

            try
            {
                //フィールドを読み込む
                while (!parser.EndOfData)
                {
                    // The fields parameter is reused for list rows; the print's file name was
                    // already taken from it above.
                    fields = parser.ReadFields();

                    // Each kept row's first field is a question file name; rows containing 問題 are
                    // skipped as headings.
                    if (!(fields[0].Contains("問題")))
                    {
                        al.Add(fields);
                        SectionCount++;
                    }
                }

                // Old entries are removed before any new one is written. If a later question
                // lookup or write fails, the print keeps only the entries written up to that
                // point.
                ClsDB.DeletePrintList(strID, pid, 2);

                for (int i = 0; i < SectionCount; i++)
                {
                    string[] fieldss = (string[])al[i];
                    string questionfile = fieldss[0];

                    if (!questionfile.Contains(".docx"))
                    {
                        questionfile = questionfile + ".docx";
                    }

                    // 問題ファイル名から問題IDを取得する
                    string strQid = ClsDB.GetQIDFromFilename(strID, questionfile);
                    if (strQid == null)
                    {
                        MessageBox.Show(questionfile +"　が登録されていません！");
                        return -1;
                    }
                    // Numbers follow the order of the kept rows: the first question row gets 1,
                    // the second gets 2, and so on.
                    int questionNo = i + 1;
                    int listRetn = ClsDB.WritePrintList(strID, pid, strQid, questionNo, 2);
                    if (listRetn != 0)
                    {
                        MessageBox.Show(questionfile + "　でプリントリスト登録エラーが発生しました！");
                        retn = -1;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                retn = -1;
            }
            finally
            {
                parser.Close();
            }
            return retn;
        }

        /// <summary>
        /// Works like CreatePreview but with no section filtering, header clearing or zoom. The
        /// whole active document is exported to XPS and every page becomes path\idname-j.png, and
        /// the temp XPS file is removed in the same way.
        /// </summary>
        public void CreatePrintPreview(string path, string idname, string infname, string kyokaID)
        {
            // 変数に代入
            // アクティブのWordファイル名
            object filename = Globals.ThisAddIn.Application.ActiveDocument.FullName;
            string strNowDate;
            object sourceDocumentPath, tempDocumentPath;

            // 変換用テンポラリファイル作成
            strNowDate = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffff ");
            sourceDocumentPath = Path.GetTempPath() + "resta_" + strNowDate + ".docx";
            tempDocumentPath = Path.GetTempPath() + "resta_" + strNowDate + ".xps";

            File.Copy(filename.ToString(), sourceDocumentPath.ToString(), true);

            object saveformat;
            Bitmap imgs;

            // XPS形式でファイルを出力する
            try
            {
                saveformat = Word.WdSaveFormat.wdFormatXPS;
                Word.Document oDoc = Globals.ThisAddIn.Application.Documents.Open(ref sourceDocumentPath, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref FALSE,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING);
                oDoc.Activate();
                oDoc.ActiveWindow.View.Type = Word.WdViewType.wdPrintView;

                oDoc.SaveAs(ref tempDocumentPath, ref saveformat, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING, ref MISSING,
                    ref MISSING, ref MISSING, ref MISSING);

                oDoc.Saved = true;

                object saveOptions = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                oDoc.Close(ref saveOptions, ref MISSING, ref MISSING);

                using (var fixedDocHelper = new System.Windows.Xps.Packaging.XpsDocument(tempDocumentPath.ToString(), System.IO.FileAccess.Read))
                {
                    var fixedDocSequence = fixedDocHelper.GetFixedDocumentSequence();
                    var references = fixedDocSequence.References;

                    foreach (System.Windows.Documents.DocumentReference reference in references)
                    {
                        var document = reference.GetDocument(false);
                        var pageCount = fixedDocSequence.DocumentPaginator.PageCount;
                        for (int j = 0; j < pageCount; j++)
                        {
                            System.Windows.Documents.FixedPage fixedPage =
                            (System.Windows.Documents.FixedPage)fixedDocSequence.DocumentPaginator.GetPage(j).Visual;

                            imgs = TranslateBitmap(fixedPage);
                            imgs.Save(path + "\\" + idname + "-" + j.ToString() + ".png");
                            imgs.Dispose();
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(filename + " プレビュー作成エラー！");
            }
            finally
            {
                // アクセス権限を取得して
                string strCurrentUser = Environment.UserDomainName + "\\" + Environment.UserName;
                try
                {
                    ClsDB.AddFileSecurity(tempDocumentPath.ToString(), strCurrentUser, FileSystemRights.FullControl, AccessControlType.Allow);
                    File.Delete(tempDocumentPath.ToString());
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Runs ClsDB.Page3keta for MATH. A nonzero result shows the error message, and the
        /// completion message is shown afterwards in both cases.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            int retn;
            retn = ClsDB.Page3keta("MATH");
            if (retn != 0)
            {
                MessageBox.Show("DB構築時にエラーが発生しました！");
            }

            MessageBox.Show("登録完了しました！");
            this.BringToFront();
        }

        /// <summary>
        /// Works like buttonPrintAdd but keeps any row whose first field merely contains "M" or
        /// "S", so "M1" or "SM" are kept. It calls WordReadPrint2 and writes no print list.
        /// </summary>
        private void button_Shougakou_Click(object sender, EventArgs e)
        {
            string strFilePath;
            long n = 0;
            string[] fields;
            int i;
            int retn;
            // CSVからの文字列配列をストックするコレクションクラス
            ArrayList al = new ArrayList();

            //ファイルを開く
            openFileDialog1.DefaultExt = ".csv";
            openFileDialog1.Title = "CSVを選択してください";
            openFileDialog1.Filter = "CSV|*.csv";
            openFileDialog1.Multiselect = false;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFilePath = openFileDialog1.FileName;
            }
            else
            {
                return;
            }

            string strDir = System.IO.Path.GetDirectoryName(strFilePath);

            //TextFieldParserクラスのインスタンスを作成
            TextFieldParser parser =
                new TextFieldParser(strFilePath, System.Text.Encoding.GetEncoding(932));

            //フィールドが文字で区切られているとする
            parser.TextFieldType = FieldType.Delimited;
            //区切り文字を指定
            parser.Delimiters = new string[] { "," };
            //フィールドを"で囲み、改行文字、区切り文字を含めることができるか
            parser.HasFieldsEnclosedInQuotes = true;
            //フィールドの前後からスペースを削除
            parser.TrimWhiteSpace = true;

            try
            {
                //フィールドを読み込む
                while (!parser.EndOfData)
                {
                    fields = parser.ReadFields();

                    // [0] が Mで始まっているものを配列に記憶する
                    if ((fields[0].Contains("M")) || (fields[0].Contains("S")))
                    {
                        // The stored array is the same one later passed to WordReadPrint2, which
                        // may modify elements 1 and 4 in place.
                        al.Add(fields);
                        n++;
                    }
                }

                for (i = 0; i < n; i++)
                {
                    string[] fieldss = (string[])al[i];
                    // The branches repeat the filter above, so every kept row reaches
                    // WordReadPrint2 and the continue is never taken.
                    if (fieldss[0].Contains("M"))
                    {
                    }
                    else if (fieldss[0].Contains("S"))
                    {
                    }
                    else
                    {
                        continue;
                    }

                    retn = WordReadPrint2(strDir, fieldss);
                    if (retn != 0)
                    {
                        MessageBox.Show(fieldss[1] + "　でプリント登録エラーが発生しました！");
                        break;
                    }
                }

                MessageBox.Show("登録完了しました！");
                this.BringToFront();

            }
            catch (Exception ex)
            {
                //エラーメッセージを表示
                MessageBox.Show(ex.Message);
            }
            finally
            {
                //開いたファイルを閉じる
                parser.Close();
            }

            this.BringToFront();
        }

        /// <summary>
        /// Same steps as WordReadPrint, with three differences. A ".docx" in fields[1] is stripped
        /// and written back into the caller's array. The subject comes from the first character of
        /// fields[0]. fields[4] is set to 指定なし before the record is saved.
        /// </summary>
        private int WordReadPrint2(string wpath, string[] fields)
        {
            int n = 0;
            string fileName = fields[1];

            // ファイル名調整
            if (fileName.Contains(".docx"))
            {
                // Replace removes every ".docx" occurrence, so "P001.docx" becomes "P001" and the
                // path is rebuilt with a single extension.
                fileName = fileName.Replace(".docx", "");
                fields[1] = fileName;
            }

            string pathFile = wpath + "\\" + fileName + ".docx";
            object objFile = pathFile;
            object missing = Type.Missing;
            string attribute, wKamoku, stDevPath, stSaveID, stSaveFolder;
            int retn;
            Word.Document docMon;

            // Only the first character counts. A row coded "SM" passes the caller's filter and is
            // treated as SCIENCE, and "M2" as MATH.
            attribute = fields[0].Substring(0, 1);

            switch (attribute)
            {
                case "M":
                    wKamoku = "MATH";
                    break;
                case "S":
                    wKamoku = "SCIENCE";
                    break;
                case "P":
                    wKamoku = "Physical";
                    break;
                case "C":
                    wKamoku = "Chemistry";
                    break;
                case "B":
                    wKamoku = "Biology";
                    break;
                case "E":
                    wKamoku = "Earth";
                    break;
                case "H":
                    wKamoku = "Human";
                    break;
                default:
                    wKamoku = "XXXX";
                    break;
            }

            // 教科IDを命名規則で得る
            stSaveID = ClsDB.ExcelPrintExist(wKamoku, fields);
            if (stSaveID == null) stSaveID = ClsDB.GetPrintID2(wKamoku, 1, 2);

            // 保存場所取得
            stDevPath = ClsDB.GetPathNameNew(wKamoku, "print", false);
            stSaveFolder = ClsDB.GetSaveFolder(stSaveID);
            stDevPath = stDevPath + "\\" + stSaveFolder;

            if (!Directory.Exists(stDevPath))
            {
                Directory.CreateDirectory(stDevPath);
            }

            // リクエストグループは指定なし
            fields[4] = "指定なし";

            // The record is saved with fields[4] already overwritten, so whatever that CSV column
            // held is not stored.
            retn = ClsDB.ExcelPrintSave(wKamoku, stSaveID, fields);
            if (retn != 0)
            {
                MessageBox.Show("プリント　" + pathFile + "　でDB登録エラーが発生しました！");
                return -1;
            }
       
            docMon = Globals.ThisAddIn.Application.Documents.Open(ref objFile, ref MISSING,
                        missing, missing, missing, missing, missing, missing, missing, missing, missing, missing,
                        missing, missing, missing, missing);
            docMon.Activate();

            string saveName = "Prn";
            string stPreviewName = stSaveID + "-" + saveName;
       
            // プレビュー作成
            CreatePrintPreview(stDevPath, stPreviewName, pathFile, wKamoku);

            // プリント原本
            object newPath;
            object saveOptions = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
            docMon.Close(ref saveOptions, ref missing, ref missing);
            newPath = stDevPath + "\\" + stSaveID + ".docx";
            File.Copy(pathFile, newPath.ToString(), true);

            return n;
        }

        private void Form_KanriMenu_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies Globals.ThisAddIn.F_size through ClsWindowsSize.FontSizeChange2 to each control
        /// directly on the form, but only when the primary screen is at least W_size pixels wide.
        /// For example, a W_size of 1920 on a 1366-pixel screen leaves the fonts unchanged.
        /// </summary>
        private void FontSizeChanges2()
        {
            int TmpWidth;
            float sz;

            TmpWidth = Screen.PrimaryScreen.Bounds.Size.Width;
            sz = Globals.ThisAddIn.F_size;
            if (TmpWidth >= Globals.ThisAddIn.W_size)
            {
                foreach (Control _Control in this.Controls)
                {
                    ClsWindowsSize.FontSizeChange2(_Control, sz);
                }
            }
        }

        /// <summary>
        /// Each click opens a new modeless instance, so several maintenance windows can be open at
        /// once.
        /// </summary>
        private void buttonQuestionMnt_Click(object sender, EventArgs e)
        {
            Form_QuestionMentenance frmQm = new Form_QuestionMentenance();

            frmQm.Show();
        }

        /// <summary>
        /// The new form is stored on the add-in object. Each click replaces that reference with a
        /// new instance.
        /// </summary>
        private void buttonPrintMnt_Click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.formPrintMnt = new Form_PrintMentenance();
            Globals.ThisAddIn.formPrintMnt.Show();
        }

        /// <summary>
        /// ShowDialog is modal, so this menu waits until the property form closes.
        /// </summary>
        private void buttonPropaty_Click(object sender, EventArgs e)
        {
            Form_PropatyMnt frmPropaty = new Form_PropatyMnt();

            frmPropaty.ShowDialog();
        }

        // タイトル３桁化  001_0010  ->  001_010 に置き換える
        private string Title3keta(string intitle)
        {
            // Only the text after the last underscore is changed, and only if it parses as an int.
            // Format "000" pads to at least three digits: "001_0010" becomes "001_010", while
            // "001_1234" stays "001_1234". With no underscore, or an underscore only at index 0,
            // the input is returned as is.
            string outtitle = intitle;
            string ketaTitle = "";
            int changeTitle = 0;

            int n = intitle.LastIndexOf("_");
            if (n > 0)
            {
                ketaTitle = intitle.Substring(n + 1);

                // intで3桁取れればOK
                if (int.TryParse(ketaTitle, out changeTitle))
                {
                    outtitle = intitle.Substring(0, n + 1) + changeTitle.ToString("000");
                }
            }

            return outtitle;
        }

        // DBクリア
        private void button5_Click(object sender, EventArgs e)
        {
            // The database path is root\SysavelES\<subject ID>\Repository.sdf, built from
            // ClsDB.GetSysavelRoot and ClsDB.GetKyokaID, and is passed to ClsDB.DeleteTables.
            string rootFd = ClsDB.GetSysavelRoot();
            string dbFile = rootFd + "\\SysavelES\\" + ClsDB.GetKyokaID() + "\\Repository.sdf";
            ClsDB.DeleteTables(dbFile);
        }

        // RepositoryコピーかRepositoryEmptyコピー
        private void button6_Click(object sender, EventArgs e)
        {
            // Copies the MATH repository file to a fixed destination, replacing any existing file
            // there.
            string rootFd = ClsDB.GetSysavelRoot();
            string sorceFile = rootFd + "\\SysavelES\\MATH\\Repository.sdf";
            string destFile = "C:\\Users\\devuser\\Desktop\\更新テスト\\Repository.sdf";
            File.Copy(sorceFile, destFile, true);
        }

        /// <summary>
        /// Questions are converted first and the grid table second, each over its own connection.
        /// "完了" is shown even when either one reported an SqlCe error.
        /// </summary>
        private void buttonCategory_Click(object sender, EventArgs e)
        {
            Title3ketaQuestions();
            Title3ketaGrid();
            MessageBox.Show("完了");
        }

        /// <summary>
        /// Reads every id and category_code from questions in the fixed database file. Each
        /// hyphen-separated part of length one gets a leading zero, and the code is written back by
        /// id with a parameterized UPDATE. For example, "1-2-10" becomes "01-02-10", "3" becomes
        /// "03" and an empty code becomes "0". Running it again leaves "01-02-10" unchanged.
        /// </summary>
        private void Title3ketaQuestions()
        {
            string strCon, strSql;
            strCon = strSql = "Data Source=D:\\SampleData\\TEST\\Repository.sdf;Password=;Persist Security Info=False";
            System.Data.DataSet ds = new System.Data.DataSet("Update");
            System.Data.SqlServerCe.SqlCeDataAdapter da;
            System.Data.DataTable dt1 = null;
            System.Data.SqlServerCe.SqlCeConnection cn =
                new System.Data.SqlServerCe.SqlCeConnection(strCon);
            try
            {
                cn.Open();
                strSql = "SELECT id, category_code FROM questions";
                da = new System.Data.SqlServerCe.SqlCeDataAdapter(strSql, cn);
                da.Fill(ds, "Text");
                dt1 = ds.Tables["Text"];

                // All rows are loaded into the DataTable first, and then each row is updated in
                // turn over the same open connection.
                int rowCount = dt1.Rows.Count;
                string strId = "";
                string strFConvert = "";
                string strBeforecode = "";
                string strTargetcode = "";
                for (int i = 0; i < rowCount; i++)
                {
                    strId = dt1.Rows[i]["id"].ToString();
                    strBeforecode = dt1.Rows[i]["category_code"].ToString();

                    // カテゴリーコード変換処理
                    if (strBeforecode.Length > 1)
                    {
                        string[] sarray = strBeforecode.Split('-');
                        strFConvert = "";
                        for (int n = 0; n < sarray.Length; n++)
                        {
                            // Only one-character parts are padded. An empty part, as in "1--2",
                            // stays empty, giving "01--02".
                            if (sarray[n].Length == 1)
                            {
                                strFConvert = strFConvert + "0" + sarray[n];
                            }
                            else
                            {
                                strFConvert = strFConvert + sarray[n];
                            }
                            if (n < sarray.Length - 1)
                            {
                                strFConvert = strFConvert + "-";
                            }
                        }
                    }
                    else
                    {
                        strFConvert = "0" + strBeforecode;
                    }

                    strTargetcode = "UPDATE questions SET category_code = @category_code Where id = @id";
                    System.Data.SqlServerCe.SqlCeCommand Update = new System.Data.SqlServerCe.SqlCeCommand(strTargetcode, cn);
                    Update.Parameters.AddWithValue("@category_code", strFConvert);
                    // The id parameter takes the column value itself rather than the strId string,
                    // so its database type is kept.
                    Update.Parameters.AddWithValue("@id", dt1.Rows[i]["id"]);
                    Update.ExecuteNonQuery();
                    Update.Dispose();
                }
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                // Only SqlCeException is caught here. Any other exception still closes the
                // connection in finally and then propagates to the click handler.
                MessageBox.Show(ex.Message);

            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
        }

        /// <summary>
        /// Applies the same padding rule to category_code in GridTbl, reading all rows first and
        /// updating each row by id. For example, "2-3" becomes "02-03" and "7" becomes "07".
        /// </summary>
        private void Title3ketaGrid()
        {
            string strCon, strSql;
            strCon = strSql = "Data Source=D:\\SampleData\\TEST\\Repository.sdf;Password=;Persist Security Info=False";
            System.Data.DataSet ds = new System.Data.DataSet("Update");
            System.Data.SqlServerCe.SqlCeDataAdapter da;
            System.Data.DataTable dt1 = null;
            System.Data.SqlServerCe.SqlCeConnection cn =
                new System.Data.SqlServerCe.SqlCeConnection(strCon);
            try
            {
                cn.Open();
                strSql = "SELECT id, category_code FROM GridTbl";
                da = new System.Data.SqlServerCe.SqlCeDataAdapter(strSql, cn);
                da.Fill(ds, "Text");
                dt1 = ds.Tables["Text"];

                int rowCount = dt1.Rows.Count;
                string strId = "";
                string strFConvert = "";
                string strBeforecode = "";
                string strTargetcode = "";
                for (int i = 0; i < rowCount; i++)
                {
                    strId = dt1.Rows[i]["id"].ToString();
                    strBeforecode = dt1.Rows[i]["category_code"].ToString();

                    // カテゴリーコード変換処理
                    if (strBeforecode.Length > 1)
                    {
                        string[] sarray = strBeforecode.Split('-');
                        strFConvert = "";
                        for (int n = 0; n < sarray.Length; n++)
                        {
                            if (sarray[n].Length == 1)
                            {
                                strFConvert = strFConvert + "0" + sarray[n];
                            }
                            else
                            {
                                strFConvert = strFConvert + sarray[n];
                            }
                            if (n < sarray.Length - 1)
                            {
                                strFConvert = strFConvert + "-";
                            }
                        }
                    }
                    else
                    {
                        strFConvert = "0" + strBeforecode;
                    }

                    // Parameters keep the code and id values out of the SQL text, and one command
                    // is created and disposed per row.
                    strTargetcode = "UPDATE GridTbl SET category_code = @category_code Where id = @id";
                    System.Data.SqlServerCe.SqlCeCommand Update = new System.Data.SqlServerCe.SqlCeCommand(strTargetcode, cn);
                    Update.Parameters.AddWithValue("@category_code", strFConvert);
                    Update.Parameters.AddWithValue("@id", dt1.Rows[i]["id"]);
                    Update.ExecuteNonQuery();
                    Update.Dispose();
                }
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                MessageBox.Show(ex.Message);

            }
            finally
            {
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
        }
    }
}
