/*
 * Starts the Word add-in host once, records the ThisAddIn setting fields and user list that
 * Startup produced, and lets Reset reinstall the data and put those values back. Host has to be
 * reached before anything else, because it runs Install and takes that snapshot. The other helpers
 * run sqlite3 queries on data files, answer modal dialogs from a polling WinForms timer, and use
 * reflection to read private fields and call handlers so tests can press form buttons.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTixHost;

namespace CalriTix.Tests
{
    // The add-in loaded once per test run (its Globals take one add-in per process), on data that
    // Reset lays out anew from data/install.py.
    public static class TestEnv
    {
        /// <summary>
        /// Null until Host is first read, then kept for the rest of the process.
        /// </summary>
        static AddInHost host;
        /// <summary>
        /// Each name must be a public instance field of ThisAddIn, or GetField returns null and the
        /// snapshot copy throws.
        /// </summary>
        static readonly string[] settingFields = { "NetworkPath", "LocalPath", "UserPath", "UserID", "UserName", "CurrentKyokaID", "InstallKyoka", "PrintTemplate_M", "PrintTemplate_S", "SetteiRead_F", "KanrishaMode", "Sushiki30_F" };
        static readonly Dictionary<string, object> atStartup = new Dictionary<string, object>();
        /// <summary>
        /// A separate copy, so later edits to the live UsersDic don't change it.
        /// </summary>
        static Dictionary<string, string> usersAtStartup;

        public static AddInHost Host
        {
            get
            {
                // Install runs before the host starts, so Startup reads the freshly laid-out
                // settings.
                if (host == null)
                {
                    Install();
                    host = new AddInHost();
                    host.Start();
                    foreach (string f in settingFields) atStartup[f] = typeof(ThisAddIn).GetField(f).GetValue(host.AddIn);
                    usersAtStartup = new Dictionary<string, string>(host.AddIn.UsersDic);
                }
                return host;
            }
        }

        public static ThisAddIn AddIn { get { return Host.AddIn; } }

        /// <summary>
        /// Backslashes become slashes (a\b gives a/b), so tests can append "/..." segments.
        /// </summary>
        public static string Root { get { return ClsDB.GetSysavelRoot().Replace('\\', '/'); } }

        public static string Es { get { return Root + "/SysavelES"; } }

        // Fresh data and the add-in's state as Startup left it: documents closed, panes removed.
        public static AddInHost Reset()
        {
            AddInHost h = Host;
            ThisAddIn a = h.AddIn;
            a.DocumentsList.Clear();
            a.ControlsList.Clear();
            // Marking each document Saved keeps Close from prompting. The loop closes the active
            // document until none remain.
            while (h.Application.Documents.Count > 0)
            {
                h.Application.ActiveDocument.Saved = true;
                ((Microsoft.Office.Interop.Word._Document)h.Application.ActiveDocument).Close();
            }
            while (h.CustomTaskPanes.Count > 0) h.CustomTaskPanes.RemoveAt(0);
            // ToList takes a copy first, because disposing a form removes it from OpenForms while
            // it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Install();
            a.HensuClear();
            // The startup values are written back after HensuClear, overriding anything it reset.
            foreach (var kv in atStartup) typeof(ThisAddIn).GetField(kv.Key).SetValue(a, kv.Value);
            h.Button("button_KanriMenu").Visible = false;
            a.UsersDic.Clear();
            // UsersDic is refilled in place rather than replaced, so any holder of the same
            // dictionary object sees the restored users.
            foreach (var kv in usersAtStartup) a.UsersDic.Add(kv.Key, kv.Value);
            return h;
        }

        static void Install()
        {
            // Walks up from the test binary's directory until data/install.py is found.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "data", "install.py"))) dir = Path.GetDirectoryName(dir);
            Process p = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "data", "install.py")) { UseShellExecute = false });
            p.WaitForExit();
            // A nonzero exit stops the test instead of letting it run on old data.
            if (p.ExitCode != 0) throw new Exception("data/install.py failed");
        }

        public static string Sql(string db, string query)
        {
            // The database path and the query are each wrapped in double quotes, and quotes inside
            // the query are backslash-escaped. Output is read as UTF-8 so Japanese text compares
            // equal.
            var psi = new ProcessStartInfo("sqlite3", "\"" + db + "\" \"" + query.Replace("\"", "\\\"") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            psi.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (Process p = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe can't
                // block the child. Trim strips the trailing newline, so a query with no rows
                // yields "".
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s.Trim();
            }
        }

        // Runs action; every message box or modal form that opens meanwhile is recorded and closed,
        // answered with the next of answers (DialogResult.OK when they run out; a Func<Form, bool>
        // answer is called with the modal form and closes it when it returns true).
        public static List<string> Dialogs(Action action, params object[] answers)
        {
            var shown = new List<string>();
            var queue = new Queue<object>(answers);
            // Forms that were already open before action runs are never answered.
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A WinForms timer ticks through the message loop that ShowDialog runs, so it fires
            // while action is blocked in a modal dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (seen.Contains(f) || !f.Visible || !f.Modal) continue;
                    // Peek rather than Dequeue: a Func answer is used up only when it accepts a
                    // form.
                    object answer = queue.Count > 0 ? queue.Peek() : DialogResult.OK;
                    if (answer is Func<Form, bool>)
                    {
                        // When the Func returns false, the form is left alone and the answer stays
                        // queued, so the form is offered again on the next tick.
                        if (!((Func<Form, bool>)answer)(f)) continue;
                        queue.Dequeue();
                        shown.Add(f.GetType().Name);
                        if (!f.IsDisposed && f.Visible) f.Close();
                        continue;
                    }
                    // Once the answers run out, every further dialog gets OK and nothing is
                    // dequeued.
                    if (queue.Count > 0) queue.Dequeue();
                    shown.Add(MessageText(f));
                    // Adding the form to seen stops it being recorded twice before it closes.
                    // Setting DialogResult on a modal form ends its ShowDialog.
                    seen.Add(f);
                    f.DialogResult = (DialogResult)answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        static string MessageText(Form f)
        {
            // Message boxes are recognised by a private msgbox_text field; any other form is
            // recorded by its type name.
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return fi != null ? (string)fi.GetValue(f) : f.GetType().Name;
        }

        // A private field of a form or control (its designer's controls).
        public static T Get<T>(object o, string name)
        {
            // Walks up the base types, because GetField on a derived type does not return private
            // fields declared in a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        // Calls a private handler or method of a form or control.
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo mi = o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try { return mi.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object form, string button)
        {
            // Follows the designer naming name_Click(sender, e) and passes the button control
            // itself as sender.
            Call(form, button + "_Click", Get<object>(form, button), EventArgs.Empty);
        }
    }
}
