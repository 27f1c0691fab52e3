// Stand-in for Word's window as the add-in's host: the ribbon's tabs, groups and buttons, the active document's
// text for editing, 保存 / 閉じる for the active document, a list of the open documents and the visible custom
// task panes at the right. Start: CalriTixHost.exe [file.docx ...]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace CalriTixHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Like Word, the host keeps running when a handler of the add-in's own forms throws; the error goes to the console.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Console.Error.WriteLine(e.Exception);
            var host = new AddInHost();
            try
            {
                host.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                MessageBox.Show("アドインを読み込めませんでした。" + Environment.NewLine + ex.Message);
            }
            // Word opens the files it is given, or a new blank document, after loading its add-ins.
            foreach (string file in args) host.Application.Documents.Open(file);
            if (args.Length == 0) host.Application.Documents.Add();
            Application.Run(new MainForm(host));
        }
    }

    sealed class MainForm : Form
    {
        const string SectionMark = "――――― セクション区切り ―――――";
        readonly AddInHost host;
        readonly TabControl ribbonTabs = new TabControl { Dock = DockStyle.Top, Height = 100 };
        readonly ComboBox documentList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        readonly TextBox textBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true, AcceptsTab = true };
        readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 0 };
        readonly Dictionary<RibbonButton, Button> buttons = new Dictionary<RibbonButton, Button>();
        /// <summary>
        /// Changes made by the add-in show here only on this 500 ms poll or after a Run, not at
        /// once as in Word.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 500 };
        List<Word.Document> listed = new List<Word.Document>();
        List<CustomTaskPane> docked = new List<CustomTaskPane>();
        Word.Document shown;
        string shownText;
        bool updating;

        public MainForm(AddInHost host)
        {
            this.host = host;
            Text = "CalriTix";
            Size = new Size(1200, 800);

            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            var save = new Button { Text = "保存", AutoSize = true };
            var close = new Button { Text = "閉じる", AutoSize = true };
            save.Click += (s, e) => Run(() => { if (host.Application.Documents.Count > 0) host.Application.ActiveDocument.Save(); });
            close.Click += (s, e) => Run(() => { if (host.Application.Documents.Count > 0) host.Application.ActiveDocument.Close(); });
            documentList.SelectedIndexChanged += (s, e) =>
            {
                if (!updating && documentList.SelectedIndex >= 0) listed[documentList.SelectedIndex].Activate();
            };
            bar.Controls.AddRange(new Control[] { documentList, save, close });
            textBox.TextChanged += (s, e) =>
            {
                if (updating || shown == null) return;
                shown.Content.Text = ToDocument(textBox.Text);
                shownText = shown.Content.Text;
            };
            // Word's Selection follows the caret, so that the add-in inserts where the user put it.
            textBox.KeyUp += (s, e) => SelectAtCaret();
            textBox.MouseUp += (s, e) => SelectAtCaret();

            Controls.Add(textBox);
            Controls.Add(paneArea);
            Controls.Add(bar);
            Controls.Add(ribbonTabs);
            BuildRibbon();
            timer.Tick += (s, e) => Sync();
            timer.Start();
            Sync();
        }

        // The document's characters for the text box's text: its "\r\n" and section-break lines map back.
        static string ToDocument(string text)
        {
            return text.Replace("\r\n", "\n").Replace("\n" + SectionMark + "\n", "\f").Replace('\n', '\r');
        }

        void SelectAtCaret()
        {
            if (shown == null) return;
            object start = ToDocument(textBox.Text.Substring(0, textBox.SelectionStart)).Length;
            object end = ToDocument(textBox.Text.Substring(0, textBox.SelectionStart + textBox.SelectionLength)).Length;
            shown.Range(ref start, ref end).Select();
        }

        void BuildRibbon()
        {
            foreach (RibbonBase ribbon in host.Ribbons)
            {
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    var page = new TabPage(tab.Label);
                    var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        var box = new GroupBox { Text = group.Label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                        var items = new FlowLayoutPanel { Location = new Point(6, 18), AutoSize = true, WrapContents = false };
                        // Only RibbonButton items get a control; other ribbon control types in a
                        // group are not shown, unlike Word, which shows them all.
                        foreach (RibbonButton item in group.Items.OfType<RibbonButton>())
                        {
                            var b = new Button { AutoSize = true };
                            b.Click += (s, e) => Run(item.PerformClick);
                            buttons[item] = b;
                            items.Controls.Add(b);
                        }
                        if (group.DialogLauncher != null)
                        {
                            var launcher = new Button { Text = "↘", Width = 24 };
                            new ToolTip().SetToolTip(launcher, group.DialogLauncher.ScreenTip ?? "");
                            launcher.Click += (s, e) => Run(group.PerformDialogLauncherClick);
                            items.Controls.Add(launcher);
                        }
                        box.Controls.Add(items);
                        groups.Controls.Add(box);
                    }
                    page.Controls.Add(groups);
                    ribbonTabs.TabPages.Add(page);
                }
            }
        }

        // What the add-in changed since the last look: ribbon controls, documents, the text, the task panes.
        void Sync()
        {
            updating = true;
            try
            {
                foreach (var pair in buttons)
                {
                    // Only Label, Visible and Enabled are copied; button images and screen tips
                    // are not shown, unlike in Word.
                    pair.Value.Text = pair.Key.Label;
                    pair.Value.Visible = pair.Key.Visible;
                    pair.Value.Enabled = pair.Key.Enabled;
                }

                Word.Application app = host.Application;
                Word.Document active = app.Documents.Count > 0 ? app.ActiveDocument : null;
                List<Word.Document> docs = app.Documents.ToList();
                if (!docs.SequenceEqual(listed) || documentList.Items.Count != docs.Count
                    || docs.Where((d, i) => (string)documentList.Items[i] != d.Name).Any())
                {
                    listed = docs;
                    documentList.Items.Clear();
                    foreach (Word.Document d in docs) documentList.Items.Add(d.Name);
                }
                documentList.SelectedIndex = active == null ? -1 : listed.IndexOf(active);
                Text = active == null ? "CalriTix" : "CalriTix - " + active.Name + (active.Saved ? "" : " *");

                string text = active == null ? null : active.Content.Text;
                if (active != shown || text != shownText)
                {
                    shown = active;
                    shownText = text;
                    // The text box shows only plain text, with the final paragraph mark dropped
                    // and each section break drawn as a marker line, where Word shows the
                    // formatted document.
                    textBox.Text = text == null ? "" : text.Substring(0, text.Length - 1).Replace("\r", "\r\n").Replace("\f", "\r\n" + SectionMark + "\r\n");
                    textBox.ReadOnly = active == null;
                }

                List<CustomTaskPane> visible = host.CustomTaskPanes == null ? new List<CustomTaskPane>()
                    : host.CustomTaskPanes.Where(p => p.Visible && !p.Control.IsDisposed).ToList();
                if (!visible.SequenceEqual(docked))
                {
                    docked = visible;
                    foreach (Control c in paneArea.Controls.Cast<Control>().ToList()) c.Controls.Clear();
                    paneArea.Controls.Clear();
                    foreach (CustomTaskPane pane in visible)
                    {
                        // Every visible pane goes at the right with its Width, whatever its
                        // DockPosition, unlike Word, which docks a task pane at the side it names.
                        var frame = new Panel { Dock = DockStyle.Right, Width = pane.Width, BorderStyle = BorderStyle.FixedSingle };
                        pane.Control.Dock = DockStyle.Fill;
                        frame.Controls.Add(pane.Control);
                        // Word's × on a task pane hides it; the group's launcher can show it again.
                        var title = new Panel { Dock = DockStyle.Top, Height = 22 };
                        var hide = new Button { Text = "×", Dock = DockStyle.Right, Width = 24 };
                        hide.Click += (s, e) => Run(() => pane.Visible = false);
                        title.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Fill });
                        title.Controls.Add(hide);
                        frame.Controls.Add(title);
                        paneArea.Controls.Add(frame);
                    }
                    paneArea.Width = visible.Sum(p => p.Width);
                }
            }
            finally
            {
                updating = false;
            }
        }

        // Like Office, the host keeps running when the add-in's code throws; the error goes to the console.
        void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
            Sync();
        }

        // Quitting closes every document (DocumentBeforeClose may keep one open) and unloads the add-in.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Run(() =>
            {
                foreach (Word.Document doc in host.Application.Documents) doc.Close();
            });
            if (host.Application.Documents.Count > 0)
            {
                e.Cancel = true;
                return;
            }
            timer.Stop();
            Run(host.Stop);
            base.OnFormClosing(e);
        }
    }
}
