/*
 * Builds and runs a Word add-in pane for filing the active document as a question: a category
 * tree, a title box and attribute inputs generated from a database table. Each generated input
 * stores its attribute id in Tag, and every later lookup (GetComboBox, GetControl, NyuryokuCheck)
 * finds controls by that Tag. Tree clicks and the combos tagged 1030, 1017 and 1018 keep each
 * other in step through node paths under the root "カテゴリ". The Load_F flag, raised only while Load
 * runs, stops combo events from moving the tree selection. The database save checks the inputs,
 * backs up Repository.sdf, calls ClsWord.SaveQuestion with the panel name from SetPanelName, and
 * copies the backup back when the save fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO;


namespace CalriTix.UserForms
{
    public partial class UserControl_MakeQuestion : UserControl
    {
        /// <summary>
        /// Created in Load rather than in InitializeComponent, so GetTitle and SetTitle only work
        /// after Load has run.
        /// </summary>
        private Label labelTitle;
        private TextBox textBox_Title;
        /// <summary>
        /// Parallel arrays indexed by the position of an attribute row in the filtered list; for a
        /// given index only the array that matches that row's input method holds a control, and the
        /// others stay null.
        /// </summary>
        private TextBox[] myTextBoxes;
        private Label[] myLabels;
        /// <summary>
        /// Second dimension is the option index, sized to the largest option count of any row, so a
        /// row with fewer options leaves its trailing slots null.
        /// </summary>
        private CheckBox[,] myChekBoxes;
        private RadioButton[,] myRadioButtons;

        private ComboBox[] myComboBoxes;
        private FlowLayoutPanel[] myFlowPanels;

        /// <summary>
        /// Subject id read once in Load; it selects the SysavelES subfolder for every file path and
        /// decides whether attribute 1002 is shown and checked.
        /// </summary>
        private string strKyokaID;
        /// <summary>
        /// Handed to ClsWord.SaveQuestion on the database save, so SetPanelName must be called
        /// before that button is used.
        /// </summary>
        private string strPanelName;   //対応する右側基本情報パネル名
        /// <summary>
        /// True only while Load runs; myComboBoxes_SelectedIndexChanged checks it before it moves
        /// the tree selection.
        /// </summary>
        private bool Load_F = false;  //最初のLoad_F

        /// <summary>
        /// Holds the whole text of Ryoiki_question_category.xml as read by ReadRyoikiJyoho; stays
        /// null when the file does not exist.
        /// </summary>
        private string strRyoiki; //単元名→領域対応XML

        private CheckBox[] myChekBoxes2;  //チェックボックス出題形式用

        //戻り値
        public string GetKyokaID()
        {
            // Null until Load has fetched the id.
            return strKyokaID;
        }


        //戻り値
        public string GetTitle()
        {
            // Reads the text box that Load creates.
            return textBox_Title.Text;
        }


        //戻り値
        public string GetCategory()
        {
            //選択のばあいTreeView1SelectedFullPath取得時のエラー回避
            string strTemp = treeView_Categories.SelectedNode.Text;
            // Requires a selected node; a node with empty text yields "0" instead of its Tag.
            if (strTemp == "")
            {
                return "0";
            }

            // Otherwise the category is the selected node's Tag as text, which the category XML
            // loader puts on each node.
            string strCategory = treeView_Categories.SelectedNode.Tag.ToString();
            return strCategory;
        }


        //パネル名を設定する
        public void SetPanelName(string strTitle)
        {
            // Only stored here; the value is read when the database save runs.
            strPanelName = strTitle;

        }


        public FlowLayoutPanel GetFlowPanel()
        {
            // Exposes the panel that holds the generated attribute labels and inputs; GetControl
            // and SetRyoikiRadioButton walk its children.
            return this.flowLayoutPanel1;
        }

        //タイトルを設定する
        public void SetTitle(string title)
        {
            // Always appends "_改編", so a title "A" becomes "A_改編"; requires Load to have created
            // the text box.
            textBox_Title.Text = title + "_改編";
        }

        public UserControl_MakeQuestion()  //登録画面のコンストラクタ
        {
            // Builds the designer controls, including a sample category tree that Load replaces.
            InitializeComponent();   //これがないとWinForm作成できないほど重要な処理
        }


        //登録画面のロード
        private void UserControl_MakeQuestion_Load(object sender, EventArgs e)
        {
            // Raised first so that no combo event fired while the controls are being built can
            // move the tree selection.
            Load_F = true;

            // Fetched before anything else because every path and the science-only filter below
            // depend on it.
            strKyokaID = MyClass.ClsDB.GetKyokaID();

            //タイトル
            labelTitle = new Label();
            // panel1 is 50 pixels high and its table is docked to the bottom with a height of 30,
            // which leaves the top 20 pixels for this label and text box.
            labelTitle.Location = new Point(3, 0);
            labelTitle.Size = new Size(64, 20);
            labelTitle.Text = "タイトル";
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            textBox_Title = new TextBox();
            textBox_Title.Location = new Point(73, 0);
            textBox_Title.Size = new Size(268, 19);
            this.panel1.Controls.Add(labelTitle);
            this.panel1.Controls.Add(textBox_Title);

            //カテゴリツリー（ノードのTag=カテゴリコード）
            string strXml = MyClass.ClsDB.GetSysavelRoot() + @"\SysavelES\" + strKyokaID + @"\question_category.xml";
            // Reads root\SysavelES\<subject>\question_category.xml, replaces the designer's sample
            // tree with the single root node built from it, and opens only that first level.
            MyClass.ClsXml clsXml = new MyClass.ClsXml(strXml);
            this.treeView_Categories.Nodes.Clear();
            this.treeView_Categories.Nodes.Add(clsXml.TNode);
            this.treeView_Categories.Nodes[0].Expand();

            //登録用の属性（Tag=属性ID）
            DataTable dt = MyClass.ClsDB.GetDataSetPropatys(strKyokaID);
            // Keeps only rows whose regist is "1"; the row with id 1002 is also dropped unless the
            // subject is SCIENCE.
            List<DataRow> rows = new List<DataRow>();
            // Starts at 1 so the option arrays get at least one column; a row with an empty
            // input_option still counts as 1, since splitting an empty string yields one element.
            int nMax = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // Rows with regist other than "1" produce no controls at all.
                if (dr["regist"].ToString() != "1")
                {
                    continue;
                }
                //領域は理科のみ
                if (dr["id"].ToString() == "1002" && strKyokaID != "SCIENCE")
                {
                    continue;
                }
                // Row order here sets the order of the controls in the panel.
                rows.Add(dr);
                // Tracks the largest option count: with options "A|B|C" and "X|Y" nMax ends at 3.
                nMax = Math.Max(nMax, dr["input_option"].ToString().Split('|').Length);
            }

            // All arrays share the row count, so index i refers to the same attribute in each.
            int n = rows.Count;
            myLabels = new Label[n];
            myTextBoxes = new TextBox[n];
            myComboBoxes = new ComboBox[n];
            myFlowPanels = new FlowLayoutPanel[n];
            myRadioButtons = new RadioButton[n, nMax];
            myChekBoxes = new CheckBox[n, nMax];

            // Each attribute adds an 80-pixel label followed by one 230-pixel input, and the flow
            // break after the input puts the next attribute on a new line.
            for (int i = 0; i < n; i++)
            {
                // The attribute id goes into the Tag of each input control; the label gets no Tag,
                // so Tag lookups skip labels.
                string strTag = rows[i]["id"].ToString();
                string strMethod = rows[i]["input_method"].ToString();
                // Options are separated by '|'; they are used only by radio and check rows.
                string[] arrOption = rows[i]["input_option"].ToString().Split('|');

                myLabels[i] = new Label();
                myLabels[i].Size = new Size(80, 20);
                myLabels[i].Text = rows[i]["name"].ToString();
                myLabels[i].TextAlign = ContentAlignment.MiddleLeft;
                this.flowLayoutPanel1.Controls.Add(myLabels[i]);

                Control cntrl;
                // "combo", "radio" and "check" get their own controls; any other input_method,
                // including an empty one, becomes a text box.
                switch (strMethod)
                {
                    case "combo":
                        // DropDownList lets the user pick only listed items, so the cascade below
                        // controls every value the combos can hold.
                        myComboBoxes[i] = new ComboBox();
                        myComboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                        myComboBoxes[i].Size = new Size(230, 20);
                        myComboBoxes[i].Tag = strTag;
                        // Only the 1030 combo is filled here, with the child texts of the root
                        // node "カテゴリ"; the 1017 and 1018 combos start empty and are filled by the
                        // change handler.
                        if (strTag == "1030") //学年=カテゴリ直下のフォルダ
                        {
                            myComboBoxes[i].Items.AddRange(GetTreeItems("カテゴリ"));
                        }
                        // Every combo gets the handler, but it acts only on tags 1030 and 1017.
                        myComboBoxes[i].SelectedIndexChanged += new EventHandler(myComboBoxes_SelectedIndexChanged);
                        cntrl = myComboBoxes[i];
                        break;

                    case "radio":
                    case "check":
                        // Radio and check rows share a child panel that wraps at 230 pixels; a
                        // MaximumSize height of 0 sets no height limit, so the panel grows with
                        // the options.
                        myFlowPanels[i] = new FlowLayoutPanel();
                        myFlowPanels[i].AutoSize = true;
                        myFlowPanels[i].MaximumSize = new Size(230, 0);
                        // j never passes arrOption.Length, which is at most nMax, so the
                        // two-dimensional arrays cannot overflow.
                        for (int j = 0; j < arrOption.Length; j++)
                        {
                            if (strMethod == "radio")
                            {
                                // Radio buttons of one row share a parent panel, so WinForms makes
                                // them mutually exclusive within that row only.
                                myRadioButtons[i, j] = new RadioButton();
                                myRadioButtons[i, j].AutoSize = true;
                                myRadioButtons[i, j].Text = arrOption[j];
                                myRadioButtons[i, j].Tag = strTag;
                                myFlowPanels[i].Controls.Add(myRadioButtons[i, j]);
                            }
                            else
                            {
                                myChekBoxes[i, j] = new CheckBox();
                                myChekBoxes[i, j].AutoSize = true;
                                myChekBoxes[i, j].Text = arrOption[j];
                                myChekBoxes[i, j].Tag = strTag;
                                myFlowPanels[i].Controls.Add(myChekBoxes[i, j]);
                            }
                        }
                        cntrl = myFlowPanels[i];
                        break;

                    default:
                        // Fallback text box; GetControl counts its value only when non-empty.
                        myTextBoxes[i] = new TextBox();
                        myTextBoxes[i].Size = new Size(230, 19);
                        myTextBoxes[i].Tag = strTag;
                        cntrl = myTextBoxes[i];
                        break;
                }
                // The input is added right after its label so the pair flows on one line.
                this.flowLayoutPanel1.Controls.Add(cntrl);
                this.flowLayoutPanel1.SetFlowBreak(cntrl, true);
            }

            //単元名→領域
            ReadRyoikiJyoho();

            // Cleared after the Ryoiki file has been read, so from now on combo changes also move
            // the tree selection.
            Load_F = false;
        }


        /// <summary>
        /// Overridden with an empty body, so this control paints no background of its own.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        //コンボボックスのインデックスを設定する
        private void SetComboIndex(ComboBox cmbBox, string strText)
        {
            // Compares every item by its ToString text; the last match wins, and with no match the
            // selection stays as it was.
            int i;
            for (i = 0; i < cmbBox.Items.Count; i++)
            {
                if (cmbBox.Items[i].ToString() == strText)
                {   //ここでインデックスを保存
                    cmbBox.SelectedIndex = i;
                }
            }
        }



        /// <summary>
        /// Finds the node for a backslash path from the root and returns its direct children's
        /// texts; "カテゴリ\１年" would give the chapter names under that grade, and an unknown path
        /// gives an empty array, so callers can pass the result straight to AddRange.
        /// </summary>
        private string[] GetTreeItems(string strPath)
        {
            string[] strArr = null;
            TreeNode tn = treeView_Categories.Nodes[0];

            //カテゴリ\学年\単元\章のフルパスでノードを取得
            TreeNode nodRtn = GetTreeNode(tn, strPath);

            if (nodRtn != null)
            {
                int n = nodRtn.Nodes.Count;
                strArr = new string[n];
                for (int i = 0; i < n; i++)
                {
                    strArr[i] = nodRtn.Nodes[i].Text;
                }
                return strArr;
            }
            else
            {
                strArr = new string[0];
                return strArr;
            }

        }


        //pathからノードを検索
        private TreeNode GetTreeNode(TreeNode inNode, string strPath)
        {
            // The starting node is compared by Text, which lets the bare root name "カテゴリ" match;
            // descendants are compared by FullPath, whose separator is the TreeView default
            // backslash.
            if (inNode.Text == strPath)
            {
                return inNode;
            }

            for (int i = 0; i < inNode.Nodes.Count; i++)
            {
                TreeNode tn = inNode.Nodes[i];
                if (tn.FullPath == strPath)
                {
                    return tn;
                }

                // Descends depth first into nodes that have children; because each recursive call
                // first compares its node's Text, a descendant whose own text equals the whole
                // path string also matches.
                if (tn.Nodes.Count > 0)
                {
                    TreeNode tn2 = GetTreeNode(tn, strPath);
                    if (tn2 != null)
                    {
                        return tn2;
                    }
                }
            }

            // Null when no node in this subtree matches.
            return null;
        }


        //再帰により、新しいノードを加える
        private void SetNewNode(string path, TreeNodeCollection nodes)
        {
            // Mirrors the folder tree under path as nodes; each name is the full path minus the
            // parent path and one separator, so "C:\A\B" under "C:\A" becomes "B".
            string[] dirs = Directory.GetDirectories(path);

            foreach (string dir in dirs)
            {
                string dirName = dir.Substring(path.Length + 1); // 指定したディレクトリ配下のディレクトリ名を取り出し

                // ディレクトリノードを作成してツリーに登録
                TreeNode treeNode = new TreeNode();
                treeNode.Text = dirName;

                SetNewNode(dir, treeNode.Nodes);   //再帰

                nodes.Add(treeNode);

            }
        }

        //フォルダを開く
        private void UpdateExpand(TreeNode RootTreeNode, string inTag)
        {
            // Walks the tree depth first comparing each node's Tag text with inTag; on a match it
            // expands and selects that node, but the return ends only the current call, and the
            // outer loops go on with the remaining nodes.
            foreach (TreeNode tn in RootTreeNode.Nodes)
            {

                string strCategory = tn.Tag.ToString();

                if (strCategory == inTag)  //判定条件
                {
                    tn.Expand();   //フォルダを開く
                    this.treeView_Categories.Select();
                    this.treeView_Categories.SelectedNode = tn;
                    this.treeView_Categories.Focus();
                    return;

                }
                else
                {
                    UpdateExpand(tn, inTag);
                }
            }

        }

        /// <summary>
        /// Scans only the direct children of the attribute panel; the last control with a matching
        /// Tag is cast to ComboBox, and null comes back when none matches.
        /// </summary>
        private ComboBox GetComboBox(string tag)
        {
            ComboBox cb = null;
            for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
            {
                if (this.flowLayoutPanel1.Controls[i].Tag != null &&
                    this.flowLayoutPanel1.Controls[i].Tag.ToString() == tag)
                {
                    cb = (ComboBox)this.flowLayoutPanel1.Controls[i];
                }
            }
            return cb;
        }


        //combobox変更イベント処理
        private void myComboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handler shared by all generated combos; the sender's Tag says which level of the
            // category cascade changed.
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                // A 1030 change rebuilds the 1017 list from the tree: picking "１年" looks up
                // "カテゴリ\１年" and lists its children.
                if (cb.Tag.ToString() == "1030") //教科書名
                {
                    ComboBox cb2 = GetComboBox("1017");
                    string item = @"カテゴリ\" + cb.Text; //学年=カテゴリ\
                    string[] strItems = GetTreeItems(item);
                    // Clearing the items also drops the old selection, and the text is emptied
                    // when the new node has no children.
                    cb2.Items.Clear();
                    cb2.Items.AddRange(strItems);
                    if (strItems.Length == 0)
                    {
                        cb2.Text = null;
                    }

                    // Looks the path up again to move the tree to the chosen node; setting
                    // SelectedNode from code does not raise NodeMouseClick, so this does not loop
                    // back.
                    TreeNode nodFirst = treeView_Categories.Nodes[0];
                    TreeNode nodRtn = GetTreeNode(nodFirst, item);
                    //ツリーが選択された場合には、これは実施しない

                    if (nodRtn != null && Load_F == false)
                    {
                        // Skipped during Load through Load_F.
                        treeView_Categories.Select();
                        treeView_Categories.SelectedNode = nodRtn;
                        treeView_Categories.Focus();
                    }
                }

                // A 1017 change fills the 1018 list from the node two levels below the root.
                if (cb.Tag.ToString() == "1017") //章名(数真用)
                {
                    // The 1030 text goes into the path only when that combo has items, so "１年" and
                    // "２．文字の式" give "カテゴリ\１年\２．文字の式".
                    string item = @"カテゴリ\";
                    ComboBox cb3 = GetComboBox("1030"); ;
                    if (cb3.Items.Count > 0) //教科書名
                    {
                        item += cb3.Text;
                    }
                    item = item + @"\" + cb.Text;
                    ComboBox cb2 = GetComboBox("1018"); ;
                    // The 1017 level does not move the tree selection; only its child list is
                    // refreshed.
                    string[] strItems = GetTreeItems(item);
                    cb2.Items.Clear();
                    cb2.Items.AddRange(strItems);
                    if (strItems.Length == 0)
                    {
                        cb2.Text = null;
                    }
                }
            }
        }


        /// <summary>
        /// Wired to Leave in InitializeComponent; the body is empty.
        /// </summary>
        private void UserControl_MakeQuestion_Leave(object sender, EventArgs e)
        {
        }



        // 分割表･解答用紙画面にする
        private void comboBox_Style_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each case overwrites this value before it is used; moveParam is Missing, so HomeKey
            // uses Word's default movement.
            object wdStoryParam = Word.WdUnits.wdSection;
            object moveParam = Type.Missing;

            // The combo holds exactly the three items handled here.
            switch (this.comboBox_Style.Text)
            {
                case "問題":
                    Globals.ThisAddIn.Application.ActiveWindow.Split = false;

                    // "問題" closes any split and moves the cursor to the start of the document.
                    wdStoryParam = Word.WdUnits.wdStory;
                    Globals.ThisAddIn.Application.Selection.HomeKey(ref wdStoryParam, ref moveParam);
                    break;

                case "解答":
                    Globals.ThisAddIn.Application.ActiveWindow.Split = false;
                    wdStoryParam = Word.WdUnits.wdStory;
                    Globals.ThisAddIn.Application.Selection.HomeKey(ref wdStoryParam, ref moveParam);

                    // "解答" goes to the start and then to the next section, that is the second
                    // section of the document.
                    Globals.ThisAddIn.Application.ActiveWindow.Selection.GoToNext(Word.WdGoToItem.wdGoToSection);

                    break;

                case "問題/解答":
                    // "問題/解答" steps back a section, splits the window, then moves forward a
                    // section.
                    Globals.ThisAddIn.Application.ActiveWindow.Selection.GoToPrevious(Word.WdGoToItem.wdGoToSection);
                    Globals.ThisAddIn.Application.ActiveWindow.Split = true;
                    Globals.ThisAddIn.Application.ActiveWindow.Selection.GoToNext(Word.WdGoToItem.wdGoToSection);

                    break;
            }
        }


        //tree選択時
        private void treeView_Categories_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Resets the three cascade combos before syncing them to the clicked node; setting
            // 1030 to -1 also fires the change handler, and if any of the combos is absent the
            // exception is swallowed and the combos after it stay as they were.
            try
            {
                ComboBox cb = GetComboBox("1030");
                cb.SelectedIndex = -1;
                cb = GetComboBox("1017");
                cb.SelectedIndex = -1;
                cb = GetComboBox("1018");
                cb.SelectedIndex = -1;
            }
            catch
            {
            }

            //カテゴリプルダウンを同期させる
            SetCategryPullDown(e.Node.FullPath);
            // Removes any highlight that SearchNodeOpen left on the nodes below the root.
            SearchNodeClear(this.treeView_Categories.Nodes[0]);
        }


        //Treeのカテゴリ名をカテゴリプルダウンに設定
        private void SetCategryPullDown(string strFullPath)
        {
            // Swapping backslashes for '|' and splitting on it divides the path into levels, so a
            // node text that itself contains '|' would be split as well.
            string strptest = strFullPath.Replace(@"\", "|");

            string[] strArr = strptest.Split('|');
            // Level 0 is the root and is skipped; levels 1, 2 and 3 go to combos 1030, 1017 and
            // 1018, and deeper levels are ignored.
            for (var i = 1; i < strArr.Length; i++)
            {
                switch (i)
                {
                    case 1:
                        ComboBox cb1 = GetComboBox("1030"); //教科書名;
                        if (cb1 != null)
                        {
                            // FindString returns the first item that starts with the text, or -1,
                            // which clears the selection; selecting at level 1 fires the handler
                            // that fills the level 2 list before the next pass uses it.
                            cb1.SelectedIndex = cb1.FindString(strArr[i]);
                            if (strKyokaID == "SCIENCE")
                            {
                                // Both continue and break lead to the next level here, because
                                // break only leaves the switch.
                                continue;
                            }
                        }
                        break;

                    case 2:
                        ComboBox cb2 = GetComboBox("1017"); // 章名1
                        if (cb2 != null)
                        {
                            cb2.SelectedIndex = cb2.FindString(strArr[i]);
                            if (strKyokaID == "SCIENCE")
                            {
                                continue;
                            }
                        }
                        break;

                    case 3:
                        ComboBox cb3 = GetComboBox("1018"); // 章名2
                        if (cb3 != null)
                        {
                            cb3.SelectedIndex = cb3.FindString(strArr[i]);
                        }
                        break;

                }

            }
        }


        //データベースに登録
        private void button_DBSave_Click(object sender, EventArgs e)
        {
            // NyuryokuCheck has already shown its messages, so a nonzero result simply stops here.
            int nRet = NyuryokuCheck();

            if (nRet != 0)
            {
                return;
            }


            string strmsg = "データベースに登録しますか？";
            DialogResult result = System.Windows.Forms.MessageBox.Show(strmsg, "確認",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }


            // Refresh repaints the control before the slow save starts.
            Cursor.Current = Cursors.WaitCursor;
            this.Refresh();

            // Cleared before the save; after a failed save it decides whether question files are
            // copied back.
            Globals.ThisAddIn.OverWrite_F = false;

            // SDFファイル退避
            string strFolder;
            string strCpFile;
            string strBKFolder;
            string strBKFile;

            try
            {
                // Copies root\SysavelES\<subject>\Current\Repository.sdf to
                // TempFolder\BACK\<subject>, overwriting any older copy; if anything fails, the
                // save is abandoned before it starts.
                strFolder = CalriTix.MyClass.ClsDB.GetSysavelRoot();
                strCpFile = strFolder + @"\SysavelES\" + strKyokaID + @"\Current\Repository.sdf";

                strBKFolder = CalriTix.MyClass.ClsDB.GetSettings("TempFolder") + @"\BACK\" + strKyokaID;
                strBKFile = strBKFolder + @"\Repository.sdf";

                //フォルダが無いとき
                if (!Directory.Exists(strBKFolder))
                {
                    Directory.CreateDirectory(strBKFolder);
                }
                System.IO.File.Copy(strCpFile, strBKFile, true);
            }
            catch
            {
                MessageBox.Show("DB退避エラーが発生しました！");
                return;
            }


            // The tree is hidden while SaveQuestion and the merge run; DbMargeCurennt runs
            // whatever code SaveQuestion returns.
            treeView_Categories.Visible = false;
            int nRtnCode = MyClass.ClsWord.SaveQuestion(strPanelName);
            // ライブラリ更新
            MyClass.ClsDB.DbMargeCurennt();
            treeView_Categories.Visible = true;

            Cursor.Current = Cursors.Default;

            //保存に成功したとき
            if (nRtnCode == 0)
            {
                // Code 0 is success: the message form is shown when Sushiki30_F is set, and that
                // flag is then cleared, otherwise a plain message box.
                string strMess = "";

                if (Globals.ThisAddIn.Sushiki30_F)
                {
                    Form_QuestionSavedMess form = new Form_QuestionSavedMess();
                    form.ShowDialog();
                    Globals.ThisAddIn.Sushiki30_F = false;
                }
                else
                {
                    strMess = "問題をデータベースに登録しました！";
                    MessageBox.Show(strMess);
                }

                //編集保存フラグをたてる
                Globals.ThisAddIn.Application.ActiveDocument.Saved = true;

                // Marking the Word document as saved keeps Word from asking to save on close.
                return;
            }
            //他のユーザーが使用中のとき
            else if (nRtnCode == -9)
            {
                // Code -9 returns without restoring the backup and without the failure message.
                return;
            }

            //退避SDFファイルを戻す
            try
            {
                // Any other code copies the backup back over the current Repository.sdf,
                // rebuilding the same two paths.
                strFolder = CalriTix.MyClass.ClsDB.GetSysavelRoot();
                strCpFile = strFolder + @"\SysavelES\" + strKyokaID + @"\Current\Repository.sdf";
                strBKFolder = CalriTix.MyClass.ClsDB.GetSettings("TempFolder") + @"\BACK\" + strKyokaID;
                strBKFile = strBKFolder + @"\Repository.sdf";
                System.IO.File.Copy(strBKFile, strCpFile, true);
            }
            catch
            {
                MessageBox.Show("DB退避エラーが発生しました！");
                return;
            }


            // For an overwrite save, files named "<OverWrite_ID>-*" in TempFolder\BACK are copied
            // into that question's folder, so ID 12 matches "12-1.docx"; each copy's errors are
            // ignored one by one, and the outer catch covers the folder lookups.
            if (Globals.ThisAddIn.OverWrite_F)  //上書き保存のとき
            {
                try
                {
                    //更新に失敗した場合：退避file戻す
                    string strFileNO = Globals.ThisAddIn.OverWrite_ID;
                    string strPath = CalriTix.MyClass.ClsDB.GetPathNameNew(strKyokaID, "question", true);
                    string strFolderId = CalriTix.MyClass.ClsDB.GetSaveFolder(strFileNO);
                    string strTargetFolder = strPath + @"\" + strFolderId;

                    string strSourceFolder = CalriTix.MyClass.ClsDB.GetSettings("TempFolder") + @"\BACK";

                    string[] docFiles = Directory.GetFiles(strSourceFolder + @"\", strFileNO + @"-*");
                    foreach (string s in docFiles)
                    {
                        try
                        {
                            // ファイル名・フォルダー名を取得
                            string strFileName = System.IO.Path.GetFileName(s);
                            string strDestFile = strTargetFolder + @"\" + strFileName;
                            System.IO.File.Copy(s, strDestFile, true);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }


            // Shown for every result other than 0 and -9, after the restore steps.
            MessageBox.Show("問題の登録に失敗しました！");

        }


        //データチェック
        public int NyuryokuCheck()
        {
            // Runs every check instead of stopping at the first, so several messages can appear;
            // returns -1 if any failed and 0 otherwise.
            int nRtn = 0;

            ComboBox cb = GetComboBox("1030");
            if (cb.Text.Length == 0)
            {
                string strMsg1 = "カテゴリのフォルダアイコンをクリックして" + Environment.NewLine + "学年や単元名を指定してください！";
                MessageBox.Show(strMsg1);
                cb.Focus();
                nRtn = -1;
            }

            string strValue = GetControl("1031");
            if (strValue == null)
            {
                MessageBox.Show("出題形式を選択してください！");
                this.flowLayoutPanel1.Focus();
                nRtn = -1;
            }

            strValue = GetControl("1032");
            if (strValue == null)
            {
                MessageBox.Show("評価規準を選択してください！");
                this.flowLayoutPanel1.Focus();
                nRtn = -1;
            }

            if (strKyokaID == "SCIENCE")
            {
                strValue = GetControl("1002");
                if (strValue == null)
                {
                    MessageBox.Show("領域を選択してください！");
                    this.flowLayoutPanel1.Focus();
                    nRtn = -1;
                }
            }

            return nRtn;
        }


        //コントロールから値を取り出すメソッド
        //戻り：strinTagのcontrolないの入力値
        private string GetControl(string strinTag)
        {
            // Walks the attribute panel: a text box or combo with the matching Tag gives its
            // non-empty text, and a checked radio or check box with the matching Tag gives its
            // caption; the last match wins, null means nothing was entered, and an exception
            // returns what was found so far.
            string strRtn = null;
            string strValue = null;
            string strTagName;
            FlowLayoutPanel flPnl = GetFlowPanel();
            try
            {
                foreach (Control cntrlComp in flPnl.Controls)
                {
                    // Compares the short class name, so "System.Windows.Forms.TextBox" becomes
                    // "TextBox" and a subclass would fall through every case.
                    string strType = cntrlComp.GetType().ToString();
                    strType = strType.Substring(strType.LastIndexOf(".") + 1);

                    switch (strType)
                    {
                        case "TextBox":
                            TextBox tb = (TextBox)cntrlComp;
                            strTagName = tb.Tag.ToString();
                            strValue = tb.Text;
                            // Empty text counts as no value, so NyuryokuCheck treats a blank field
                            // as missing.
                            if (strinTag == strTagName && strValue.Length > 0)
                            {
                                strRtn = strValue;
                            }
                            break;
                        case "ComboBox":
                            ComboBox cb = (ComboBox)cntrlComp;
                            strTagName = cb.Tag.ToString();
                            strValue = cb.Text;
                            if (strinTag == strTagName && strValue.Length > 0)
                            {
                                strRtn = strValue;
                            }
                            break;
                        case "FlowLayoutPanel":
                            // Check and radio buttons sit one level down, inside each row's child
                            // panel.
                            foreach (Control cntrlChild in cntrlComp.Controls)
                            {
                                string strType2 = cntrlChild.GetType().ToString();
                                strType2 = strType2.Substring(strType2.LastIndexOf(".") + 1);
                                switch (strType2)
                                {

                                    case "CheckBox":
                                        CheckBox cbx = (CheckBox)cntrlChild;
                                        strValue = cbx.Text;
                                        strTagName = cbx.Tag.ToString();
                                        // With several boxes checked, only the caption of the last
                                        // checked one is returned.
                                        if (strinTag == strTagName && cbx.Checked == true)
                                        {
                                            strRtn = strValue;
                                        }
                                        break;
                                    case "RadioButton":
                                        RadioButton rb = (RadioButton)cntrlChild;
                                        strValue = rb.Text;
                                        strTagName = rb.Tag.ToString();
                                        if (strinTag == strTagName && rb.Checked == true)
                                        {
                                            strRtn = strValue;
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }

            return strRtn;
        }


        //更新形式の保存
        private void buttonSaveAS_Click(object sender, EventArgs e)
        {
            //「ドキュメント１」はそのままにしておく！
            string strFileName = Globals.ThisAddIn.Application.ActiveDocument.Name;

            // The document name is read before the first SaveAs because SaveAs renames the active
            // document; the dialog offers "名前を付けてください.docx" in the user's Documents folder.
            string foldername2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string strFileName0 = foldername2 + @"\" + "名前を付けてください.docx";

            saveFileDialog1.DefaultExt = ".docx";    // 拡張子を指定
            saveFileDialog1.Filter = "Word文書ファイル|*.docx"; // ファイルフィルタ
            saveFileDialog1.FileName = strFileName0;  // デフォルトファイル名

            saveFileDialog1.InitialDirectory = foldername2; // ファイルの場所を指定する
            saveFileDialog1.RestoreDirectory = true;
            DialogResult result = saveFileDialog1.ShowDialog();
            //ここで名前を付けたファイルを保存
            if (result == DialogResult.OK)
            {
                //名前付きで保存
                // Wordオブジェクト参照
                object fileName = saveFileDialog1.FileName;
                // Missing.Value leaves every optional SaveAs argument after the file name at
                // Word's default.
                object missing0 = System.Reflection.Missing.Value;

                ((Microsoft.Office.Interop.Word._Document)(Globals.ThisAddIn.Application.ActiveDocument)).SaveAs(ref fileName, ref missing0, ref missing0,
                                    ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0,
                                    ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0);

                //静的保存
                string foldername = MyClass.ClsDB.GetSettings("TempFolder");
                // The second SaveAs writes a copy under the earlier document name into TempFolder,
                // and Word then treats that copy as the active document's file.
                string strpath0 = foldername + @"\" + strFileName;
                string sstFile = strpath0;
                object fileName2 = sstFile;

                // Set just before the TempFolder save; the flag is left set afterwards.
                Globals.ThisAddIn.DocumentSave_F = true;//静的保存において、物理Fileに出力していいよというフラグ

                object missing5 = System.Reflection.Missing.Value;
                object missing6 = System.Reflection.Missing.Value;
                object missing7 = System.Reflection.Missing.Value;
                object missing8 = System.Reflection.Missing.Value;
                object missing9 = System.Reflection.Missing.Value;
                object missing10 = System.Reflection.Missing.Value;
                object missing11 = System.Reflection.Missing.Value;
                object missing12 = System.Reflection.Missing.Value;
                object missing13 = System.Reflection.Missing.Value;
                object missing14 = System.Reflection.Missing.Value;
                object missing15 = System.Reflection.Missing.Value;
                object missing16 = System.Reflection.Missing.Value;
                object missing17 = System.Reflection.Missing.Value;
                object missing18 = System.Reflection.Missing.Value;
                object missing19 = System.Reflection.Missing.Value;

                ((Microsoft.Office.Interop.Word._Document)(Globals.ThisAddIn.Application.ActiveDocument)).SaveAs(ref fileName2, ref missing5, ref missing6,
                                   ref missing7, ref missing8, ref missing9, ref missing10, ref missing11, ref missing12, ref missing13,
                                   ref missing14, ref missing15, ref missing16, ref missing17, ref missing18, ref missing19);

                System.Windows.Forms.MessageBox.Show("Word文書として保存しました。");

            }
            // Disposes the designer's dialog after each use, whether or not the user confirmed.
            saveFileDialog1.Dispose();
        }


        //コントロールにフォントサイズを設定 ver1 
        private void FontSizeChanges2()
        {
            // Applies the configured font size to every direct child only when the primary screen
            // is at least W_size wide, so with W_size 1920 a 1366-pixel screen keeps the current
            // fonts.
            float fltFont = 0;
            int Width1;
            Width1 = Screen.PrimaryScreen.Bounds.Width;

            fltFont = Globals.ThisAddIn.F_size;

            // ディスクトップの幅が基準以上のとき
            if (Width1 >= Globals.ThisAddIn.W_size)
            {
                foreach (Control cntrl in this.Controls)
                {
                    MyClass.ClsWindowsSize.FontSizeChange2(cntrl, fltFont);
                }
            }
        }


        //更新形式の保存
        private void buttonSaveAs_Click_1(object sender, EventArgs e)
        {
            //「ドキュメント１」はそのままにしておく！
            string strFileName = Globals.ThisAddIn.Application.ActiveDocument.Name;

            // Wired to the save-as button; captures the old document name before SaveAs changes
            // it, then offers "名前を付けてください.docx" in the Documents folder.
            string foldername2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string strFileName0 = foldername2 + @"\" + "名前を付けてください.docx";

            // Limits the dialog to .docx files.
            saveFileDialog1.DefaultExt = ".docx";    // 拡張子を指定
            saveFileDialog1.Filter = "Word文書ファイル|*.docx"; // ファイルフィルタ
            saveFileDialog1.FileName = strFileName0;  // デフォルトファイル名

            saveFileDialog1.InitialDirectory = foldername2; // ファイルの場所を指定する
            saveFileDialog1.RestoreDirectory = true;
            DialogResult result = saveFileDialog1.ShowDialog();
            //ここで名前を付けたファイルを保存
            if (result == DialogResult.OK)
            {
                //名前付きで保存
                // Wordオブジェクト参照
                object fileName = saveFileDialog1.FileName;
                // Saves to the chosen file, leaving all optional SaveAs arguments at Word's
                // defaults.
                object missing0 = System.Reflection.Missing.Value;

                ((Microsoft.Office.Interop.Word._Document)(Globals.ThisAddIn.Application.ActiveDocument)).SaveAs(ref fileName, ref missing0, ref missing0,
                                    ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0,
                                    ref missing0, ref missing0, ref missing0, ref missing0, ref missing0, ref missing0);

                //静的保存
                string foldername = MyClass.ClsDB.GetSettings("TempFolder");
                // The copy goes into TempFolder under the name the document had before the first
                // SaveAs, so a document named "Doc1.docx" ends up as TempFolder\Doc1.docx.
                string strpath0 = foldername + @"\" + strFileName;
                string sstFile = strpath0;
                object fileName2 = sstFile;

                // Raised before the second SaveAs and not reset here.
                Globals.ThisAddIn.DocumentSave_F = true;//静的保存において、物理Fileに出力していいよというフラグ

                object missing5 = System.Reflection.Missing.Value;
                object missing6 = System.Reflection.Missing.Value;
                object missing7 = System.Reflection.Missing.Value;
                object missing8 = System.Reflection.Missing.Value;
                object missing9 = System.Reflection.Missing.Value;
                object missing10 = System.Reflection.Missing.Value;
                object missing11 = System.Reflection.Missing.Value;
                object missing12 = System.Reflection.Missing.Value;
                object missing13 = System.Reflection.Missing.Value;
                object missing14 = System.Reflection.Missing.Value;
                object missing15 = System.Reflection.Missing.Value;
                object missing16 = System.Reflection.Missing.Value;
                object missing17 = System.Reflection.Missing.Value;
                object missing18 = System.Reflection.Missing.Value;
                object missing19 = System.Reflection.Missing.Value;

                ((Microsoft.Office.Interop.Word._Document)(Globals.ThisAddIn.Application.ActiveDocument)).SaveAs(ref fileName2, ref missing5, ref missing6,
                                   ref missing7, ref missing8, ref missing9, ref missing10, ref missing11, ref missing12, ref missing13,
                                   ref missing14, ref missing15, ref missing16, ref missing17, ref missing18, ref missing19);

                System.Windows.Forms.MessageBox.Show("Word文書として保存しました。");

            }

            // The dialog is disposed after both the confirm and the cancel paths.
            saveFileDialog1.Dispose();
        }


        //XMLを読み込む::::⇒　指定した教科
        private void ReadRyoikiJyoho()
        {
            // Reads root\SysavelES\<subject>\Ryoiki_question_category.xml in full as Shift_JIS
            // text; when the file is absent strRyoiki keeps its earlier value, which starts as
            // null.
            string strFolder = MyClass.ClsDB.GetSysavelRoot();
            string strFile = strFolder + @"\SysavelES\" + strKyokaID;

            string strPath = strFile + @"\Ryoiki_question_category.xml";

            if (System.IO.File.Exists(strPath))
            {
                using (System.IO.StreamReader rd = new System.IO.StreamReader(strPath, Encoding.GetEncoding("shift_jis")))
                {
                    strRyoiki = rd.ReadToEnd();
                }
            }
        }


        //テキストが一致する領域ラジオボタンを選択する
        private void SetRyoikiRadioButton(string strinTag)
        {
            // Checks every radio button in any row panel whose caption equals the argument,
            // whatever its Tag; checking one clears the others in the same row panel.
            string strRtn = null;
            FlowLayoutPanel flPnl = GetFlowPanel();
            try
            {
                foreach (Control cntrlComp in flPnl.Controls)
                {
                    string strType = cntrlComp.GetType().ToString();
                    strType = strType.Substring(strType.LastIndexOf(".") + 1);

                    switch (strType)
                    {
                        case "FlowLayoutPanel":
                            foreach (Control cntrlChild in cntrlComp.Controls)
                            {
                                string strType2 = cntrlChild.GetType().ToString();
                                strType2 = strType2.Substring(strType2.LastIndexOf(".") + 1);
                                switch (strType2)
                                {
                                    case "RadioButton":
                                        RadioButton rb = (RadioButton)cntrlChild;
                                        strRtn = rb.Text;
                                        if (strinTag == strRtn)
                                        {
                                            rb.Checked = true;
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }




        //Tree再帰
        private void SearchNodeOpen(TreeNode inNode, string strPath)
        {
            // Walks every descendant without stopping early: nodes whose FullPath equals the path
            // are expanded, selected and drawn white on DodgerBlue, all others are drawn black on
            // white, and the starting node itself is left as it is.
            for (int i = 0; i < inNode.Nodes.Count; i++)
            {
                TreeNode tn = inNode.Nodes[i];
                if (tn.FullPath == strPath)
                {
                    tn.Expand();
                    this.treeView_Categories.Select();

                    tn.BackColor = Color.DodgerBlue;
                    tn.ForeColor = Color.White;
                    this.treeView_Categories.SelectedNode = tn;
                    this.treeView_Categories.Focus();
                }
                else
                {
                    tn.BackColor = Color.White;
                    tn.ForeColor = Color.Black;
                }

                if (tn.Nodes.Count > 0)
                {
                    SearchNodeOpen(tn, strPath);
                }
            }

        }

        //Tree再帰
        private void SearchNodeClear(TreeNode inNode)
        {
            // Resets the colours of every descendant, but not of the node passed in.
            for (int i = 0; i < inNode.Nodes.Count; i++)
            {
                TreeNode tn = inNode.Nodes[i];

                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;

                if (tn.Nodes.Count > 0)
                {
                    SearchNodeClear(tn);
                }
            }

        }

        //Treeから学年を取得
        private string GakunenNode(string gakunen)
        {
            // Maps the full-width grade labels "１年" to "６年" onto "小1" to "小6"; any other text,
            // such as "７年", gives an empty string.
            string strRtn = "";

            switch (gakunen)
            {

                case "１年":
                    strRtn = "小1";
                    break;
                case "２年":
                    strRtn = "小2";
                    break;
                case "３年":
                    strRtn = "小3";
                    break;
                case "４年":
                    strRtn = "小4";
                    break;
                case "５年":
                    strRtn = "小5";
                    break;
                case "６年":
                    strRtn = "小6";
                    break;
            }
            return strRtn;

        }






        //----------------------------------------------------------------
        // ここからVISUAL STUDIO制御記述ゾーンです
        //----------------------------------------------------------------

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer fields; flowLayoutPanel1 is the container for all the generated attribute
        /// controls.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treeView_Categories;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox comboBox_Style;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button button_DBSave;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;


        /// <summary>
        /// The components container holds imageList1 and toolTip1; base.Dispose also disposes the
        /// child controls, including the generated ones.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Lays out panel1 at the top with the "表示形式" label and the style combo, then
        /// splitContainer1 with the category tree above and splitContainer2 below, which holds the
        /// attribute panel and, underneath, the two buttons. It wires Load, Leave, NodeMouseClick,
        /// the style combo and both buttons, with the save-as button bound to buttonSaveAs_Click_1,
        /// and builds the sample tree rooted at "カテゴリ" that Load replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("１．正の数・負の数", 0, 1);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("２．正の数・負の数の数で量", 0, 1);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("章末", 0, 1);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("a数の集合と四則", 0, 1);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("１．正の数・負の数", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("２．文字の式", 0, 1);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("３．方程式");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("４．比例と反比例", 0, 1);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("７．資料の活用", 0, 1);
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("１年", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("２年", 0, 1);
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("３年", 0, 1);
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("カテゴリ", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode15,
            treeNode16,
            treeNode17});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalriTix.UserForms.UserControl_MakeQuestion));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox_Style = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView_Categories = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.button_DBSave = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 50);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.Controls.Add(this.comboBox_Style, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(350, 30);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // comboBox_Style
            // 
            this.comboBox_Style.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.comboBox_Style.AutoCompleteCustomSource.AddRange(new string[] {
            "問題",
            "解答",
            "解説",
            "問題+解答",
            "問題+解説+解答"});
            this.comboBox_Style.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Style.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Style.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_Style.FormattingEnabled = true;
            this.comboBox_Style.Items.AddRange(new object[] {
            "問題",
            "解答",
            "問題/解答"});
            this.comboBox_Style.Location = new System.Drawing.Point(73, 3);
            this.comboBox_Style.Name = "comboBox_Style";
            this.comboBox_Style.Size = new System.Drawing.Size(268, 20);
            this.comboBox_Style.TabIndex = 4;
            this.toolTip1.SetToolTip(this.comboBox_Style, "・問題／解答･解説を選択すると、画面を分割して表示します。\r\n　元にもどすには、問題または解答･解説などの単独項目を選択します。");
            this.comboBox_Style.SelectedIndexChanged += new System.EventHandler(this.comboBox_Style_SelectedIndexChanged_1);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "表示形式";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 50);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView_Categories);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(350, 510);
            this.splitContainer1.SplitterDistance = 207;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeView_Categories
            // 
            this.treeView_Categories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView_Categories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Categories.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.treeView_Categories.ImageIndex = 0;
            this.treeView_Categories.ImageList = this.imageList1;
            this.treeView_Categories.Location = new System.Drawing.Point(0, 0);
            this.treeView_Categories.Name = "treeView_Categories";
            treeNode6.ImageIndex = 0;
            treeNode6.Name = "ノード0";
            treeNode6.SelectedImageIndex = 1;
            treeNode6.Text = "１．正の数・負の数";
            treeNode7.ImageIndex = 0;
            treeNode7.Name = "ノード1";
            treeNode7.SelectedImageIndex = 1;
            treeNode7.Text = "２．正の数・負の数の数で量";
            treeNode8.ImageIndex = 0;
            treeNode8.Name = "ノード2";
            treeNode8.SelectedImageIndex = 1;
            treeNode8.Text = "章末";
            treeNode9.ImageIndex = 0;
            treeNode9.Name = "ノード3";
            treeNode9.SelectedImageIndex = 1;
            treeNode9.Text = "a数の集合と四則";
            treeNode10.ImageIndex = 0;
            treeNode10.Name = "ノード4";
            treeNode10.SelectedImageIndex = 1;
            treeNode10.Text = "１．正の数・負の数";
            treeNode11.ImageIndex = 0;
            treeNode11.Name = "ノード5";
            treeNode11.SelectedImageIndex = 1;
            treeNode11.Text = "２．文字の式";
            treeNode12.Name = "ノード6";
            treeNode12.Text = "３．方程式";
            treeNode13.ImageIndex = 0;
            treeNode13.Name = "ノード7";
            treeNode13.SelectedImageIndex = 1;
            treeNode13.Text = "４．比例と反比例";
            treeNode14.ImageIndex = 0;
            treeNode14.Name = "ノード8";
            treeNode14.SelectedImageIndex = 1;
            treeNode14.Text = "７．資料の活用";
            treeNode15.ImageIndex = 0;
            treeNode15.Name = "ノード1";
            treeNode15.SelectedImageIndex = 1;
            treeNode15.Text = "１年";
            treeNode16.ImageIndex = 0;
            treeNode16.Name = "ノード2";
            treeNode16.SelectedImageIndex = 1;
            treeNode16.Text = "２年";
            treeNode17.ImageIndex = 0;
            treeNode17.Name = "ノード3";
            treeNode17.SelectedImageIndex = 1;
            treeNode17.Text = "３年";
            treeNode18.ImageIndex = 0;
            treeNode18.Name = "ノード0";
            treeNode18.SelectedImageIndex = 1;
            treeNode18.Text = "カテゴリ";
            this.treeView_Categories.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode18});
            this.treeView_Categories.SelectedImageIndex = 1;
            this.treeView_Categories.Size = new System.Drawing.Size(348, 205);
            this.treeView_Categories.TabIndex = 0;
            this.treeView_Categories.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_Categories_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder01-001.gif");
            this.imageList1.Images.SetKeyName(1, "folder01-011.gif");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            this.splitContainer2.Panel1MinSize = 190;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonSaveAs);
            this.splitContainer2.Panel2.Controls.Add(this.button_DBSave);
            this.splitContainer2.Panel2MinSize = 30;
            this.splitContainer2.Size = new System.Drawing.Size(348, 297);
            this.splitContainer2.SplitterDistance = 252;
            this.splitContainer2.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2);
            this.panel2.Size = new System.Drawing.Size(348, 252);
            this.panel2.TabIndex = 6;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(344, 248);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSaveAs.Location = new System.Drawing.Point(188, 6);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(155, 26);
            this.buttonSaveAs.TabIndex = 1;
            this.buttonSaveAs.Text = "名前を付けてWord文書保存";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click_1);
            // 
            // button_DBSave
            // 
            this.button_DBSave.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_DBSave.ForeColor = System.Drawing.Color.Red;
            this.button_DBSave.Location = new System.Drawing.Point(2, 6);
            this.button_DBSave.Name = "button_DBSave";
            this.button_DBSave.Size = new System.Drawing.Size(185, 26);
            this.button_DBSave.TabIndex = 0;
            this.button_DBSave.Text = "この問題をデータベースに登録";
            this.toolTip1.SetToolTip(this.button_DBSave, "・現在の問題をデータベースに登録します。\r\n　問題、解答・解説はセットで登録されます。");
            this.button_DBSave.UseVisualStyleBackColor = true;
            this.button_DBSave.Click += new System.EventHandler(this.button_DBSave_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTip1.ForeColor = System.Drawing.Color.Black;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 20;
            // 
            // UserControl_MakeQuestion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MinimumSize = new System.Drawing.Size(350, 350);
            this.Name = "UserControl_MakeQuestion";
            this.Size = new System.Drawing.Size(350, 560);
            this.Tag = "UserControl_MakeQuestion";
            this.Load += new System.EventHandler(this.UserControl_MakeQuestion_Load);
            this.Leave += new System.EventHandler(this.UserControl_MakeQuestion_Leave);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
