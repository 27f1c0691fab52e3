/*
 * Exports one section of a Word document as Open XML text, and builds PNG previews of a section
 * through the admin menu form. Both work through the add-in's running Word instance.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using CalriTix.UserForms;

namespace CalriTix.MyClass
{
    public static partial class ClsWord
    {
        /// <summary>
        /// Wordファイルのセクションを１つXMLで保存する
        /// </summary>
        /// <param name="docxPath">読み込むWordファイル</param>
        /// <param name="xmlPath">保存するXMLファイル</param>
        /// <param name="numberOfSections">セクション数</param>
        /// <param name="sectionNo">保存するセクション</param>
        public static void CreateAXml(object docxPath, string xmlPath, int numberOfSections, int sectionNo)
        {
            // Type.Missing lets Word use its default for each optional argument; visible=false
            // goes in the twelfth slot, Visible, so the document opens hidden.
            object missing = Type.Missing;
            object visible = false;
            object saveWord = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

            // 見えない状態で開く
            Word.Document doc = Globals.ThisAddIn.Application.Documents.Open(ref docxPath, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref visible,
                ref missing, ref missing, ref missing, ref missing);
            try
            {
                // Sections is 1-based; WordOpenXML returns the section's range as a flat Open XML
                // package string.
                string wordOpenMLString = doc.Sections[sectionNo].Range.WordOpenXML;
                // Sections with five or fewer characters of text produce no file, so any existing
                // file at xmlPath is left untouched.
                if (doc.Sections[sectionNo].Range.Text.Length > 5)
                {
                    StreamWriter sw = new StreamWriter(xmlPath, false);
                    sw.Write(wordOpenMLString);
                    sw.Close();
                }
            }
            finally
            {
                // Runs even if reading the section throws, and wdDoNotSaveChanges discards any
                // change, so the hidden document is closed unchanged.
                doc.Close(ref saveWord, ref missing, ref missing);
            }
        }

        /// <summary>
        /// 問題の１セクションのプレビューを作成する（管理メニューのプレビュー作成）
        /// アクティブ文書（docxPathと同じ内容で保存済み）から folder に idName-ページ.png を作る
        /// </summary>
        public static void CreateQuestionPreview(string docxPath, string folder, string idName, string kyokaID, int sectionNo)
        {
            // The form is created only to reach its preview method, and the using block disposes
            // it after the call.
            using (Form_KanriMenu frmKanri = new Form_KanriMenu())
            {
                try
                {
                    frmKanri.CreatePreview(null, folder, idName, docxPath, kyokaID, sectionNo);
                }
                catch (FileNotFoundException)
                {
                    // XPS変換（WPF）のアセンブリが無いときは呼び出しで止まる
                    MessageBox.Show(Globals.ThisAddIn.Application.ActiveDocument.FullName + " プレビュー作成エラー！");
                }
            }
        }
    }
}
