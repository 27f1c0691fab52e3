// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Range, Selection, Find, fields and shapes.
// A plain stand-in that lets the project's code run without Word: a range is a span of a story's plain text;
// pictures, OLE objects and fields go into the text as a marker or their field code; nothing is drawn.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    // The text of one story (the document body or one header). It always ends with its last paragraph mark.
    internal sealed class Story
    {
        internal readonly Document Doc;
        internal string Text;

        internal Story(Document doc, string text)
        {
            Doc = doc;
            Text = text;
        }

        internal int Clamp(int position)
        {
            return Math.Max(0, Math.Min(position, Text.Length));
        }

        // Replaces [start, end) with text; the last paragraph mark stays. Returns the end of the new text.
        internal int Replace(int start, int end, string text)
        {
            start = Clamp(start);
            end = Math.Max(start, Clamp(end));
            if (end == Text.Length) end = Math.Max(start, Text.Length - 1);
            if (start == Text.Length) start = end = Text.Length - 1;
            Text = Text.Substring(0, start) + text + Text.Substring(end);
            Doc.Saved = false;
            if (this == Doc.main) Doc.selection.Adjust(start, end, text.Length);
            return start + text.Length;
        }
    }

    public class Range
    {
        internal readonly Story story;
        int start;
        int end;

        internal Range(Story story, int start, int end)
        {
            this.story = story;
            this.start = story.Clamp(Math.Min(start, end));
            this.end = story.Clamp(Math.Max(start, end));
        }

        public int Start { get { return start; } }

        public int End { get { return end; } }

        public string Text
        {
            get { return story.Text.Substring(start, end - start); }
            set
            {
                string text = value ?? "";
                end = story.Replace(start, end, text);
                start = end - text.Length;
            }
        }

        public string WordOpenXML { get { return WordXml.FlatOpc(Text); } }

        public InlineShapes InlineShapes { get { return new InlineShapes(this); } }

        public void InsertXML(string XML)
        {
            string inserted = WordXml.InsertedText(XML);
            // Replacing whole paragraphs keeps the range's own last paragraph or section mark.
            string old = Text;
            if (old.Length > 0 && (old[old.Length - 1] == '\r' || old[old.Length - 1] == '\f')
                && (inserted.Length == 0 || (inserted[inserted.Length - 1] != '\r' && inserted[inserted.Length - 1] != '\f')))
            {
                inserted += old[old.Length - 1];
            }
            Text = inserted;
        }

        public void InsertXML(string XML, ref object Transform)
        {
            InsertXML(XML);
        }

        public int Delete(ref object Unit, ref object Count)
        {
            return Delete();
        }

        public int Delete()
        {
            int n = end - start;
            Text = "";
            return n;
        }

        public void Select()
        {
            if (story == story.Doc.main) story.Doc.selection.Set(start, end);
        }
    }

    public class Selection
    {
        readonly Document doc;

        internal Selection(Document doc)
        {
            this.doc = doc;
            Find = new Find(this);
        }

        public int Start { get; private set; }

        public int End { get; private set; }

        public Range Range { get { return new Range(doc.main, Start, End); } }

        public Find Find { get; private set; }

        public InlineShapes InlineShapes { get { return new InlineShapes(Range); } }

        public Fields Fields { get { return new Fields(); } }

        internal void Set(int start, int end)
        {
            Start = doc.main.Clamp(start);
            End = Math.Max(Start, doc.main.Clamp(end));
        }

        // Keeps the selection on the same text when [start, end) of the body is replaced by length characters;
        // text put in where the selection starts or ends stays outside it.
        internal void Adjust(int start, int end, int length)
        {
            int delta = length - (end - start);
            int s = Start <= start ? Start : (Start >= end ? Start + delta : start);
            int e = End <= start ? End : (End >= end ? End + delta : start + length);
            Set(s, e);
        }

        public int HomeKey(ref object Unit, ref object Extend)
        {
            int s = 0;
            if (!Application.IsMissing(Unit) && Convert.ToInt32(Unit) == (int)WdUnits.wdSection)
            {
                int e;
                doc.SectionBounds(doc.SectionAt(Start), out s, out e);
            }
            Set(s, s);
            return 0;
        }

        public int EndKey(ref object Unit, ref object Extend)
        {
            int s, e = doc.main.Text.Length;
            if (!Application.IsMissing(Unit) && Convert.ToInt32(Unit) == (int)WdUnits.wdSection)
            {
                doc.SectionBounds(doc.SectionAt(Start), out s, out e);
            }
            Set(e - 1, e - 1);
            return 0;
        }

        // The selection takes in the new paragraph, as in Word.
        public void InsertParagraphBefore()
        {
            int s = Start, e = End;
            doc.main.Replace(s, s, "\r");
            Set(s, e + 1);
        }

        // The inserted content ends up selected.
        public void InsertXML(string XML, ref object Transform)
        {
            Range range = Range;
            range.InsertXML(XML);
            Set(range.Start, range.End);
        }

        public Range GoToNext(WdGoToItem What)
        {
            return GoToSection(doc.SectionAt(Start) + 1);
        }

        public Range GoToPrevious(WdGoToItem What)
        {
            return GoToSection(doc.SectionAt(Start) - 1);
        }

        Range GoToSection(int n)
        {
            int s, e;
            n = Math.Max(1, Math.Min(n, doc.Sections.Count));
            doc.SectionBounds(n, out s, out e);
            Set(s, s);
            return Range;
        }
    }

    public class Find
    {
        readonly Selection selection;

        internal Find(Selection selection)
        {
            this.selection = selection;
            Forward = true;
        }

        public string Text { get; set; }

        public bool Forward { get; set; }

        // Selects the next hit (searching on round the document) and tells whether there was one.
        public bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null,
            object MatchSoundsLike = null, object MatchAllWordForms = null, object Forward = null, object Wrap = null, object Format = null,
            object ReplaceWith = null, object Replace = null, object MatchKana = null, object MatchDiacritics = null,
            object MatchAlefHamza = null, object MatchControl = null)
        {
            string what = FindText as string ?? Text;
            bool forward = Forward is bool ? (bool)Forward : this.Forward;
            if (string.IsNullOrEmpty(what)) return false;
            Range current = selection.Range;
            string text = current.story.Text;
            int hit;
            if (forward)
            {
                // A selection that is already a hit is passed over; otherwise the search starts at the selection.
                int from = current.Text == what ? selection.End : selection.Start;
                hit = text.IndexOf(what, from, StringComparison.Ordinal);
                if (hit < 0) hit = text.IndexOf(what, StringComparison.Ordinal);
            }
            else
            {
                hit = selection.Start > 0 ? text.LastIndexOf(what, selection.Start - 1, StringComparison.Ordinal) : -1;
                if (hit < 0) hit = text.LastIndexOf(what, StringComparison.Ordinal);
            }
            if (hit < 0) return false;
            selection.Set(hit, hit + what.Length);
            return true;
        }
    }

    public class Fields
    {
        internal Fields()
        {
        }

        // The field takes the range's place; its code goes into the text.
        public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
        {
            string code = Application.IsMissing(Text) ? "" : Text.ToString();
            Range.Text = code;
            return new Field(code);
        }
    }

    public class Field
    {
        internal Field(string code)
        {
            Code = code;
        }

        internal string Code { get; private set; }
    }

    public class InlineShapes
    {
        readonly Range owner;

        internal InlineShapes(Range owner)
        {
            this.owner = owner;
        }

        // The picture takes the range's place; a marker "[画像:file]" stands for it in the text.
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            Range at = Range as Range ?? owner;
            int i = Math.Max(FileName.LastIndexOf('\\'), FileName.LastIndexOf('/'));
            Insert(at, "[画像:" + FileName.Substring(i + 1) + "]");
            return new InlineShape();
        }

        // An OLE object at the range; a marker "[ClassType]" stands for it in the text.
        public InlineShape AddOLEObject(ref object ClassType, ref object FileName, ref object LinkToFile, ref object DisplayAsIcon,
            ref object IconFileName, ref object IconIndex, ref object IconLabel, ref object Range)
        {
            Range at = Range as Range ?? owner;
            Insert(at, "[" + (Application.IsMissing(ClassType) ? "OLE" : ClassType.ToString()) + "]");
            return new InlineShape();
        }

        // A selection on the object's place ends up in front of it, as in Word.
        static void Insert(Range at, string marker)
        {
            Selection selection = at.story.Doc.selection;
            bool inFront = at.story == at.story.Doc.main && selection.Start == at.Start;
            at.Text = marker;
            if (inFront) selection.Set(at.Start, at.Start);
        }
    }

    public class InlineShape
    {
        internal InlineShape()
        {
        }

        public Shape ConvertToShape()
        {
            return new Shape();
        }
    }

    public class Shape
    {
        internal Shape()
        {
            WrapFormat = new WrapFormat();
        }

        public WrapFormat WrapFormat { get; private set; }
    }

    public class WrapFormat
    {
        internal WrapFormat()
        {
            Type = WdWrapType.wdWrapInline;
        }

        public WdWrapType Type { get; set; }
    }
}
