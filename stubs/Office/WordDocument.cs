// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Document (and its _Document interface),
// sections, headers and the document window. A plain stand-in that lets the project's code run without Word:
// a document is its paragraphs' text split into sections; window and view settings are kept, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface _Document
    {
        string Name { get; }
        string FullName { get; }
        string Path { get; }
        bool Saved { get; set; }
        Sections Sections { get; }
        Range Content { get; }
        Window ActiveWindow { get; }
        Range Range(ref object Start, ref object End);
        void Activate();
        void Save();
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
        void SaveAs(object FileName, object FileFormat = null);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
        void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null);
    }

    public class Document : _Document
    {
        readonly Application app;
        internal readonly Story main;
        internal readonly Dictionary<int, Story> headers = new Dictionary<int, Story>();
        internal readonly Selection selection;
        internal string name;
        string fullName;
        bool closed;

        internal Document(Application app, string text)
        {
            this.app = app;
            main = new Story(this, text);
            selection = new Selection(this);
            ActiveWindow = new Window(selection);
            Saved = true;
        }

        public string Name { get { return name; } }

        public string FullName { get { return fullName ?? name; } }

        public string Path
        {
            get
            {
                if (fullName == null) return "";
                int i = Math.Max(fullName.LastIndexOf('\\'), fullName.LastIndexOf('/'));
                return i < 0 ? "" : fullName.Substring(0, i);
            }
        }

        public bool Saved { get; set; }

        public Sections Sections { get { return new Sections(this); } }

        public Range Content { get { return new Range(main, 0, main.Text.Length); } }

        public Window ActiveWindow { get; private set; }

        public Range Range(ref object Start, ref object End)
        {
            int s = Application.IsMissing(Start) ? 0 : Convert.ToInt32(Start);
            int e = Application.IsMissing(End) ? main.Text.Length : Convert.ToInt32(End);
            return new Range(main, s, e);
        }

        public void Activate()
        {
            // On a closed document this silently does nothing here, whereas Word raises an error
            // because the document object has been deleted.
            if (!closed) app.active = this;
        }

        // A document never saved goes to the Documents folder under its own name, as if the Save As dialog that
        // Word shows then were accepted.
        public void Save()
        {
            bool neverSaved = fullName == null;
            if (!app.RaiseBeforeSave(this, neverSaved)) return;
            if (fullName == null)
            {
                SetFile(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".docx"));
            }
            WordXml.WriteFile(fullName, main.Text);
            Saved = true;
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            SaveAs(FileName, FileFormat);
        }

        // With wdFormatXPS the file is an export: the document stays bound to its own file. (The stand-in writes
        // the same kind of package there; no XPS is rendered.)
        public void SaveAs(object FileName, object FileFormat = null)
        {
            string path = Application.IsMissing(FileName) ? FullName : (string)FileName;
            bool xps = !Application.IsMissing(FileFormat) && Convert.ToInt32(FileFormat) == (int)WdSaveFormat.wdFormatXPS;
            if (!app.RaiseBeforeSave(this, false)) return;
            // Every FileFormat other than XPS, text or PDF included, is written as the same
            // package and rebinds the document here, whereas Word writes the requested format.
            WordXml.WriteFile(path, main.Text);
            if (xps) return;
            SetFile(path);
            Saved = true;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Close(SaveChanges, OriginalFormat, RouteDocument);
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            if (closed) throw new COMException("この文書は閉じられています。");
            if (!app.RaiseBeforeClose(this)) return;
            // Only wdSaveChanges saves. A missing value or wdPromptToSaveChanges closes without
            // asking and drops unsaved edits here, whereas Word prompts.
            if (!Application.IsMissing(SaveChanges) && Convert.ToInt32(SaveChanges) == (int)WdSaveOptions.wdSaveChanges) Save();
            closed = true;
            app.Unregister(this);
        }

        internal void SetFile(string path)
        {
            fullName = path;
            int i = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            name = path.Substring(i + 1);
        }

        /// <summary>
        /// Each section's header here starts as its own empty paragraph, whereas in Word a new
        /// section's header is linked to the previous section's by default.
        /// </summary>
        internal Story Header(int section)
        {
            Story story;
            if (!headers.TryGetValue(section, out story))
            {
                story = new Story(this, "\r");
                headers[section] = story;
            }
            return story;
        }

        // Start and end of section n (1-based): each '\f' ends a section.
        internal bool SectionBounds(int n, out int start, out int end)
        {
            string text = main.Text;
            start = 0;
            for (int k = 1; k < n; k++)
            {
                int f = text.IndexOf('\f', start);
                if (f < 0) { end = 0; return false; }
                start = f + 1;
            }
            int next = text.IndexOf('\f', start);
            end = next < 0 ? text.Length : next + 1;
            return start < text.Length || n == 1;
        }

        internal int SectionAt(int position)
        {
            int n = 1;
            string text = main.Text;
            for (int i = 0; i < position && i < text.Length; i++)
            {
                if (text[i] == '\f') n++;
            }
            return n;
        }
    }

    public class Sections
    {
        readonly Document doc;

        internal Sections(Document doc)
        {
            this.doc = doc;
        }

        public int Count
        {
            get
            {
                int n = 1;
                foreach (char c in doc.main.Text) if (c == '\f') n++;
                return n;
            }
        }

        public Section this[int Index]
        {
            get
            {
                int s, e;
                if (Index < 1 || !doc.SectionBounds(Index, out s, out e))
                    throw new COMException("要求されたメンバーはコレクションに存在しません。");
                return new Section(doc, Index);
            }
        }

        // A new section at the end of the document: a section break before the last paragraph mark.
        public Section Add()
        {
            int end = doc.main.Text.Length - 1;
            doc.main.Replace(end, end, "\f");
            return this[Count];
        }
    }

    public class Section
    {
        readonly Document doc;
        readonly int index;

        internal Section(Document doc, int index)
        {
            this.doc = doc;
            this.index = index;
        }

        public Range Range
        {
            get
            {
                int s, e;
                doc.SectionBounds(index, out s, out e);
                return new Range(doc.main, s, e);
            }
        }

        public HeadersFooters Headers { get { return new HeadersFooters(doc, index); } }
    }

    public class HeadersFooters
    {
        readonly Document doc;
        readonly int section;

        internal HeadersFooters(Document doc, int section)
        {
            this.doc = doc;
            this.section = section;
        }

        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            // The index is ignored here, so a section's primary, first-page and even-page headers
            // share one story, whereas Word keeps them apart.
            get { return new HeaderFooter(doc.Header(section)); }
        }
    }

    public class HeaderFooter
    {
        readonly Story story;

        internal HeaderFooter(Story story)
        {
            this.story = story;
        }

        public Range Range { get { return new Range(story, 0, story.Text.Length); } }
    }

    public class Window
    {
        internal Window(Selection selection)
        {
            Selection = selection;
            View = new View();
            ActivePane = new Pane(View);
        }

        public bool Split { get; set; }

        public Selection Selection { get; private set; }

        public Pane ActivePane { get; private set; }

        public View View { get; private set; }
    }

    public class Pane
    {
        internal Pane(View view)
        {
            View = view;
        }

        public View View { get; private set; }
    }

    public class View
    {
        public View()
        {
            Zoom = new Zoom();
        }

        public WdViewType Type { get; set; }

        public Zoom Zoom { get; private set; }
    }

    public class Zoom
    {
        public int Percentage { get; set; } = 100;
    }
}
