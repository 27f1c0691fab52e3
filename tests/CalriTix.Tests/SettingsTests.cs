/*
 * Checks the image-insert ribbon button and the settings form. The image tests write PNGs into the
 * MATH image folder and expect Form_ImageCollection to list and insert them, or a DVD install
 * prompt when the folder is missing. Settings opens the form from the ribbon, lets a callback
 * change its controls, presses OK and expects formSettings to be cleared.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalriTix.MyClass;
using CalriTix.UserForms;
using Xunit;

namespace CalriTix.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// GetPathNameNew returns backslashes, which are turned into slashes for the file calls
        /// below.
        /// </summary>
        static string ImageDir { get { return ClsDB.GetPathNameNew("MATH", "image", false).Replace('\\', '/'); } }

        [Fact]
        public void ImageInsertListsTheImageFolderAndInsertsTheChosenImage()
        {
            var host = TestEnv.Reset();
            foreach (string n in new[] { "a.png", "b.png" })
                using (var b = new Bitmap(4, 4)) b.Save(ImageDir + "/" + n, ImageFormat.Png);
            // A document must be open for the insert to have somewhere to go.
            host.Application.Documents.Add();
            host.Button("button_PictuerInsert").PerformClick();
            var f = Application.OpenForms.OfType<Form_ImageCollection>().Single();
            var list = TestEnv.Get<ListBox>(f, "listBoxImage");
            Assert.Equal(new[] { "a.png", "b.png" }, list.Items.Cast<string>().OrderBy(s => s));
            list.SelectedItem = "b.png";
            Assert.NotNull(TestEnv.Get<PictureBox>(f, "pictureBox1").Image);
            TestEnv.Click(f, "buttonInsert");
            Assert.Contains("[画像:b.png]", host.Application.ActiveDocument.Content.Text);
        }

        [Fact]
        public void ImageInsertWithoutImageFolderAsksForTheDvdFirst()
        {
            var host = TestEnv.Reset();
            // Directory.Delete without the recursive flag only removes an empty folder, so Reset
            // leaves this one empty.
            Directory.Delete(ImageDir);
            // Cancel answers the prompt, and no image form opens.
            var shown = TestEnv.Dialogs(() => host.Button("button_PictuerInsert").PerformClick(), DialogResult.Cancel);
            Assert.StartsWith("算数の提供画像集データがインストールされていません。", Assert.Single(shown));
            Assert.Empty(Application.OpenForms.OfType<Form_ImageCollection>());
        }

        static void Settings(Action<Form_Settings> set)
        {
            TestEnv.Host.Button("button_Settings").PerformClick();
            Form_Settings f = TestEnv.AddIn.formSettings;
            set(f);
            TestEnv.Click(f, "buttonOK");
            Assert.Null(TestEnv.AddIn.formSettings);
        }

        [Fact]
        public void SettingsTurnSushiki30OffSwitchKyokaAndKanrishaMode()
        {
            var host = TestEnv.Reset();
            Settings(f => TestEnv.Get<CheckBox>(f, "checkBoxSushiki30").Checked = false);
            // With the check box cleared, the print button opens without a notice.
            Assert.Empty(TestEnv.Dialogs(() => host.Button("button_MakePrint").PerformClick()));

            Settings(f =>
            {
                TestEnv.Get<ComboBox>(f, "comboBoxKyoka").SelectedValue = "SCIENCE";
                TestEnv.Get<CheckBox>(f, "checkBoxKanrisha").Checked = true;
            });
            Assert.Equal("SCIENCE", host.AddIn.CurrentKyokaID);
            // The settings row stores the subject id and its label.
            Assert.Equal("SCIENCE|理科", TestEnv.Sql(TestEnv.Es + "/Configure.sdf", "SELECT value||'|'||contents FROM settings WHERE name='CurrentKyoka'"));
            // Admin mode makes the admin menu button visible, and clicking it opens
            // Form_KanriMenu.
            Assert.True(host.Button("button_KanriMenu").Visible);
            host.Button("button_KanriMenu").PerformClick();
            Assert.Single(Application.OpenForms.OfType<Form_KanriMenu>());
        }
    }
}
