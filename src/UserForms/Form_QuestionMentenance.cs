/*
 * Shows the question records of one subject in a grid and lets the user narrow them by category
 * tree, by title words, or by a search panel built from that subject's property table. strID holds
 * the subject id, and every query, settings path and MATH/SCIENCE branch reads it. MakePropaty
 * puts the search and extra-field controls into two flow panels and stores each property id in the
 * control's Tag. The search button reads those Tags back to build a parameterised SELECT on
 * GridTbl, and the tree, title box and clear button each run their own query on the same table.
 * The grid's column order and visibility are written to GridDisp.txt when the form closes, and
 * they are read back when the QuestionGridSave setting is "ON".
 */
using CalriTix.MyClass;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;

namespace CalriTix.UserForms
{
    public partial class Form_QuestionMentenance : Form
    {
        /// <summary>
        /// Compared with "MATH" and "SCIENCE" to pick the column list and which controls are
        /// visible, and used as a folder name when building settings paths.
        /// </summary>
        private string strID;                   //教科ID
        /// <summary>
        /// Set to true only while Load binds the subject combo box, so it is false again before the
        /// explicit handler call at the end of Load.
        /// </summary>
        private bool LoadFlag = false;          //教科切替中
        private string strNendo;
        private string strPage;
        private Dictionary<string, string> dbArry = new Dictionary<string, string>();        //表示中の問題の値
        private Dictionary<string, string> dbUpdateArry = new Dictionary<string, string>();  //更新する値
        private List<string> downLoadArry = new List<string>();
        /// <summary>
        /// MakePropaty rebuilds this array from the options of property "1005", and the search
        /// button ORs its checked boxes together; when the subject has no such property it stays
        /// empty and adds no condition.
        /// </summary>
        private CheckBox[] myChekBoxSashi = new CheckBox[0];  //収録冊子（分類）の検索用

        public Form_QuestionMentenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource so that the binding uses "title"
        /// and "code" from the start; SelectedValue then selects the subject returned by
        /// ClsDB.GetKyokaID.
        /// </summary>
        private void Form_QuestionMentenance_Load(object sender, EventArgs e)
        {
            LoadFlag = true;
            // Only the columns defined on the form are shown, and MakeDataGrid and SetGridDisp
            // look them up by name, for example Column_K1002.
            dataGridView1.AutoGenerateColumns = false;
            comboBox_DataSelect.DisplayMember = "title";
            comboBox_DataSelect.ValueMember = "code";
            comboBox_DataSelect.DataSource = ClsDB.GetDataSetTextBooks();
            comboBox_DataSelect.SelectedValue = ClsDB.GetKyokaID();
            LoadFlag = false;

            //現在の教科で表示
            comboBox_DataSelect_SelectedIndexChanged(comboBox_DataSelect, EventArgs.Empty);
        }

        //カテゴリツリーを作成
        private void MakeTreeView()
        {
            // The tree file lives under the RootFolder setting in a folder named after strID;
            // ClsXml supplies one root node, and GetTreeItems always starts from Nodes[0].
            string strXmlPath = ClsDB.GetSettings("RootFolder") + "\\" + strID + "\\question_category.xml";
            ClsXml clsXml = new ClsXml(strXmlPath);
            treeView_Categories.Nodes.Clear();
            treeView_Categories.Nodes.Add(clsXml.TNode);
            treeView_Categories.Nodes[0].Expand();
        }

        //グリッドを作成
        private void MakeDataGrid()
        {
            // The saved layout is applied after the K1002 visibility rule, so a layout file that
            // lists Column_K1002 overrides the SCIENCE-only choice made here.
            dataGridView1.DataSource = GetGridData(strID);
            dataGridView1.Columns["Column_K1002"].Visible = (strID == "SCIENCE");
            string tempStr = ClsDB.GetSettings("QuestionGridSave");
            if (tempStr == "ON") { SetGridDisp(); }
        }

