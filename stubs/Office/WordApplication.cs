// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Application and Documents.
// A plain stand-in that lets the project's code run without Word: documents are plain text in memory,
// read from and written to .docx files; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        internal readonly List<Document> documents = new List<Document>();
        internal Document active;
        internal int newCount;

        public Application()
        {
            Documents = new Documents(this);
            WordBasic = new WordBasic();
        }

        public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;

        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

        public Documents Documents { get; private set; }

        public Document ActiveDocument
        {
            get
            {
                if (active == null) throw new COMException("文書が開かれていないため、このコマンドは使用できません。");
                return active;
            }
        }

        public Selection Selection { get { return ActiveDocument.selection; } }

        public Window ActiveWindow { get { return ActiveDocument.ActiveWindow; } }

        // Late-bound in the add-in (WordBasic.PageSetupMargins.HeaderDistance); the value is kept.
        public WordBasic WordBasic { get; private set; }

        internal bool RaiseBeforeSave(Document doc, bool saveAsUI)
        {
            bool cancel = false;
            var handler = DocumentBeforeSave;
            // Any change the handler makes to saveAsUI is dropped here, whereas in Word it decides
            // whether the Save As dialog is shown.
            if (handler != null) handler(doc, ref saveAsUI, ref cancel);
            return !cancel;
        }

        internal bool RaiseBeforeClose(Document doc)
        {
            bool cancel = false;
            var handler = DocumentBeforeClose;
            if (handler != null) handler(doc, ref cancel);
            return !cancel;
        }

        internal Document Register(Document doc, bool activate)
        {
            documents.Add(doc);
            if (activate || active == null) active = doc;
            return doc;
        }

        internal void Unregister(Document doc)
        {
            documents.Remove(doc);
            if (active == doc) active = documents.Count > 0 ? documents[documents.Count - 1] : null;
        }

        internal static bool IsMissing(object value)
        {
            return value == null || value == Type.Missing;
        }
    }

    public class Documents : IEnumerable<Document>
    {
        readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public int Count { get { return app.documents.Count; } }

        /// <summary>
        /// Only FileName and Visible are used here; ReadOnly, the passwords, Revert, Format,
        /// Encoding and the other arguments are ignored, whereas Word applies them.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return OpenFile(FileName, Visible);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, object ReadOnly, object AddToRecentFiles,
            object PasswordDocument, object PasswordTemplate, object Revert, object WritePasswordDocument,
            object WritePasswordTemplate, object Format, object Encoding, object Visible,
            object OpenAndRepair, object DocumentDirection, object NoEncodingDialog, object XMLTransform)
        {
            return OpenFile(FileName, Visible);
        }

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            return OpenFile(FileName, Visible);
        }

        /// <summary>
        /// NewTemplate and DocumentType are ignored here, so a new template is never created,
        /// unlike in Word.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return AddNew(Template, Visible);
        }

        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            return AddNew(Template, Visible);
        }

        Document OpenFile(object fileName, object visible)
        {
            string path = fileName as string;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new COMException("ファイルが見つかりません。(" + path + ")");
            // Visible set to false only keeps the document from becoming active here, whereas Word
            // opens it in a hidden window.
            bool activate = !(visible is bool) || (bool)visible;
            foreach (Document open in app.documents)
            {
                if (string.Equals(open.FullName, path, StringComparison.OrdinalIgnoreCase))
                {
                    if (activate) app.active = open;
                    return open;
                }
            }
            var doc = new Document(app, WordXml.ReadFile(path));
            doc.SetFile(path);
            return app.Register(doc, activate);
        }

        Document AddNew(object template, object visible)
        {
            string path = template as string;
            string text = "\r";
            if (!string.IsNullOrEmpty(path))
            {
                if (!File.Exists(path)) throw new COMException("ファイルが見つかりません。(" + path + ")");
                text = WordXml.ReadFile(path);
            }
            var doc = new Document(app, text);
            doc.name = "文書" + (++app.newCount);
            return app.Register(doc, !(visible is bool) || (bool)visible);
        }

        public IEnumerator<Document> GetEnumerator()
        {
            return new List<Document>(app.documents).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    // What the add-in reaches through Application.WordBasic: only the header distance of the page setup, kept.
    public class WordBasic
    {
        public WordBasic()
        {
            PageSetupMargins = new PageSetupMargins();
        }

        public PageSetupMargins PageSetupMargins { get; private set; }
    }

    public class PageSetupMargins
    {
        public object HeaderDistance { get; set; }
    }
}
