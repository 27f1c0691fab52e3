/*
 * Tests the users form and the system restore form through the ribbon and reflection, then checks
 * the messages shown, the Shift_JIS text files under the ES folder, the add-in's UserID and
 * UsersDic, and what the merged Current repository holds. Most tests begin with Setup, which gives
 * user01 question 200001 and then adds user02 through the form, so whether Current contains that
 * question shows whose data is merged. Each form is opened inside an outer Dialogs call, and its
 * buttons are pressed inside an inner one that collects the message boxes. The last test calls the
 * shutdown handler directly to check the network backup copy and the emptying of TEMP.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using Xunit;

namespace CalriTix.Tests
{
    public class UsersTests
    {
        const string Net = "/srv/CalriTix/Network";
        /// <summary>
        /// Only user01's inserted question has this id, so an empty result means that question is
        /// absent from the queried repository.
        /// </summary>
        const string Mine = "SELECT title FROM questions WHERE id = 200001";

        // ユーザー on the ribbon, then work on the Form_Users it shows: the messages shown meanwhile.
        static List<string> Users(Action<Form_Users> work, params object[] answers)
        {
            var shown = new List<string>();
            // The outer Dialogs clicks the ribbon button, and its single Func waits for
            // Form_Users. It runs work inside an inner Dialogs that answers and collects the
            // form's messages, then returns true so the form is closed. Messages from the outer
            // call are discarded.
            TestEnv.Dialogs(() => TestEnv.Host.Button("button_User").PerformClick(), (Func<Form, bool>)(f =>
            {
                if (!(f is Form_Users)) return false;
                shown.AddRange(TestEnv.Dialogs(() => work((Form_Users)f), answers));
                return true;
            }));
            return shown;
        }

        // 新規登録 → 登録する
        static void Add(Form_Users f, string id, string folder)
        {
            // Presses New, fills in id, name and folder, then presses Add. Any message this raises
            // is collected by the caller's Dialogs.
            TestEnv.Click(f, "button_New");
            TestEnv.Get<TextBox>(f, "textBoxId").Text = id;
            TestEnv.Get<TextBox>(f, "textBoxName").Text = "鈴木一郎";
            TestEnv.Get<TextBox>(f, "textBoxFolder").Text = folder;
            TestEnv.Click(f, "buttonAdd");
        }

        static void Pick(Form_Users f, string name, string button)
        {
            // The user is chosen by setting the combo box Text to the displayed name, not the id.
            TestEnv.Get<ComboBox>(f, "comboBoxUser").Text = name;
            TestEnv.Click(f, button);
        }

        static string[] Text(string file)
        {
            // Files are read as Shift_JIS lines, so assertions compare whole lines such as
            // key＝value with the full-width equals sign.
            return File.ReadAllLines(TestEnv.Es + "/" + file, System.Text.Encoding.GetEncoding("Shift_JIS"));
        }

        static string Current()
        {
            return TestEnv.Sql(TestEnv.Es + "/MATH/Current/Repository.sdf", Mine);
        }

        // user01 has a question of its own (merged into Current); then user02 is added through the form.
        static List<string> Setup()
        {
            TestEnv.Reset();
            // The question is inserted straight into user01's own repository, and the merge then
            // brings it into Current, which the next assertion confirms.
            TestEnv.Sql(TestEnv.Es + "/MATH/user01/Repository.sdf", "INSERT INTO questions (id, title) VALUES (200001, '自作')");
            Assert.Equal("", ClsDB.DbMarge());
            Assert.Equal("自作", Current());
            return Users(f => Add(f, "user02", "/srv/CalriTix"));
        }

        [Fact]
        public void AddCopiesTheProvidedFoldersWritesTheSettingsAndMerges()
        {
            Assert.Equal(new[] { "使用者「鈴木一郎(user02)」を追加しました！" }, Setup());
            foreach (string k in new[] { "MATH", "SCIENCE" })
            {
                // For each subject, a repository and templates folder are created under the ES
                // folder, and question and print folders under the chosen data folder.
                Assert.True(File.Exists(TestEnv.Es + "/" + k + "/user02/Repository.sdf"));
                Assert.True(Directory.Exists(TestEnv.Es + "/" + k + "/user02/templates"));
                Assert.True(Directory.Exists("/srv/CalriTix/SysavelDB/user02/" + k + "/" + k + "_問題/MyData"));
                Assert.True(Directory.Exists("/srv/CalriTix/SysavelDB/user02/" + k + "/" + k + "_マイプリント"));
            }
            Assert.Contains("user02|鈴木一郎", Text("Users.txt"));
            Assert.Contains("UserID＝user02", Text("settings.txt"));
            Assert.Contains("UserPath＝/srv/CalriTix", Text("user02.txt"));
            // Adding also switches to user02, whose repository lacks question 200001, so the
            // merged Current no longer has it.
            Assert.Equal("", Current());
            Assert.Equal("user02", TestEnv.AddIn.UserID);

            List<string> items = null;
            string selected = null;
            // Reopening the form lists both users by name, with the new user selected.
            Users(f =>
            {
                ComboBox c = TestEnv.Get<ComboBox>(f, "comboBoxUser");
                items = c.Items.Cast<string>().ToList();
                selected = c.Text;
            });
            Assert.Equal(new[] { "山田太郎", "鈴木一郎" }, items);
            Assert.Equal("鈴木一郎", selected);
        }

        [Fact]
        public void ChangeSwitchesToTheChosenUsersSettingsAndData()
        {
            Setup();
            // Switching back restores user01's UserPath and brings question 200001 back into
            // Current.
            Assert.Equal(new[] { "使用者を「山田太郎(user01)」に変更しました！" }, Users(f => Pick(f, "山田太郎", "button_Change")));
            ThisAddIn a = TestEnv.AddIn;
            Assert.Equal("user01", a.UserID);
            Assert.Equal("/srv/CalriTix/User", a.UserPath);
            Assert.Contains("UserID＝user01", Text("settings.txt"));
            Assert.Contains("UserPath＝/srv/CalriTix/User", Text("settings.txt"));
            Assert.Equal("自作", Current());
        }

        [Fact]
        public void DeleteRemovesTheUserAndKeepsTheLastOne()
        {
            Setup();
            // Yes answers the confirmation prompt; the second message reports the deletion.
            var shown = Users(f => Pick(f, "鈴木一郎", "buttonDelete"), DialogResult.Yes);
            Assert.Equal(new[] { "選択した使用者を削除しますか？", "使用者「鈴木一郎(user02)」を削除しました！\n使用者を再選択してください。" }, shown);
            ThisAddIn a = TestEnv.AddIn;
            // With user02 gone, the add-in falls back to user01 and user02's settings file is
            // removed.
            Assert.Equal(new[] { "user01" }, a.UsersDic.Keys);
            Assert.Equal("user01", a.UserID);
            Assert.Equal(new[] { "user01|山田太郎" }, Text("Users.txt"));
            Assert.Contains("UserPath＝/srv/CalriTix/User", Text("settings.txt"));
            Assert.False(File.Exists(TestEnv.Es + "/user02.txt"));
            Assert.Equal("自作", Current());

            // Deleting the only remaining user is refused without a confirmation prompt, and
            // user01's file stays.
            Assert.Equal(new[] { "ユーザが1人のみなので削除できません！" }, Users(f => Pick(f, "山田太郎", "buttonDelete")));
            Assert.True(File.Exists(TestEnv.Es + "/user01.txt"));
        }

        [Fact]
        public void AddRefusesAnEmptyIdALongIdATakenIdAndAMissingFolder()
        {
            TestEnv.Reset();
            // Every entry under both roots is listed before and after, to show that the refused
            // adds create and remove nothing.
            Func<string[]> files = () => Directory.GetFileSystemEntries("/srv/CalriTix", "*", SearchOption.AllDirectories)
                .Concat(Directory.GetFileSystemEntries(TestEnv.Root, "*", SearchOption.AllDirectories)).ToArray();
            string[] before = files();
            string[] users = Text("Users.txt"), settings = Text("settings.txt");
            var shown = Users(f =>
            {
                // Each call fails one check in turn: an empty id, an 11-character id over the 10
                // limit, an id already taken, and a folder that does not exist.
                Add(f, "", "/srv/CalriTix");
                Add(f, "abcdefghijk", "/srv/CalriTix");
                Add(f, "user01", "/srv/CalriTix");
                Add(f, "user02", "/srv/CalriTix/nowhere");
            });
            Assert.Equal(new[] { "使用者IDを入力してください！", "使用者IDは英数字10文字までです！", "この使用者IDは既に登録されています！", "データ保存フォルダが存在しません！" }, shown);
            Assert.Equal(before, files());
            Assert.Equal(users, Text("Users.txt"));
            Assert.Equal(settings, Text("settings.txt"));
            Assert.Equal(new[] { "user01" }, TestEnv.AddIn.UsersDic.Keys);
            Assert.Equal("user01", TestEnv.AddIn.UserID);
        }

        [Fact]
        public void SystemFukyuRestoresTheSystemFolderFromTheNetworkFolder()
        {
            Setup();
            // the system folder's SysavelES is lost; 復旧 copies it back from the network folder
            Directory.Delete(TestEnv.Es, true);
            ThisAddIn a = TestEnv.AddIn;
            // NetworkPath is cleared so the restore has to use the folder typed into the form.
            a.NetworkPath = "";
            var shown = new List<string>();
            TestEnv.Dialogs(() => { using (var f = new Form_SystemFukyu()) f.ShowDialog(); }, (Func<Form, bool>)(f =>
            {
                shown.AddRange(TestEnv.Dialogs(() =>
                {
                    // The first press, before the folder is entered, gets the not-found message.
                    // The second press, with the network folder entered, succeeds.
                    TestEnv.Click(f, "buttonFukyu");
                    TestEnv.Get<TextBox>(f, "textBoxFolder").Text = Net;
                    TestEnv.Click(f, "buttonFukyu");
                }));
                return true;
            }));
            Assert.Equal(new[] { "提供データ保存フォルダにシステムデータが見つかりません！", "システムフォルダを復旧しました！" }, shown);
            Assert.Equal("", ClsDB.GetSettei("settings.txt"));
            Assert.Equal(Net, a.NetworkPath);
            // The restored settings make user02 current again with both users listed, and Current
            // lacks question 200001 as it did after Setup.
            Assert.Equal("user02", a.UserID);
            Assert.Equal(new[] { "user01", "user02" }, a.UsersDic.Keys);
            Assert.True(File.Exists(TestEnv.Es + "/Configure.sdf"));
            Assert.Equal("", TestEnv.Sql(TestEnv.Es + "/MATH/Current/Repository.sdf", Mine));
        }

        [Fact]
        public void ShutdownCopiesAChangedUserDatabaseToTheNetworkAndEmptiesTemp()
        {
            TestEnv.Reset();
            ThisAddIn a = TestEnv.AddIn;
            string db = TestEnv.Es + "/MATH/user01/Repository.sdf";
            string copy = Net + "/SysavelDB/SysavelES/UserData/user01/MATH/DB_BACK/Repository.sdf";
            File.WriteAllText(TestEnv.Es + "/TEMP/a.docx", "");
            File.WriteAllText(TestEnv.Es + "/TEMP/BACK/b.docx", "");
            // Setting the last upload time to the database's current write time makes the first
            // shutdown see no change, so no copy is made. TEMP and its BACK subfolder are still
            // emptied.
            a.MyDbupTime = File.GetLastWriteTime(db);
            TestEnv.Call(a, "ThisAddIn_Shutdown", a, EventArgs.Empty);
            Assert.False(File.Exists(copy));
            Assert.Empty(Directory.GetFiles(TestEnv.Es + "/TEMP", "*", SearchOption.AllDirectories));

            // The insert changes the database's write time, so the second shutdown copies it to
            // user01's DB_BACK folder on the network, where the new question can be read.
            TestEnv.Sql(db, "INSERT INTO questions (id, title) VALUES (200001, '自作')");
            TestEnv.Call(a, "ThisAddIn_Shutdown", a, EventArgs.Empty);
            Assert.Equal("自作", TestEnv.Sql(copy, Mine));
        }
    }
}
