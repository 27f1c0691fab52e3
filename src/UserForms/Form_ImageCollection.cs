/*
 * Lets the user pick an image file from one folder and insert it into the open Word document. Load
 * fills the list from the folder. Selecting an entry shows a preview. Insert passes the full path
 * and the wrap combo index to InsertPicture on the add-in. The imageFolder field is set once in
 * Load and is the base for both the preview path and the insert path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_ImageCollection : Form
    {
        // 画像フォルダ
        private string imageFolder;

        public Form_ImageCollection()
        {
            InitializeComponent();
        }

        #region "ロード"
        private void Form_ImageCollection_Load(object sender, EventArgs e)
        {
            // リボンでフォルダを選択したときはそのフォルダ、それ以外は規定の画像集フォルダ
            imageFolder = Globals.ThisAddIn.ImageFolderPath;
            // ImageFolderPath wins; only when it is null is the folder taken from GetPathNameNew
            // for CurrentKyokaID.
            if (imageFolder == null)
            {
                imageFolder = ClsDB.GetPathNameNew(Globals.ThisAddIn.CurrentKyokaID, "image", false);
            }
            labelFolder.Text = imageFolder;

            foreach (string file in Directory.GetFiles(imageFolder))
            {
                // Keeps the text after the last backslash or slash, so C:\img\a.PNG gives a.PNG;
                // with neither, Max is -1 and the whole string is kept.
                string name = file.Substring(Math.Max(file.LastIndexOf('\\'), file.LastIndexOf('/')) + 1);
                // ToLower makes the match case-insensitive, so a.PNG is listed; files with other
                // extensions are skipped.
                switch (Path.GetExtension(name).ToLower())
                {
                    case ".png":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".bmp":
                        listBoxImage.Items.Add(name);
                        break;
                }
            }
            // Preselects the first wrap option, so Insert always has an index from 0 to 6.
            comboBoxWrap.SelectedIndex = 0;
        }
        #endregion

        #region "プレビュー"
        private void listBoxImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous image is disposed on every selection change, including when the
            // selection becomes empty.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }
            if (listBoxImage.SelectedItem == null) return;
            try
            {
                // ファイルをロックしないようにメモリに読み込む
                byte[] data = File.ReadAllBytes(imageFolder + "\\" + listBoxImage.SelectedItem.ToString());
                // The MemoryStream is left open because Image.FromStream needs its stream while
                // the image is in use.
                pictureBox1.Image = Image.FromStream(new MemoryStream(data));
            }
            catch (ArgumentException)
            {
                // 読めない画像はプレビューしない
            }
        }
        #endregion

        #region "挿入"
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (listBoxImage.SelectedItem == null)
            {
                MessageBox.Show("画像を選択してください！", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (Globals.ThisAddIn.Application.Documents.Count == 0)
            {
                MessageBox.Show("画像を挿入する文書を開いてください！", "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The second argument is the combo index, not the option text.
            Globals.ThisAddIn.InsertPicture(imageFolder + "\\" + listBoxImage.SelectedItem.ToString(), comboBoxWrap.SelectedIndex);
        }
        #endregion

        #region "閉じる"
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