        //検索条件と追加項目のコントロールを作成
        private void MakePropaty()
        {
            // Both panels and the 1005 array are reset so that no control or checkbox from the
            // previously chosen subject remains searchable.
            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel2.Controls.Clear();
            myChekBoxSashi = new CheckBox[0];
            chekGakunen1.Visible = (strID == "MATH");
            chekGakunen2.Visible = (strID == "MATH");
            chekPageA.Visible = (strID == "MATH");
            chekPageB.Visible = (strID == "MATH");

            DataTable dt = ClsDB.GetDataSetPropatys(strID);
            // With no property table, the panels stay empty, and the search button then filters
            // only by grade, page and the fixed id condition.
            if (dt == null) { return; }
            foreach (DataRow row in dt.Rows)
            {
                string strTag = row["id"].ToString();
                string strName = row["name"].ToString();
                string strMethod = row["input_method"].ToString();
                string strOption = row["input_option"].ToString();
                // The guard is needed because "".Split('|') returns one empty string, which would
                // otherwise create a single checkbox with blank text.
                string[] items = (strOption == "") ? new string[0] : strOption.Split('|');

                //検索条件（学年は学年チェック、領域は理科のみ）
                if (row["search"].ToString() == "1" && strTag != "1030" && (strTag != "1002" || strID == "SCIENCE"))
                {
                    Control ctl;
                    // A check-type property with no options becomes one CheckBox carrying the tag,
                    // and the search button turns it into K{tag} = '1'; every other kind gets a
                    // Label placed before it.
                    if (strMethod == "check" && items.Length == 0)
                    {
                        ctl = new CheckBox() { Text = strName, Tag = strTag, AutoSize = true };
                    }
                    else
                    {
                        flowLayoutPanel1.Controls.Add(new Label() { Text = strName, Width = 110, TextAlign = ContentAlignment.MiddleLeft });
                        if (items.Length == 0)
                        {
                            ctl = new TextBox() { Tag = strTag, Width = 200 };
                        }
                        else
                        {
                            //収録冊子（分類）はmyChekBoxSashiで検索するのでTagなし
                            FlowLayoutPanel fl = new FlowLayoutPanel() { AutoSize = true, Margin = new Padding(0) };
                            // If this panel had a Tag, the tag-driven checkbox loop in the search
                            // button would add a second K1005 group built from the same boxes.
                            if (strTag != "1005") { fl.Tag = strTag; }
                            foreach (string item in items)
                            {
                                fl.Controls.Add(new CheckBox() { Text = item, AutoSize = true });
                            }
                            if (strTag == "1005")
                            {
                                myChekBoxSashi = fl.Controls.OfType<CheckBox>().ToArray();
                            }
                            ctl = fl;
                        }
                    }
                    flowLayoutPanel1.Controls.Add(ctl);
                    // The flow break goes after the input control, so the label and its control
                    // share one row and the next property starts a new row.
                    flowLayoutPanel1.SetFlowBreak(ctl, true);
                }

                //追加項目（K1030より後でpanelDBに無い項目）
                if (int.Parse(strTag) > 1030 && !panelDB.Controls.Cast<Control>().Any(c => strTag.Equals(c.Tag)))
                {
                    Label lb = new Label() { Text = strName, Tag = strTag, Width = 110, TextAlign = ContentAlignment.MiddleLeft };
                    lb.Click += new EventHandler(myLabels2_Click);
                    flowLayoutPanel2.Controls.Add(lb);
                    Control ctl;
                    // On this side a check-type property always becomes a single CheckBox, even
                    // when it has options; other properties with options become radio buttons that
                    // all carry the tag, and the rest become a TextBox.
                    if (strMethod == "check")
                    {
                        ctl = new CheckBox() { Tag = strTag, AutoSize = true };
                    }
                    else if (items.Length > 0)
                    {
                        ctl = new FlowLayoutPanel() { AutoSize = true, Margin = new Padding(0) };
                        foreach (string item in items)
                        {
                            ctl.Controls.Add(new RadioButton() { Text = item, Tag = strTag, AutoSize = true });
                        }
                    }
                    else
                    {
                        ctl = new TextBox() { Tag = strTag, Width = 220 };
                    }
                    flowLayoutPanel2.Controls.Add(ctl);
                    flowLayoutPanel2.SetFlowBreak(ctl, true);
                }
            }
        }

        //パスのノードの子ノードのテキストを取得
        private string[] GetTreeItems(string strPath)
        {
            // Returns an empty array rather than null when no node matches, so callers can
            // AddRange the result straight away; it throws if the tree has no root node.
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
            // The root is matched by its Text because its FullPath is its text; below it, nodes
            // are matched by FullPath, which uses the tree's PathSeparator, in depth-first order,
            // and the first match wins.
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

                // Only nodes that have children are searched recursively, and null is returned
                // only after every branch has been checked.
                if (tn.Nodes.Count > 0)
                {
                    TreeNode tn2 = GetTreeNode(tn, strPath);
                    if (tn2 != null)
                    {
                        return tn2;
                    }
                }
            }

            return null;
        }

        //グリッド表示用データ取得
        DataTable GetGridData(string kyokaID)
        {
            // Opens a connection per call to the subject's database; the MATH query leaves out
            // K1002, and both queries keep only rows whose my_flg is N'収録データ'.
            string connectionString = ClsDB.GetConnectStringTeikyo(kyokaID);
            DataSet dataSet = new DataSet("GridData");
            SqlCeDataAdapter dataAdapter;
            DataTable dataTable = null;
            using (SqlCeConnection con = new SqlCeConnection(connectionString))
            {
                try
                {
                    con.Open();
                    string strQuery;
                    if (kyokaID == "MATH")
                    {
                        strQuery = "SELECT id, title, K1016, K1030, K1017, K1018, my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
                    }
                    else
                    {
                        strQuery = "SELECT id, title, K1002, K1016, K1030, K1017, K1018,  my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
                    }
                    strQuery += " WHERE my_flg = N'収録データ'";
                    strQuery += " ORDER BY id";
                    dataAdapter = new SqlCeDataAdapter(strQuery, con);
                    dataAdapter.Fill(dataSet, "Grid");
                    dataTable = dataSet.Tables["Grid"];
                }
                catch (SqlCeException ex)
                {
                    // On a SqlCeException the message is shown and null is returned, so a caller
                    // that binds the result leaves the grid empty.
                    MessageBox.Show(ex.Message);
                }
            }
            return dataTable;
        }

