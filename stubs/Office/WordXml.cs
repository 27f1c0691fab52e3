// Stand-in for Word's object model (Microsoft.Office.Interop.Word): reading and writing the plain document text
// as WordprocessingML (.docx packages and flat-OPC text). A plain stand-in that lets the project's code run without
// Word: only paragraph text and section breaks are kept ('\r' ends a paragraph, '\f' ends a paragraph that ends a
// section, '\t' is a tab, '\v' a line break).
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Reading passes a file or XML string through TextOf, which turns each paragraph not nested in
    /// another paragraph into marked text; writing goes the other way through Document, which
    /// splits the text at '\r' and '\f' into w:p elements, and WriteFile and FlatOpc both wrap that
    /// same w:document.
    /// </summary>
    internal static class WordXml
    {
        internal static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        static readonly XNamespace Pkg = "http://schemas.microsoft.com/office/2006/xmlPackage";
        const string MainType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml";
        const string OfficeDocumentRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

        // Text of a whole document file: a .docx package, or WordprocessingML text (flat OPC or w:document).
        internal static string ReadFile(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            string head = Encoding.UTF8.GetString(bytes, 0, Math.Min(bytes.Length, 64)).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            string text;
            if (head.StartsWith("<"))
            {
                text = TextOf(XDocument.Parse(Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF')));
            }
            else
            {
                using (var package = Package.Open(new MemoryStream(bytes), FileMode.Open, FileAccess.Read))
                {
                    Uri uri = new Uri("/word/document.xml", UriKind.Relative);
                    foreach (PackageRelationship rel in package.GetRelationshipsByType(OfficeDocumentRel))
                    {
                        uri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
                    }
                    using (Stream s = package.GetPart(uri).GetStream(FileMode.Open, FileAccess.Read))
                    {
                        text = TextOf(XDocument.Load(s));
                    }
                }
            }
            if (text.Length == 0 || text[text.Length - 1] != '\r') text += "\r";
            return text;
        }

        // Writes the text as a .docx package (one part, word/document.xml).
        internal static void WriteFile(string path, string text)
        {
            using (var package = Package.Open(path, FileMode.Create, FileAccess.ReadWrite))
            {
                Uri uri = new Uri("/word/document.xml", UriKind.Relative);
                PackagePart part = package.CreatePart(uri, MainType, CompressionOption.Normal);
                using (Stream s = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    Document(text).Save(s);
                }
                package.CreateRelationship(uri, TargetMode.Internal, OfficeDocumentRel);
            }
        }

        // The text as flat-OPC WordprocessingML, as Range.WordOpenXML gives it.
        internal static string FlatOpc(string text)
        {
            // Word's WordOpenXML also carries styles, settings, relationships and other package
            // parts, with run and paragraph formatting; here the package holds the document part
            // alone, with no formatting.
            var doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XProcessingInstruction("mso-application", "progid=\"Word.Document\""),
                new XElement(Pkg + "package", new XAttribute(XNamespace.Xmlns + "pkg", Pkg),
                    new XElement(Pkg + "part",
                        new XAttribute(Pkg + "name", "/word/document.xml"),
                        new XAttribute(Pkg + "contentType", MainType),
                        new XElement(Pkg + "xmlData", Document(text).Root))));
            var sb = new StringBuilder();
            using (var w = new Utf8StringWriter(sb))
            {
                doc.Save(w);
            }
            return sb.ToString();
        }

        // The paragraphs of WordprocessingML text (flat OPC or a plain w:document), as InsertXML inserts them:
        // the last paragraph mark is left out, so the last paragraph joins the text after the insertion point.
        internal static string InsertedText(string xml)
        {
            string text = TextOf(XDocument.Parse(xml.TrimStart('\uFEFF')));
            if (text.EndsWith("\r")) text = text.Substring(0, text.Length - 1);
            return text;
        }

        static string TextOf(XDocument xml)
        {
            XElement document = xml.Root.DescendantsAndSelf(W + "document").FirstOrDefault();
            if (document == null) throw new System.Runtime.InteropServices.COMException("XML マークアップが無効なため、挿入できません。");
            XElement body = document.Element(W + "body");
            var sb = new StringBuilder();
            if (body == null) return "";
            // Paragraphs inside table cells come out here as ordinary '\r'-ended paragraphs,
            // whereas in Word's Range.Text each cell ends with '\r' followed by '\a' (char 7).
            foreach (XElement p in body.Descendants(W + "p"))
            {
                if (p.Ancestors(W + "p").Any()) continue;
                foreach (XElement e in p.Descendants())
                {
                    if (e.Ancestors().Any(a => a.Name.LocalName == "Fallback")) continue;
                    if (e.Name == W + "t") sb.Append(e.Value);
                    else if (e.Name == W + "tab" && e.Parent.Name == W + "r") sb.Append('\t');
                    else if (e.Name == W + "br" || e.Name == W + "cr") sb.Append('\v');
                }
                XElement pPr = p.Element(W + "pPr");
                sb.Append(pPr != null && pPr.Element(W + "sectPr") != null ? '\f' : '\r');
            }
            return sb.ToString();
        }

        static XDocument Document(string text)
        {
            var body = new XElement(W + "body");
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] != '\r' && text[i] != '\f') continue;
                if (i == text.Length && start == i && i > 0) break;
                var p = new XElement(W + "p");
                if (i < text.Length && text[i] == '\f') p.Add(new XElement(W + "pPr", new XElement(W + "sectPr")));
                var run = new XElement(W + "r");
                var piece = new StringBuilder();
                for (int j = start; j < i; j++)
                {
                    char c = text[j];
                    if (c != '\t' && c != '\v') { piece.Append(c); continue; }
                    AddText(run, piece);
                    run.Add(new XElement(W + (c == '\t' ? "tab" : "br")));
                }
                AddText(run, piece);
                if (run.HasElements) p.Add(run);
                body.Add(p);
                start = i + 1;
            }
            body.Add(new XElement(W + "sectPr"));
            return new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body));
        }

        static void AddText(XElement run, StringBuilder piece)
        {
            if (piece.Length == 0) return;
            run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), piece.ToString()));
            piece.Clear();
        }

        sealed class Utf8StringWriter : StringWriter
        {
            public Utf8StringWriter(StringBuilder sb) : base(sb) { }
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