        //検索条件の値をパラメータとして追加し、そのパラメータ名を返す
        private static string AddSqlParam(List<SqlCeParameter> sqlParams, object value)
        {
            // Names follow the list's size, so with an empty list the first call returns "@p0" and
            // the next returns "@p1"; the caller puts the name in the SQL text while the value
            // travels as a parameter.
            string name = "@p" + sqlParams.Count.ToString();
            sqlParams.Add(new SqlCeParameter(name, value));
            return name;
        }

        //グリッドの行を選択した時
        private void dataGridView1_RowHeaderMouseClick_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The second cell of the clicked row supplies the key for MondaiDisp, and AllClear
            // runs first so that no values from the previous question remain.
            int i = e.RowIndex;
            AllClear();
            MondaiDisp(dataGridView1.Rows[i].Cells[1].Value.ToString());
        }

        //指定したタグのコンボボックスオブジェクトを取得
        ComboBox GetComboBox(string tag)
        {
            // Only direct children of panelDB are searched; the type name is compared after the
            // last dot, so a control derived from ComboBox does not match, and if several match
            // the last one wins. Returns null when none matches.
            ComboBox cmb = null;
            for (int k = 0; k < panelDB.Controls.Count; k++)
            {
                if (panelDB.Controls[k].Tag != null)
                {
                    if (panelDB.Controls[k].Tag.ToString() == tag)
                    {
                        string strClasName = panelDB.Controls[k].GetType().ToString();
                        strClasName = strClasName.Substring(strClasName.LastIndexOf(".") + 1);
                        if (strClasName == "ComboBox")
                        {
                            cmb = (ComboBox)panelDB.Controls[k];
                        }
                    }
                }
            }
            return (cmb);
        }

        //プルダウンのアイテムが変更された時
        private void myComboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting in "1030" refills "1017", "1017" refills "1018", and "1018" refills "1019"
            // when it exists, each time from the children of the tree node on the path so far; for
            // example grade "A" and 1017 value "B" give the path カテゴリ\A\B.
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                if (cmb.Tag.ToString() == "1030")
                {
                    ComboBox nCmb = GetComboBox("1017");
                    string wPath = @"カテゴリ\" + cmb.Text;
                    string[] items = GetTreeItems(wPath);

                    nCmb.Items.Clear();
                    nCmb.Items.AddRange(items);
                    // When the node has no children, the next combo's text is blanked so that a
                    // value from the old list is not left showing.
                    if (items.Length == 0) { nCmb.Text = null; }
                }
                if (cmb.Tag.ToString() == "1017")
                {
                    string wPath = @"カテゴリ\";
                    ComboBox cmbGrade = GetComboBox("1030");
                    // The grade part is added to the path only when the grade combo has items.
                    if (cmbGrade.Items.Count > 0) { wPath = wPath + cmbGrade.Text; }
                    wPath = wPath + "\\" + cmb.Text;
                    ComboBox nCmb = GetComboBox("1018");
                    string[] items = GetTreeItems(wPath);

                    nCmb.Items.Clear();
                    nCmb.Items.AddRange(items);
                    if (items.Length == 0) { nCmb.Text = null; }
                }
                if (cmb.Tag.ToString() == "1018")
                {
                    ComboBox tmCmb = GetComboBox("1019");
                    if (tmCmb != null)
                    {

                        string wPath = @"カテゴリ\";
                        ComboBox cmbGrade = GetComboBox("1030");
                        if (cmbGrade.Items.Count > 0) { wPath = wPath + cmbGrade.Text; }
                        ComboBox cmbBigClass = GetComboBox("1017");
                        if (cmbBigClass.Items.Count > 0) { wPath = wPath + "\\" + cmbBigClass.Text; }
                        wPath = wPath + "\\" + cmb.Text;

                        string[] items = GetTreeItems(wPath);

                        tmCmb.Items.Clear();
                        tmCmb.Items.AddRange(items);
                        if (items.Length == 0) { tmCmb.Text = null; }
                    }
                }

            }
        }
        //検索ボタンを押した時の処理
        private void buttonKensaku_Click_1(object sender, EventArgs e)
        {
            // Builds one SELECT in which each condition group is wrapped in parentheses and joined
            // with AND, while the choices inside a group are joined with OR (AND for
            // space-separated keywords); user-entered text is passed through AddSqlParam, and the
            // grade patterns are fixed literals.
            string wSql = "";
            string strLvl;
            string strCategory = "root";
            int cc = flowLayoutPanel1.Controls.Count;
            List<SqlCeParameter> sqlParams = new List<SqlCeParameter>();

            string strSql;
            if (strID == "MATH")
            {
                strSql = "SELECT id, title, K1016, K1030, K1017, K1018, my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
            }
            else
            {
                strSql = "SELECT id, title, K1002, K1016, K1030, K1017, K1018,  my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
            }
            // strCategory is set to "root" above, so the query starts with WHERE id > 10000 and
            // every later group can be appended with AND.
            if (strCategory == "root")
            {
                strSql += " WHERE id > 10000 ";
            }
            else
            {
                strSql += " WHERE category_code Like " + AddSqlParam(sqlParams, strCategory + "%");
            }
            // Example: with boxes "X" and "Y" checked this appends AND (K1005 = @pN OR K1005 =
            // @pN+1).
            int c = myChekBoxSashi.Length;
            wSql = "";
            for (int i = 0; i < c; i++)
            {
                var myChekBox = myChekBoxSashi[i];
                if (myChekBox.Checked)
                {
                    if (wSql != "")
                    {
                        wSql = wSql + " OR K1005 = " + AddSqlParam(sqlParams, myChekBox.Text);
                    }
                    else
                    {
                        wSql = wSql + "K1005 = " + AddSqlParam(sqlParams, myChekBox.Text);
                    }
                }
            }
            if (wSql != "")
            {
                strSql = strSql + " AND (" + wSql + ")";
            }

            wSql = "";
            // Grades 1 and 2 are offered only for MATH, and grades 3 to 6 for every subject; each
            // checked grade adds a substring LIKE on K1030, so checking 3 and 5 gives (K1030 Like
            // '%小3%' OR K1030 Like '%小5%').
            if (strID == "MATH")
            {

                if (chekGakunen1.Checked)
                {
                    strLvl = "小1";
                    if (wSql != "")
                    {
                        wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                    }
                    else
                    {
                        wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                    }
                }
                if (chekGakunen2.Checked)
                {
                    strLvl = "小2";
                    if (wSql != "")
                    {
                        wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                    }
                    else
                    {
                        wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                    }
                }
            }
            if (chekGakunen3.Checked)
            {
                strLvl = "小3";
                if (wSql != "")
                {
                    wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                }
                else
                {
                    wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                }
            }
            if (chekGakunen4.Checked)
            {
                strLvl = "小4";
                if (wSql != "")
                {
                    wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                }
                else
                {
                    wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                }
            }
            if (chekGakunen5.Checked)
            {
                strLvl = "小5";
                if (wSql != "")
                {
                    wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                }
                else
                {
                    wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                }
            }
            if (chekGakunen6.Checked)
            {
                strLvl = "小6";
                if (wSql != "")
                {
                    wSql = wSql + " OR K1030 Like '%" + strLvl + "%'";
                }
                else
                {
                    wSql = wSql + "K1030 Like '%" + strLvl + "%'";
                }
            }
            if (wSql != "")
            {
                strSql = strSql + " AND (" + wSql + ")";
            }

            wSql = "";
            // Each tagged option panel except "1022" becomes its own AND group of ORed equality
            // tests on column K{tag}; wSql is emptied after every control, so choices in different
            // panels are never ORed together.
            for (int i = 0; i < cc; i++)
            {
                if (flowLayoutPanel1.Controls[i].Tag != null)
                {
                    string strClasName = flowLayoutPanel1.Controls[i].GetType().ToString();
                    strClasName = strClasName.Substring(strClasName.LastIndexOf(".") + 1);
                    string strTag = flowLayoutPanel1.Controls[i].Tag.ToString();
                    if (strClasName == "FlowLayoutPanel" && strTag != "1022")
                    {
                        FlowLayoutPanel fl = flowLayoutPanel1.Controls[i] as FlowLayoutPanel;
                        int cControl = fl.Controls.Count;
                        for (int j = 0; j < cControl; j++)
                        {
                            // On the search side these panels hold only CheckBoxes, which is what
                            // the as-cast relies on.
                            CheckBox myChk = fl.Controls[j] as CheckBox;
                            if (myChk.Checked)
                            {
                                if (wSql != "")
                                {
                                    wSql = wSql + " OR K" + strTag + " = " + AddSqlParam(sqlParams, myChk.Text);
                                }
                                else
                                {
                                    wSql = wSql + "K" + strTag + " = " + AddSqlParam(sqlParams, myChk.Text);
                                }
                            }

                        }

                    }
                }
                if (wSql != "")
                {
                    strSql = strSql + " AND (" + wSql + ")";
                    wSql = "";
                }

            }
            wSql = "";
            // Because wSql is emptied after each control, every checked standalone box adds a
            // separate AND group, so all checked flags must equal '1'.
            for (int i = 0; i < cc; i++)
            {
                if (flowLayoutPanel1.Controls[i].Tag != null)
                {
                    string strClasName = flowLayoutPanel1.Controls[i].GetType().ToString();
                    strClasName = strClasName.Substring(strClasName.LastIndexOf(".") + 1);
                    string strTag = flowLayoutPanel1.Controls[i].Tag.ToString();
                    if (strClasName == "CheckBox")
                    {
                        CheckBox myChk = flowLayoutPanel1.Controls[i] as CheckBox;
                        if (myChk.Checked)
                        {
                            if (wSql != "")
                            {
                                wSql = wSql + " OR K" + strTag + " = '1'";
                            }
                            else
                            {
                                wSql = wSql + "K" + strTag + " = '1'";
                            }
                        }
                    }
                }
                if (wSql != "")
                {
                    strSql = strSql + " AND (" + wSql + ")";
                    wSql = "";
                }

            }
            wSql = "";
            // This local strPage holds the page prefix for this search only.
            string strPage = "";
            for (int i = 0; i < cc; i++)
            {
                if (flowLayoutPanel1.Controls[i].Tag != null)
                {
                    if (flowLayoutPanel1.Controls[i].Tag.ToString() == "1007")
                    {
                        TextBox txt = flowLayoutPanel1.Controls[i] as TextBox;
                        if (txt.Text.Length > 0)
                        {
                            string strPageNo = txt.Text;
                            // Because empty input has already been skipped, one to three digits
                            // pass; for example "7" becomes "007", and for MATH with only A
                            // checked the pattern is '%a007%'; with both A and B, or neither,
                            // checked there is no prefix.
                            if (Regex.IsMatch(strPageNo, "^[0-9]{0,3}$"))
                            {
                                int iPageNo = int.Parse(strPageNo);
                                if (strID == "MATH")
                                {
                                    if (chekPageA.Checked || chekPageB.Checked)
                                    {
                                        if (chekPageB.Checked == false)
                                        {
                                            strPage = "a";
                                        }
                                        else if (chekPageA.Checked == false)
                                        {
                                            strPage = "b";
                                        }
                                    }
                                }
                                wSql = wSql + "K1007 Like '%" + strPage + iPageNo.ToString("000") + "%'";
                            }
                            else
                            {
                                // Invalid page input stops the whole search before any query runs.
                                MessageBox.Show("ページ番号を３桁以内の半角数字で入力してください！");
                                txt.Focus();
                                return;
                            }
                        }
                    }
                }
            }
            if (wSql != "")
            {
                strSql = strSql + " AND (" + wSql + ")";
            }
            wSql = "";
            for (int i = 0; i < cc; i++)
            {
                if (flowLayoutPanel1.Controls[i].Tag != null)
                {
                    if (flowLayoutPanel1.Controls[i].Tag.ToString() == "1021")
                    {
                        TextBox txt = flowLayoutPanel1.Controls[i] as TextBox;
                        if (txt.Text.Length > 0)
                        {
                            string[] wstr;
                            string strs = txt.Text;

                            //全角スペース・全角カンマは半角へ変換する
                            //入力欄でスペース（半角 or 全角）で区切りAND検索、カンマ（半角 or 全角）で区切りOR検索
                            strs = strs.Replace("　", " ");
                            strs = strs.Replace("，", ",");
                            // Mixing both separators is rejected with no query; the text is
                            // normalised first, so a full-width and a half-width separator count
                            // the same.
                            if (strs.Contains(" ") && strs.Contains(","))
                            {
                                string strErrMsg = "キーワード検索には「スペース」と「カンマ」の両方を使用することができません！";
                                strErrMsg = strErrMsg + "\r\n" + "「スペース」か「カンマ」のどちらか１つにしてください！";
                                MessageBox.Show(strErrMsg);
                                txt.Focus();
                                return;
                            }
                            if (strs.Contains(" "))
                            {
                                // Split keeps empty entries, so a doubled or trailing space adds a
                                // pattern "%%" as one of the ANDed terms.
                                wstr = strs.Split(' ');
                                foreach (var i1 in wstr)
                                {
                                    if (wSql != "")
                                    {
                                        wSql = wSql + " AND K1021 Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                                    }
                                    else
                                    {
                                        wSql = wSql + "K1021 Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                                    }
                                }
                            }
                            else if (strs.Contains(","))
                            {
                                // Example: "x，y" becomes "x,y" and yields (K1021 Like @pN OR K1021
                                // Like @pN+1) with the values "%x%" and "%y%".
                                wstr = strs.Split(',');
                                foreach (var i1 in wstr)
                                {
                                    if (wSql != "")
                                    {
                                        wSql = wSql + " OR K1021 Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                                    }
                                    else
                                    {
                                        wSql = wSql + "K1021 Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                                    }
                                }
                            }
                            else
                            {
                                wSql = wSql + "K1021 Like " + AddSqlParam(sqlParams, "%" + strs + "%");
                            }
                        }
                    }
                }
            }
            if (wSql != "")
            {
                strSql = strSql + " AND (" + wSql + ")";
            }

            wSql = "";
            for (int i = 0; i < cc; i++)
            {
                if (flowLayoutPanel1.Controls[i].Tag != null)
                {
                    string strClasName = flowLayoutPanel1.Controls[i].GetType().ToString();
                    strClasName = strClasName.Substring(strClasName.LastIndexOf(".") + 1);
                    string strTag = flowLayoutPanel1.Controls[i].Tag.ToString();
                    // Tags 1021 and 1007 are skipped because the keyword and page blocks above
                    // already handle them; every other non-empty TextBox becomes its own AND group
                    // with a substring LIKE.
                    if (strTag != "1021" && strTag != "1007")
                    {
                        if (strClasName == "TextBox")
                        {
                            TextBox txt = flowLayoutPanel1.Controls[i] as TextBox;
                            if (txt.Text.Length > 0)
                            {
                                string strWord = txt.Text;
                                wSql = wSql + "K" + strTag + " Like " + AddSqlParam(sqlParams, "%" + strWord + "%");
                            }
                        }
                    }
                }
                if (wSql != "")
                {
                    strSql = strSql + " AND (" + wSql + ")";
                    wSql = "";
                }
            }
            // Search results are ordered by title, while the default, tree and title-box loads are
            // ordered by id.
            strSql += " ORDER BY title";

            DataTable dt;
            string connectionString = ClsDB.GetConnectStringTeikyo(strID);
            DataSet dataSet = new DataSet("GridData");
            SqlCeDataAdapter dataAdapter;
            dt = null;
            using (SqlCeConnection con = new SqlCeConnection(connectionString))
            {
                try
                {
                    con.Open();
                    dataAdapter = new SqlCeDataAdapter(strSql, con);
                    // The parameters are added in the order they were named, and each name in the
                    // SQL text has exactly one matching entry.
                    dataAdapter.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                    dataAdapter.Fill(dataSet, "Grid");
                    dt = dataSet.Tables["Grid"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            dataGridView1.DataSource = dt;

            // Previews the first result; when the grid has no first row, or anything in the
            // preview throws, the catch clears pictureBox1.
            try
            {
                MondaiPreView(dataGridView1.Rows[0].Cells["Column_ID"].Value.ToString());
            }
            catch
            {
                pictureBox1.Image = null;
            }
        }

        /// <summary>
        /// Searches titles only, with WHERE id &gt; 10000 and no my_flg filter, and then shows the
        /// first row through MondaiDisp; any exception in that last step is ignored.
        /// </summary>
        private void button_Search_Click_1(object sender, EventArgs e)
        {
            string connectionString = ClsDB.GetConnectStringTeikyo(strID);
            DataSet dataSet = new DataSet("GridData");
            SqlCeDataAdapter dataAdapter;
            DataTable dataTable = null;
            List<SqlCeParameter> sqlParams = new List<SqlCeParameter>();
            // Empty input is refused before any query runs.
            if (textBox_TitleSearch.Text.Length == 0)
            {
                MessageBox.Show("検索文字列を入力してください！");
                textBox_TitleSearch.Focus();
                return;
            }
            string[] wstr;
            //全角スペース・全角カンマは半角へ変換する
            string strs = textBox_TitleSearch.Text;
            strs = strs.Replace("　", " ");
            strs = strs.Replace("，", ",");
            if (strs.Contains(" ") && strs.Contains(","))
            {
                string strErrMsg = "タイトル検索には「スペース」と「カンマ」の両方を使用することができません！";
                strErrMsg = strErrMsg + "\r\n" + "「スペース」か「カンマ」のどちらか１つにしてください！";
                MessageBox.Show(strErrMsg);
                textBox_TitleSearch.Focus();
                return;

            }

            string strSql;
            if (strID == "MATH")
            {
                strSql = "SELECT id, title, K1016, K1030, K1017, K1018, my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
            }
            else
            {
                strSql = "SELECT id, title, K1002, K1016, K1030, K1017, K1018,  my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
            }
            strSql += " WHERE id > 10000 ";
            string wSql = "";

            //入力欄でスペース（半角 or 全角）で区切りAND検索、カンマ（半角 or 全角）で区切りOR検索
            if (strs.Contains(" "))
            {
                // Split keeps empty pieces, so input such as "a  b" also ANDs a "%%" term, and
                // input made only of spaces produces only such terms.
                wstr = strs.Split(' ');
                foreach (var i1 in wstr)
                {
                    if (wSql != "")
                    {
                        wSql = wSql + " AND title Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                    }
                    else
                    {
                        wSql = wSql + "title Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                    }
                }
            }
            else if (strs.Contains(","))
            {
                // Here empty pieces are dropped, so "a,,b" gives two terms, and "," alone gives
                // none, which leaves only the id condition.
                wstr = strs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var i1 in wstr)
                {
                    if (wSql != "")
                    {
                        wSql = wSql + " OR title Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                    }
                    else
                    {
                        wSql = wSql + "title Like " + AddSqlParam(sqlParams, "%" + i1 + "%");
                    }
                }
            }
            else
            {
                wSql = wSql + "title Like " + AddSqlParam(sqlParams, "%" + strs + "%");
            }

            if (wSql != "")
            {
                strSql = strSql + " AND (" + wSql + ")";
            }
            strSql += " ORDER BY id";
            using (SqlCeConnection con = new SqlCeConnection(connectionString))
            {
                try
                {
                    con.Open();
                    dataAdapter = new SqlCeDataAdapter(strSql, con);
                    dataAdapter.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                    dataAdapter.Fill(dataSet, "Grid");
                    dataTable = dataSet.Tables["Grid"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            dataGridView1.DataSource = dataTable;
            try
            {
                AllClear();
                MondaiDisp(dataGridView1.Rows[0].Cells[1].Value.ToString());
            }
            catch { }
        }

        //問題テンプレートファイルのパスを取得
        private string GetTemplatePath(string strkyokaID)
        {
            // Builds the path as the Sysavel root, then \SysavelES\, then the subject id, then
            // \templates\問題テンプレート.docx.
            string strTemp = null;
            string sysavelPath = ClsDB.GetSysavelRoot();
            string basePath = sysavelPath + @"\SysavelES\" + strkyokaID;
            strTemp = basePath + @"\templates\問題テンプレート.docx";
            return strTemp;
        }

        //フォルダパスを分解してツリーカテゴリをセット
        private void SetCategryPullDown(string strFullPath)
        {
            // The node path is split on backslashes; part 0, the root, is skipped, parts 1 to 3 go
            // to combos "1030", "1017" and "1018", and deeper parts are ignored. For example
            // カテゴリ\A\B selects "A" and then "B".
            string str1 = strFullPath;
            str1 = str1.Replace("\\", "|");
            string[] wStr;
            wStr = str1.Split('|');
            for (int i = 1; i < wStr.Length; i++)
            {
                ComboBox myCombo;
                switch (i)
                {
                    case 1:
                        myCombo = GetComboBox("1030");
                        if (myCombo != null)
                        {
                            // FindString matches by prefix and returns -1 when nothing matches,
                            // which clears the selection; changing SelectedIndex raises
                            // SelectedIndexChanged, which refills the next combo before the next
                            // part is looked up, so the order of the parts matters.
                            myCombo.SelectedIndex = myCombo.FindString(wStr[i]);
                        }
                        break;
                    case 2:
                        myCombo = GetComboBox("1017");
                        if (myCombo != null)
                        {
                            myCombo.SelectedIndex = myCombo.FindString(wStr[i]);
                        }
                        break;
                    case 3:
                        myCombo = GetComboBox("1018");
                        if (myCombo != null)
                        {
                            myCombo.SelectedIndex = myCombo.FindString(wStr[i]);
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Reads the lines that SaveGridDisp writes, header|name|visible|index; the header field is
        /// not used, visibility is true only for the exact text "True", and a missing column name
        /// or a line with fewer than four fields throws.
        /// </summary>
        private void SetGridDisp()
        {
            string sysavelPath = ClsDB.GetSysavelRoot();
            string strOpenFilename = sysavelPath + @"\SysavelES\" + strID;
            string strfilename = strOpenFilename + @"\GridDisp.txt";
            if (File.Exists(strfilename))
            {
                string str1;

                using (StreamReader sr = new StreamReader(strfilename))
                {
                    while ((str1 = sr.ReadLine()) != null)
                    {
                        string[] str2 = str1.Split('|');
                        if (str2[2] == "True")
                        {
                            // Columns are looked up by Name (field 1), not by header text, so the
                            // file still applies after a header is renamed.
                            dataGridView1.Columns[str2[1]].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Columns[str2[1]].Visible = false;
                        }
                        dataGridView1.Columns[str2[1]].DisplayIndex = int.Parse(str2[3]);
                    }
                }

            }
        }
        //閉じるとき、列の表示と並び順を保存する
        private void Form_QuestionMentenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The layout is saved on every close, whatever the QuestionGridSave setting says, and
            // is read back only when that setting is "ON".
            SaveGridDisp();
        }

        private void SaveGridDisp()
        {
            string sysavelPath = ClsDB.GetSysavelRoot();
            string strOpenFilename = sysavelPath + @"\SysavelES\" + strID;
            string strfilename = strOpenFilename + @"\GridDisp.txt";
            // StreamWriter overwrites any earlier file and throws when the subject folder does not
            // exist.
            using (StreamWriter sw = new StreamWriter(strfilename))
            {

                foreach (DataGridViewColumn c in this.dataGridView1.Columns)
                {
                    string strLine;
                    strLine = c.HeaderText + "|" + c.Name + "|" + c.Visible.ToString() + "|" + c.DisplayIndex.ToString();
                    sw.WriteLine(strLine);
                }
            }
        }
        //questionのgridviewの行サー移動した場合の処理
        private void dataGridView1_RowEnter_1(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                AllClear();
                int i = e.RowIndex;
                // AllClear always runs first, but only a second-cell value of exactly six
                // characters is displayed and previewed; for example "123456" is shown, and
                // "12345" just leaves the fields cleared.
                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Length == 6)
                {
                    MondaiDisp(dataGridView1.Rows[i].Cells[1].Value.ToString());
                    MondaiPreView(dataGridView1.Rows[i].Cells[1].Value.ToString());
                }
            }
            catch { }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Clicking the header of a column after index 6 scrolls that column to the left
                // edge; any exception from the assignment is ignored.
                if (e.ColumnIndex > 6)
                {
                    dataGridView1.FirstDisplayedScrollingColumnIndex = e.ColumnIndex;
                }
            }
            catch { }
        }

        #region フォント変更の処理
        //フォントの大きさを変更（１）
        private void FontSizeChanges2()
        {
            // The ratio is used only when the primary screen is at least W_size wide, and it is
            // applied to every top-level control through ClsWindowsSize.FontSizeChange2.
            float ratio;
            int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            ratio = Globals.ThisAddIn.F_size;
            if (nScreenWidth >= Globals.ThisAddIn.W_size)
            {
                foreach (Control c in this.Controls)
                {
                    ClsWindowsSize.FontSizeChange2(c, ratio);
                }
            }
        }
        #endregion


        #region その他
        /// <summary>
        /// Resets the search panel by exact type name: text is emptied, combo selection is removed,
        /// and checkboxes and radio buttons inside nested panels are unchecked.
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            FlowLayoutPanel fp = this.flowLayoutPanel1;
            try
            {
                foreach (Control ctl in fp.Controls)
                {
                    string strClasName = ctl.GetType().ToString();
                    strClasName = strClasName.Substring(strClasName.LastIndexOf(".") + 1);
                    switch (strClasName)
                    {
                        case "TextBox":
                            TextBox tbx = (TextBox)ctl;
                            tbx.Text = "";
                            break;
                        case "ComboBox":
                            ComboBox cmb = (ComboBox)ctl;
                            cmb.SelectedIndex = -1;
                            break;
                        case "FlowLayoutPanel":
                            foreach (Control fc in ctl.Controls)
                            {
                                string strfClasName = fc.GetType().ToString();
                                strfClasName = strfClasName.Substring(strfClasName.LastIndexOf(".") + 1);
                                switch (strfClasName)
                                {
                                    case "CheckBox":
                                        CheckBox cb = (CheckBox)fc;
                                        cb.Checked = false;
                                        break;
                                    case "RadioButton":
                                        RadioButton rb = (RadioButton)fc;
                                        rb.Checked = false;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }
            finally
            {
                // This runs in finally, so the default grid and the saved layout are reloaded even
                // when resetting a control throws.
                dataGridView1.DataSource = GetGridData(strID);
                string tempStr = ClsDB.GetSettings("QuestionGridSave");
                if (tempStr == "ON") { SetGridDisp(); }
            }
        }


        private void treeView_Categories_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The category code comes from the node's Tag; a node without a Tag is ignored unless
            // its text is "カテゴリ", which selects every record.
            string strCategory="";
            if (e.Node.Tag != null)
            {
                strCategory = e.Node.Tag.ToString();
            }
            if (strCategory.Length == 0)
            {
                if (e.Node.Text == "カテゴリ")
                {
                    strCategory = "root";
                }
                else
                {
                    return;
                }
            }

            // The pull-downs are set from the clicked node's path before the query runs, so they
            // match the node even if the query later fails.
            SetCategryPullDown(e.Node.FullPath);

            string connectionString = ClsDB.GetConnectStringTeikyo(strID);
            DataSet dataSet = new DataSet("GridData");
            SqlCeDataAdapter dataAdapter;
            DataTable dataTable = null;
            using (SqlCeConnection con = new SqlCeConnection(connectionString))
            {
                try
                {
                    con.Open();
                    string strQuery;
                    if (strID == "MATH")
                    {
                        strQuery = "SELECT id, title, K1016, K1030, K1017, K1018, my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
                    }
                    else
                    {
                        strQuery = "SELECT id, title, K1002, K1016, K1030, K1017, K1018,  my_flg, created, modified, K1021, K1031, K1032 FROM GridTbl ";
                    }
                    if (strCategory == "root")
                    {
                        strQuery += " WHERE my_flg = N'収録データ'";
                    }
                    else
                    {
                        // The category filter is a prefix match: a Tag of "01" binds "01%" and
                        // selects every code starting with 01, and the my_flg filter still
                        // applies.
                        strQuery += " WHERE category_code Like @category";
                        strQuery += " AND my_flg = N'収録データ'";
                    }
                    strQuery += " ORDER BY id";
                    dataAdapter = new SqlCeDataAdapter(strQuery, con);
                    if (strCategory != "root")
                    {
                        dataAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@category", strCategory + "%"));
                    }
                    dataAdapter.Fill(dataSet, "Grid");
                    dataTable = dataSet.Tables["Grid"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // No preview is shown here, and on a query error the grid is bound to null and so
            // appears empty.
            dataGridView1.DataSource = dataTable;
        }
        #endregion


    }
}
