/*
 * Loads one question row into the edit controls and rebuilds the dropdowns from `property_types`
 * options and from the category tree. As it loads, it records each displayed value in `dbArry`,
 * keyed by property code. The same code is used to find matching controls in the extra-items panel
 * through their `Tag`. Picking a subject in `comboBox_DataSelect` sets `strID`, rebuilds the tree,
 * properties and grid, then displays the grid's first question. The category, unit and theme
 * combos cascade through one shared handler that also rewrites the hidden category code. The
 * remaining handlers toggle violet highlighting, switch between the data panel and a PNG preview,
 * and validate year and page before calling `DBUpdate`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using CalriTix.MyClass;

namespace CalriTix.UserForms
{
    public partial class Form_QuestionMentenance : Form
    {
        #region 問題を表示
        /// -------------------------------------------------------
        /// <summary>
        ///     問題を表示</summary>
        /// <param name="strMondaiID">
        ///     問題ID</param>
        /// -------------------------------------------------------
        void MondaiDisp(string strMondaiID)
        {

            // `dbArry` is replaced on every call, so it only ever holds the values of the question
            // now shown. Its keys are the column names without the leading "K" (for example
            // "1003"), plus "ID", "My_flg", "category_code", "filename", "title" and the
            // extra-item codes.
            dbArry = new Dictionary<string, string>();
            // Only `Rows[0]` of the result is used below; any further rows are ignored.
            DataTable dt = ClsDB.GetDataSetGrid(strID, strMondaiID, 2);
            if ((dt == null) || (dt.Rows.Count == 0))
            {
                // With no row, the controls are emptied and `dbArry` stays empty, because it was
                // reset above.
                AllClear();
                return;
            }
            try
            {
                // Every `dbArry.Add` is wrapped in an empty catch, so a key that already exists
                // keeps its first value and the `ArgumentException` from `Dictionary.Add` is
                // discarded.
                dbArry.Add("ID", strMondaiID);

            }
            catch { }


            textBoxK1001.Text = dt.Rows[0]["K1001"].ToString();
            //学年
            string strK1003 = dt.Rows[0]["K1003"].ToString();
            try
            {
                dbArry.Add("1003", strK1003);

            }
            catch { }
            string[] strItems;
            // `GetDropDownItems` returns the options stored for property "1003", split on '|', or
            // null when there are none or the query failed.
            strItems = GetDropDownItems("1003");
            if (strItems != null)
            {
                comboBoxK1003.Items.Clear();
                comboBoxK1003.Items.AddRange(strItems);
                // `FindString` selects the first item that starts with the stored value, and gives
                // -1 when none does. For example, a stored "2" with items "1|2|3" selects index 1.
                // If `strItems` is null, the combo keeps whatever items and selection it already
                // had.
                comboBoxK1003.SelectedIndex = comboBoxK1003.FindString(strK1003);

            }
            if (strK1003 == "")
            {
                // An empty stored value always ends with no selection, whatever `FindString`
                // returned for it.
                comboBoxK1003.SelectedIndex = -1;
            }
            //年度
            textBoxK1004.Text = dt.Rows[0]["K1004"].ToString();
            try
            {
                dbArry.Add("1004", textBoxK1004.Text);

            }
            catch { }
            //教材
            strK1003 = dt.Rows[0]["K1005"].ToString();
            try
            {
                dbArry.Add("1005", strK1003);

            }
            catch { }
            strItems = GetDropDownItems("1005");
            if (strItems != null)
            {
                comboBoxK1005.Items.Clear();
                comboBoxK1005.Items.AddRange(strItems);
                comboBoxK1005.SelectedIndex = comboBoxK1005.FindString(strK1003);

            }
            if (strK1003 == "")
            {
                comboBoxK1005.SelectedIndex = -1;
            }

            //区分
            strK1003 = dt.Rows[0]["K1006"].ToString();
            try
            {
                dbArry.Add("1006", strK1003);

            }
            catch { }
            strItems = GetDropDownItems("1006");
            if (strItems != null)
            {
                comboBoxK1006.Items.Clear();
                comboBoxK1006.Items.AddRange(strItems);
                comboBoxK1006.SelectedIndex = comboBoxK1006.FindString(strK1003);

            }
            if (strK1003 == "")
            {
                comboBoxK1006.SelectedIndex = -1;
            }

            //ページ
            textBoxK1007.Text = dt.Rows[0]["K1007"].ToString();
            try
            {
                dbArry.Add("1007", textBoxK1007.Text);

            }
            catch { }
            //問題
            textBoxK1008.Text = dt.Rows[0]["K1008"].ToString();
            try
            {
                dbArry.Add("1008", textBoxK1008.Text);

            }
            catch { }
            //学習法
            textBoxK1010.Text = dt.Rows[0]["K1010"].ToString();
            try
            {
                dbArry.Add("1010", textBoxK1010.Text);

            }
            catch { }
            //レベル
            strK1003 = dt.Rows[0]["K1011"].ToString();
            try
            {
                dbArry.Add("1011", strK1003);

            }
            catch { }
            strItems = GetDropDownItems("1011");
            if (strItems != null)
            {
                comboBoxK1011.Items.Clear();
                comboBoxK1011.Items.AddRange(strItems);
                comboBoxK1011.SelectedIndex = comboBoxK1011.FindString(strK1003);

            }
            if (strK1003 == "")
            {
                comboBoxK1011.SelectedIndex = -1;
            }
            //スペシャル
            textBoxMyflg.Text = dt.Rows[0]["My_flg"].ToString();
            try
            {
                dbArry.Add("My_flg", textBoxMyflg.Text);

            }
            catch { }
            //カテゴリーコード(非表示)
            textBoxCategoryCode.Text = dt.Rows[0]["category_code"].ToString();
            try { dbArry.Add("category_code", textBoxCategoryCode.Text); } catch { }
            //フォルダ名(非表示)
            textBoxFilename.Text = dt.Rows[0]["filename"].ToString();
            try { dbArry.Add("filename", textBoxFilename.Text); } catch { }
            //タイトル(非表示)
            textBoxTitle.Text = dt.Rows[0]["title"].ToString();
            try { dbArry.Add("title", textBoxTitle.Text); } catch { }
            //出所
            textBoxK1021.Text = dt.Rows[0]["K1021"].ToString();
            try
            {
                dbArry.Add("1021", textBoxK1021.Text);

            }
            catch { }
            //分野
            if (strID == "MATH")
            {
                // K1016 exists only for the MATH subject. For any other subject the field is
                // hidden and emptied, and no "1016" key is recorded.
                labelK1016.Visible = true;
                textBoxK1016.Visible = true;
                textBoxK1016.Text = dt.Rows[0]["K1016"].ToString();
                try
                {
                    dbArry.Add("1016", textBoxK1016.Text);

                }
                catch { }
            }
            else
            {
                labelK1016.Visible = false;
                textBoxK1016.Visible = false;
                textBoxK1016.Text = null;
            }
            //単元ラベル
            if (strID == "MATH")
            {
                // Only the unit label text depends on the subject; the small-unit label reads the
                // same in both branches.
                labelK1017.Text = "大単元名";
                labelK1018.Text = "小単元名";
            }
            else
            {
                labelK1017.Text = "単元名";
                labelK1018.Text = "小単元名";
            }
            //カテゴリー
            string[] strItem = GetTreeItems("カテゴリ");
            strK1003 = dt.Rows[0]["K1030"].ToString();
            try
            {
                dbArry.Add("1030", strK1003);

            }
            catch { }
            comboBoxK1030.Items.Clear();
            comboBoxK1030.Items.AddRange(strItem);
            // If selecting a category fires `comboBoxK1030_SelectedIndexChanged`, that handler
            // refills the unit combo and overwrites `textBoxCategoryCode`, which is why the stored
            // code is written back further down.
            comboBoxK1030.SelectedIndex = comboBoxK1030.FindString(strK1003);
            if (strK1003 == "")
            {
                comboBoxK1030.SelectedIndex = -1;
            }
            //単元

            strK1003 = dt.Rows[0]["K1017"].ToString();
            try
            {
                dbArry.Add("1017", strK1003);

            }
            catch { }
            // The unit list is only built when the row has a unit. It is read from the tree under
            // the category text now shown. For example, category "A" gives the path "カテゴリ\A".
            if (strK1003.Length > 0)
            {
                string strPath = "カテゴリ" + "\\" + comboBoxK1030.Text;
                strItem = GetTreeItems(strPath);
                comboBoxK1017.Items.Clear();
                comboBoxK1017.Items.AddRange(strItem);
                comboBoxK1017.SelectedIndex = comboBoxK1017.FindString(strK1003);
            }
            else
            {
                // Without a stored unit, the unit combo is left empty with no items, so no unit
                // can be picked until a category change refills it.
                comboBoxK1017.Items.Clear();
                comboBoxK1017.Text = null;
            }
            //テーマ

            strK1003 = dt.Rows[0]["K1018"].ToString();
            try
            {
                dbArry.Add("1018", strK1003);

            }
            catch { }
            if (strK1003.Length > 0)
            {
                // The theme path is built from the category and unit texts selected just above.
                // For example, "A" and "B" give "カテゴリ\A\B", so a unit that failed to match leaves
                // an empty segment in the path.
                string strPath = "カテゴリ" + "\\" + comboBoxK1030.Text + "\\" + comboBoxK1017.Text;
                strItem = GetTreeItems(strPath);
                comboBoxK1018.Items.Clear();
                comboBoxK1018.Items.AddRange(strItem);
                comboBoxK1018.SelectedIndex = comboBoxK1018.FindString(strK1003);
            }
            else
            {
                comboBoxK1018.Items.Clear();
                comboBoxK1018.Text = null;
            }
            // Undoes any rewrite of the category code made by the cascade handlers while the
            // combos above were being selected.
            textBoxCategoryCode.Text = dt.Rows[0]["category_code"].ToString();  //カテゴリー変更で書き換わったコードを戻す
            //科
            if (strID == "SCIENCE")
            {
                // K1002 is loaded only for SCIENCE. For other subjects the combo is only hidden;
                // its items and text are left untouched.
                labelK1002.Visible = true;
                comboBoxK1002.Visible = true;
                strK1003 = dt.Rows[0]["K1002"].ToString();
                try
                {
                    dbArry.Add("1002", strK1003);

                }
                catch { }
                strItems = GetDropDownItems("1002");
                if (strItems != null)
                {
                    comboBoxK1002.Items.Clear();
                    comboBoxK1002.Items.AddRange(strItems);
                    comboBoxK1002.SelectedIndex = comboBoxK1002.FindString(strK1003);
                    if (strK1003 == "") { comboBoxK1002.SelectedIndex = -1; }

                }

            }
            else
            {
                labelK1002.Visible = false;
                comboBoxK1002.Visible = false;

            }
            //問題の分野名
            strK1003 = dt.Rows[0]["K1031"].ToString();
            try
            {
                dbArry.Add("1031", strK1003);
            }
            catch { }
            // K1031 and K1032 are filled for every subject, with the same prefix-match and
            // empty-value rules as the other dropdowns.
            strItems = GetDropDownItems("1031");
            if (strItems != null)
            {
                comboBoxK1031.Items.Clear();
                comboBoxK1031.Items.AddRange(strItems);
                comboBoxK1031.SelectedIndex = comboBoxK1031.FindString(strK1003);
                if (strK1003 == "") { comboBoxK1031.SelectedIndex = -1; }

            }
            //問題の細分野名
            strK1003 = dt.Rows[0]["K1032"].ToString();
            try
            {
                dbArry.Add("1032", strK1003);
            }
            catch { }
            strItems = GetDropDownItems("1032");
            if (strItems != null)
            {
                comboBoxK1032.Items.Clear();
                comboBoxK1032.Items.AddRange(strItems);
                comboBoxK1032.SelectedIndex = comboBoxK1032.FindString(strK1003);
                if (strK1003 == "") { comboBoxK1032.SelectedIndex = -1; }

            }

            //解答
            textBoxK1012.Text = dt.Rows[0]["K1012"].ToString();
            try
            {
                dbArry.Add("1012", textBoxK1012.Text);

            }
            catch { }
            //ヒント
            textBoxK1025.Text = dt.Rows[0]["K1025"].ToString();
            try
            {
                dbArry.Add("1025", textBoxK1025.Text);

            }
            catch { }
            //考え方
            textBoxK1026.Text = dt.Rows[0]["K1026"].ToString();
            try
            {
                dbArry.Add("1026", textBoxK1026.Text);

            }
            catch { }
            //手書き解答
            textBoxK1027.Text = dt.Rows[0]["K1027"].ToString();
            try
            {
                dbArry.Add("1027", textBoxK1027.Text);

            }
            catch { }
            //手書き考え方
            textBoxK1028.Text = dt.Rows[0]["K1028"].ToString();
            try
            {
                dbArry.Add("1028", textBoxK1028.Text);

            }
            catch { }
            //追加項目
            int intKoumokuCount = dt.Columns.Count;
            int intKoumokuStart = 0;
            // Finds where the extra columns begin: everything after K1030. The loop does not stop
            // at the first match, so a later column with that name would win. With no K1030 column
            // the start stays 0 and every column is treated as an extra item.
            for (int i = 0; i < intKoumokuCount; i++)
            {
                if (dt.Columns[i].ColumnName.ToString() == "K1030")
                {
                    intKoumokuStart = i + 1;
                }


            }
            // For example, with K1030 at index 20 followed by K2001 and K2002, the start is 21 and
            // only those two columns go to `MakeAddItems`.
            for (int i = intKoumokuStart; i < intKoumokuCount; i++)
            {
                string strKoumoku = dt.Columns[i].ColumnName.ToString();
                string strValue = dt.Rows[0][i].ToString();
                MakeAddItems(strKoumoku, strValue);
            }

        }
        #endregion
        /// <summary>
        /// Fills the extra-item control (or controls) whose `Tag` equals the column name minus its
        /// first character, and records the value in `dbArry` under that code. Any exception ends
        /// the scan for this column silently.
        /// </summary>
        void MakeAddItems(string strKoumoku, string strValue)
        {

            // For example, "K2001" becomes "2001", which is compared with each control's `Tag`
            // string.
            string strP = strKoumoku.Substring(1);
            try
            {
                string strTag = null;
                foreach (Control c in flowLayoutPanel2.Controls)
                {

                    //テキストボックスの場合
                    string strControl = c.GetType().ToString();
                    // Keeps only the type name after the last dot, so
                    // "System.Windows.Forms.TextBox" becomes "TextBox". Controls whose runtime
                    // type has any other short name, including subclasses, fall through every
                    // case.
                    strControl = strControl.Substring(strControl.LastIndexOf(".") + 1);
                    switch (strControl)
                    {
                        case "TextBox":
                            TextBox myText = (TextBox)c;
                            // A control with a null `Tag` throws here. The outer catch then
                            // abandons the rest of the scan for this column.
                            strTag = myText.Tag.ToString();
                            if (strP == strTag)
                            {
                                // Every matching text box receives the value, but only the first
                                // one is recorded in `dbArry`.
                                myText.Text = strValue;
                                try
                                {
                                    dbArry.Add(strP, strValue);

                                }
                                catch { }

                            }

                            break;
                        case "CheckBox":
                            CheckBox myCheckBox = (CheckBox)c;
                            strTag = myCheckBox.Tag.ToString();
                            if (strP == strTag)
                            {
                                // Only the exact string "1" checks the box. Any other value,
                                // including empty, unchecks it and is recorded as "0", so `dbArry`
                                // holds a normalised flag.
                                if (strValue == "1")
                                {
                                    myCheckBox.Checked = true;
                                }
                                else
                                {
                                    myCheckBox.Checked = false;
                                    strValue = "0";
                                }
                                try
                                {
                                    dbArry.Add(strP, strValue);

                                }
                                catch { }
                            }
                            break;

                        // A nested `FlowLayoutPanel` is treated as a radio-button group. A button
                        // is checked when its `Tag` matches and its `Text` equals the stored
                        // value; non-matching buttons are not unchecked here.
                        case "FlowLayoutPanel":
                            foreach (Control chkTagControl in c.Controls)
                            {

                                string strTControl = chkTagControl.GetType().ToString();
                                strTControl = strTControl.Substring(strTControl.LastIndexOf(".") + 1);
                                switch (strTControl)
                                {
                                    case "RadioButton":
                                        RadioButton chkTag = (RadioButton)chkTagControl;
                                        strTag = chkTag.Tag.ToString();
                                        string strText = chkTag.Text;
                                        if ((strP == strTag) && (strValue == strText))
                                        {
                                            chkTag.Checked = true;
                                        }
                                        try
                                        {
                                            // This `Add` runs for every radio button in any nested
                                            // panel, not only those with a matching tag. So `strP`
                                            // is recorded whenever such a panel exists, and only
                                            // the first attempt is kept.
                                            dbArry.Add(strP, strValue);

                                        }
                                        catch { }
                                        break;


                                }

                            }
                            break;



                    }//switch
                }
            }//try
            catch
            {
            }


        }
        #region ドロップダウンリスト
        /// -------------------------------------------------------
        /// <summary>
        ///     Dropdownリストを返す</summary>
        /// <param name="strCode">
        ///     項目ID</param>
        /// <returns>
        ///     Dropdownリスト </returns>
        /// -------------------------------------------------------
        string[] GetDropDownItems(string strCode)
        {
            // Returns null when there is no row, the column is null, or a SQL CE error occurs.
            // Callers then leave their combos unchanged.
            string[] items = null;
            string strItems;
            try
            {
                // Opens a new connection for each call, using the connection string for the
                // current subject `strID`; the `using` block closes it.
                string connectString = ClsDB.GetConnectStringTeikyo(strID);
                using (SqlCeConnection conn
                = new SqlCeConnection(connectString))
                {
                    conn.Open();

                    string mySQL = "";
                    mySQL = "SELECT input_option FROM property_types "
                            + "Where id = @ID";

                    SqlCeCommand cmd
                        = new SqlCeCommand(mySQL, conn);
                    List<SqlCeParameter> paramList
                        = new List<SqlCeParameter>();

                    paramList.Add(new SqlCeParameter(
                                "@ID", strCode));

                    foreach (SqlCeParameter param in paramList)
                    {
                        cmd.Parameters.Add(param);
                    }
                    // `ExecuteScalar` gives the first column of the first row, or null when no
                    // property row has this id. A row with a NULL option yields `DBNull`; both
                    // cases become null.
                    object objOption = cmd.ExecuteScalar();
                    if (objOption != null && objOption != DBNull.Value)
                    {
                        strItems = objOption.ToString();
                    }
                    else
                    {
                        strItems = null;
                    }


                }
            }
            catch (SqlCeException ex)
            {
                MessageBox.Show(ex.Message);
                strItems = null;
            }
            if (strItems != null)
            {
                // For example, "A|B|C" gives three items. An empty string gives a single empty
                // item rather than null.
                items = strItems.Split(new Char[] { '|' });
            }

            return items;
        }
        #endregion
        private void comboBox_DataSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While `LoadFlag` is true the handler does nothing, so selection changes raised while
            // the tree and properties are rebuilt below do not re-enter it.
            if (!LoadFlag)
            {
                string newTName = comboBox_DataSelect.SelectedValue.ToString();
                strID = newTName;

                string strCombo = comboBox_DataSelect.Text;
                // The subject is chosen from the display text. Any entry not containing "算数" is
                // treated as SCIENCE. `strID`, by contrast, comes from the selected value.
                if (strCombo.Contains("算数"))
                {
                    Globals.ThisAddIn.kyoukaSentaku = 1;
                    Globals.ThisAddIn.CurrentKyokaID = "MATH";
                }
                else
                {
                    Globals.ThisAddIn.kyoukaSentaku = 2;
                    Globals.ThisAddIn.CurrentKyokaID = "SCIENCE";
                }

                string strText = comboBox_DataSelect.SelectedValue.ToString();

                //教科
                ClsDB.KyokaSave(comboBox_DataSelect.Text, strText);

                // `LoadFlag` stays true only around `MakeTreeView` and `MakePropaty`, and is
                // cleared before the grid is built and the first question is shown.
                LoadFlag = true;

                dataGridView1.AllowUserToResizeRows = false;
                MakeTreeView();
                MakePropaty();

                LoadFlag = false;
                MakeDataGrid();
                if (dataGridView1.RowCount > 0)
                {
                    AllClear();
                    // Cell 1 of a grid row holds the question ID, the same column the preview
                    // reads. A null ID leaves the form cleared.
                    if (dataGridView1.Rows[0].Cells[1].Value != null)
                    {
                        MondaiDisp(dataGridView1.Rows[0].Cells[1].Value.ToString());
                    }
                }
                else
                {
                    AllClear();
                }
                downLoadArry.Clear();
                // Assumes the rebuilt tree has at least one node, selecting its root.
                treeView_Categories.SelectedNode = treeView_Categories.Nodes[0];

                textBox_TitleSearch.Focus();

            }
        }
        #region クリア
        /// -------------------------------------------------------
        /// <summary>
        ///     クリア</summary>
        /// -------------------------------------------------------
        void AllClear()
        {
            // Empties the fixed fields and the dropdown items, sets subject-dependent visibility
            // the same way as `MondaiDisp`, then resets the extra items. The category, unit,
            // theme, K1031 and K1032 combos are not touched here.
            ClearControl();
            textBoxK1001.Text = null;

            comboBoxK1003.Items.Clear();
            comboBoxK1003.Text = null;
            textBoxK1004.Text = null;

            comboBoxK1005.Items.Clear();
            comboBoxK1005.Text = null;

            comboBoxK1006.Items.Clear();
            comboBoxK1006.Text = null;
            textBoxK1007.Text = null;
            textBoxK1008.Text = null;
            textBoxK1010.Text = null;

            comboBoxK1011.Items.Clear();
            comboBoxK1011.Text = null;
            textBoxMyflg.Text = null;
            textBoxCategoryCode.Text = null;
            textBoxFilename.Text = null;
            textBoxTitle.Text = null;
            textBoxK1021.Text = null;

            if (strID == "MATH")
            {
                labelK1016.Visible = true;
                textBoxK1016.Visible = true;
                textBoxK1016.Text = null;
            }
            else
            {
                labelK1016.Visible = false;
                textBoxK1016.Visible = false;
                textBoxK1016.Text = null;
            }

            if (strID == "SCIENCE")
            {
                labelK1002.Visible = true;
                comboBoxK1002.Visible = true;
                comboBoxK1002.Items.Clear();
                comboBoxK1002.Text = null;

            }
            else
            {
                labelK1002.Visible = false;
                comboBoxK1002.Visible = false;

            }

            textBoxK1012.Text = null;
            textBoxK1025.Text = null;
            textBoxK1026.Text = null;
            textBoxK1027.Text = null;
            textBoxK1028.Text = null;

            ClearAddItem();
        }
        /// -------------------------------------------------------
        /// <summary>
        ///     追加項目クリア</summary>
        /// -------------------------------------------------------
        void ClearAddItem()
        {

            try
            {

                // Resets every extra-item control regardless of tag: text boxes to "", check boxes
                // and radio buttons in nested panels to unchecked. The type-name dispatch matches
                // `MakeAddItems`.
                foreach (Control c in flowLayoutPanel2.Controls)
                {


                    //テキストボックスの場合
                    string strControl = c.GetType().ToString();
                    strControl = strControl.Substring(strControl.LastIndexOf(".") + 1);

                    switch (strControl)
                    {
                        case "TextBox":
                            TextBox myText = (TextBox)c;
                            myText.Text = "";

                            break;
                        case "CheckBox":
                            CheckBox myCheckBox = (CheckBox)c;
                            myCheckBox.Checked = false;

                            break;
                        case "FlowLayoutPanel":
                            foreach (Control chkTagControl in c.Controls)
                            {
                                string strTControl = chkTagControl.GetType().ToString();
                                strTControl = strTControl.Substring(strTControl.LastIndexOf(".") + 1);
                                switch (strTControl)
                                {
                                    case "RadioButton":
                                        RadioButton chkTag = (RadioButton)chkTagControl;
                                        chkTag.Checked = false;
                                        break;
                                }
                            }
                            break;
                    }//switch

                }//foreach

            }//try
            catch
            {
            }


        }
        #endregion
        #region カテゴリー変更
        /// <summary>
        /// Shared handler for the category, unit and theme combos, dispatched on the sender's
        /// `Tag`. Each level refills the combo below it from the category tree and rewrites
        /// `textBoxCategoryCode` for the new path.
        /// </summary>
        private void comboBoxK1030_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                if (cb.Tag.ToString() == "1030")
                {
                    //単元更新
                    ComboBox cbChange = GetComboBox("1017");
                    // For example, category "A" gives the path "カテゴリ\A", and the unit combo is
                    // refilled from the names under that node.
                    string strPath = "カテゴリ" + "\\" + cb.Text;
                    string[] items = GetTreeItems(strPath);

                    cbChange.Items.Clear();
                    cbChange.Items.AddRange(items);
                    if (items.Length == 0)
                    {
                        cbChange.Text = null;

                    }
                    // After a category change the unit and theme texts are blanked even when new
                    // unit items exist, so the user must pick again.
                    comboBoxK1017.Text = null;
                    comboBoxK1018.Text = null;

                    textBoxCategoryCode.Text = GetCategoryCode(strPath);
                }

                if (cb.Tag.ToString() == "1017")
                {
                    // The category segment is added only when the category combo has items.
                    // Otherwise the path becomes "カテゴリ\\B" for unit "B", with an empty segment.
                    string strPath = "カテゴリ" + "\\";
                    ComboBox cbCategory = GetComboBox("1030");
                    if (cbCategory.Items.Count > 0)
                    {
                        strPath = strPath + cbCategory.Text;
                    }
                    strPath = strPath + "\\" + cb.Text;
                    //テーマ更新
                    ComboBox cbChange = GetComboBox("1018");
                    string[] items = GetTreeItems(strPath);

                    cbChange.Items.Clear();
                    cbChange.Items.AddRange(items);
                    if (items.Length == 0)
                    {
                        cbChange.Text = null;

                    }
                    comboBoxK1018.Text = null;

                    // Replaces the category code with the code of the category/unit node just
                    // chosen.
                    textBoxCategoryCode.Text = GetCategoryCode(strPath);
                }
                if (cb.Tag.ToString() == "1018")
                {
                    // The theme level only refills a "1019" combo when one exists; otherwise
                    // selecting a theme changes nothing, not even the category code.
                    ComboBox cbChange = GetComboBox("1019");
                    if (cbChange != null)
                    {
                        string strPath = "カテゴリ" + "\\";
                        ComboBox cbCategory = GetComboBox("1030");
                        if (cbCategory.Items.Count > 0)
                        {
                            strPath = strPath + cbCategory.Text;
                        }
                        ComboBox cbTanangen = GetComboBox("1017");
                        if (cbTanangen.Items.Count > 0)
                        {
                            strPath = strPath + "\\" + cbTanangen.Text;
                        }
                        // For example, category "A", unit "B" and theme "C" give "カテゴリ\A\B\C".
                        // Each earlier segment is included only if its combo has items.
                        strPath = strPath + "\\" + cb.Text;
                        string[] items = GetTreeItems(strPath);

                        cbChange.Items.Clear();
                        cbChange.Items.AddRange(items);
                        if (items.Length == 0)
                        {
                            cbChange.Text = null;
                        }
                        textBoxCategoryCode.Text = GetCategoryCode(strPath);
                    }
                }
            }
        }
        #endregion

        #region 担当者の問題の表示非表示
        /// <summary>
        /// Toggles the background of the data-panel text boxes and combos whose `Tag` equals the
        /// clicked label's `Tag`. Violet becomes white, and any other colour becomes violet.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            string tag = lb.Tag.ToString();
            try
            {
                string strTag = null;
                foreach (Control c in panelDB.Controls)
                {

                    //テキストボックスの場合
                    string strControl = c.GetType().ToString();
                    strControl = strControl.Substring(strControl.LastIndexOf(".") + 1);
                    switch (strControl)
                    {
                        case "TextBox":
                            TextBox myText = (TextBox)c;
                            strTag = myText.Tag.ToString();
                            if (tag == strTag)
                            {
                                if (myText.BackColor == Color.Violet)
                                {
                                    myText.BackColor = Color.White;
                                }
                                else
                                {
                                    myText.BackColor = Color.Violet;
                                }

                            }

                            break;
                        case "ComboBox":
                            ComboBox myCombo = (ComboBox)c;
                            strTag = myCombo.Tag.ToString();
                            if (tag == strTag)
                            {
                                if (myCombo.BackColor == Color.Violet)
                                {
                                    myCombo.BackColor = Color.White;
                                }
                                else
                                {
                                    myCombo.BackColor = Color.Violet;
                                }

                            }

                            break;
                    }//switch

                }//foreach

            }//try
            catch
            {
            }
        }
        #endregion
        #region 追加項目の表示非表示
        /// <summary>
        /// Does the same violet/white toggle for the extra items, including radio buttons inside
        /// nested panels, matched by `Tag` the same way as `MakeAddItems`.
        /// </summary>
        void myLabels2_Click(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            string tag = lb.Tag.ToString();
            string strTag = "";
            try
            {
                foreach (Control c in flowLayoutPanel2.Controls)
                {

                    //テキストボックスの場合
                    string strControl = c.GetType().ToString();
                    strControl = strControl.Substring(strControl.LastIndexOf(".") + 1);
                    switch (strControl)
                    {
                        case "TextBox":
                            TextBox myText = (TextBox)c;
                            strTag = myText.Tag.ToString();
                            if (tag == strTag)
                            {
                                if (myText.BackColor == Color.Violet)
                                {
                                    myText.BackColor = Color.White;
                                }
                                else
                                {
                                    myText.BackColor = Color.Violet;
                                }

                            }

                            break;
                        case "CheckBox":
                            CheckBox myCheckBox = (CheckBox)c;
                            strTag = myCheckBox.Tag.ToString();
                            if (tag == strTag)
                            {
                                if (myCheckBox.BackColor == Color.Violet)
                                {
                                    myCheckBox.BackColor = Color.White;
                                }
                                else
                                {
                                    myCheckBox.BackColor = Color.Violet;
                                }

                            }
                            break;

                        case "FlowLayoutPanel":
                            foreach (Control chkTagControl in c.Controls)
                            {
                                string strTControl = chkTagControl.GetType().ToString();
                                strTControl = strTControl.Substring(strTControl.LastIndexOf(".") + 1);
                                switch (strTControl)
                                {
                                    case "RadioButton":
                                        RadioButton chkTag = (RadioButton)chkTagControl;
                                        strTag = chkTag.Tag.ToString();
                                        if (tag == strTag)
                                        {
                                            if (chkTag.BackColor == Color.Violet)
                                            {
                                                chkTag.BackColor = Color.White;
                                            }
                                            else
                                            {
                                                chkTag.BackColor = Color.Violet;

                                            }

                                        }
                                        break;
                                }

                            }
                            break;



                    }//switch
                }
            }//try
            catch
            {
            }

        }
        #endregion
        #region 問題の表示切替
        private void buttonPreview_Click(object sender, EventArgs e)
        {


            // With rows present but no current row, cell (column 1, row 0) is made current, so the
            // first question can be previewed.
            if (dataGridView1.CurrentRow == null && dataGridView1.RowCount > 0)
            {
                dataGridView1.CurrentCell = dataGridView1[1, 0];
            }
            if (dataGridView1.CurrentRow != null && dataGridView1.SelectedRows.Count > 0)
            {
                // The button's text doubles as the view state: "問題画像表示" means the data panel is
                // showing, and clicking switches to the image.
                if (buttonPreview.Text == "問題画像表示")
                {
                    dataGridView1.Select();
                    int intRowNo = dataGridView1.CurrentRow.Index;
                    // Previews the question whose ID is in cell 1 of the current row.
                    MondaiPreView(dataGridView1.Rows[intRowNo].Cells[1].Value.ToString());
                    panelDB.Visible = false;
                    pictureBox1.Visible = true;
                    pictureBox1.BringToFront();
                    buttonPreview.Text = "問題データ表示";
                }
                else
                {
                    pictureBox1.Visible = false;
                    panelDB.Visible = true;
                    panelDB.BringToFront();
                    buttonPreview.Text = "問題画像表示";
                }
            }
        }

        #endregion
        #region 問題画像表示
        /// -------------------------------------------------------
        /// <summary>
        ///     問題画像表示</summary>
        /// <param name="strQid">
        ///     問題ID</param>
        /// -------------------------------------------------------
        void MondaiPreView(string strQid)
        {

            try
            {

                // The root folder depends on whether `IsMyMondai` reports this as the user's own
                // question, and on the subject `strID`.
                bool isMyMondai = ClsDB.IsMyMondai(strID, strQid, 2);


                //パスを取得
                string rootPath = ClsDB.GetPathNameNew(strID, "question", isMyMondai);

                string saveFolder = ClsDB.GetSaveFolder(strQid);
                string fPath = rootPath + "\\" + saveFolder;

                // The image is expected at root\saveFolder\<id>-Que-0.png, where the save folder
                // is derived from the ID by `GetSaveFolder`.
                string handles = fPath + "\\" + strQid + "-Que-0.png";
                // The timestamp format ends with a space, so the temp name reads "Temp_<timestamp>
                // .png". The ten-thousandths of a second keep successive previews apart.
                string fTemp = ClsDB.GetSettings("TempFolder") + @"\Temp_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffff ") + @".png";
                File.Copy(handles, fTemp, true);

                // The image is built from an in-memory byte copy, so no file handle stays open and
                // the temp file can be deleted on the next line.
                pictureBox1.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(fTemp)));
                File.Delete(fTemp);

            }//try

            catch
            {
                // Any failure (missing file, bad path, unreadable image) shows the blank resource
                // instead of an error.
                pictureBox1.Image = CalriTix.Properties.Resources.blank;
            }

        }
        #endregion

        #region カテゴリーコード取得
        /// -------------------------------------------------------
        /// <summary>
        ///     カテゴリーコードを取得</summary>
        /// <param name="strPath">
        ///     カテゴリーのパス</param>
        /// <returns>
        ///     カテゴリーコード</returns>
        /// -------------------------------------------------------
        string GetCategoryCode(string strPath)
        {
            // Reads the category XML for the current subject from
            // RootFolder\strID\question_category.xml, loading it anew on each call, and returns
            // what `GetXmlTagID` finds for the path under the "カテゴリ" root.
            string rootPath = ClsDB.GetSettings("RootFolder");
            string strFName = rootPath + "\\" + strID;
            string strXmlPath = strFName + "\\question_category.xml";
            ClsXml clsXml = new ClsXml(strXmlPath);

            return clsXml.GetXmlTagID(strPath, "カテゴリ");


        }
        #endregion

        #region 項目更新
        private void buttonUpdate_Click(object sender, EventArgs e)
        {

            // `strNendo` and `strPage` are reset, so only values set during `MarkUpdated` are
            // validated below. A null means the field is not checked.
            strNendo = null;
            strPage = null;
            dbUpdateArry = new Dictionary<string, string>();
            MarkUpdated();

            // When `MarkUpdated` records nothing in `dbUpdateArry`, the update stops before any
            // validation or database call.
            if (dbUpdateArry.Count == 0)
            {
                MessageBox.Show("データが変更されていません！");
                return;
            }
            //年度のチェック
            if (strNendo != null)
            {
                try
                {
                    // The year must parse as a number between 2000 and 2100 inclusive. For
                    // example, "2030" passes, "1999" is rejected, and "abc" throws and gets the
                    // same message. Unlike the page check, an empty string is not skipped, so it
                    // is reported as wrong.
                    double dt = double.Parse(strNendo);
                    if ((dt < 2000) || (dt > 2100))
                    {
                        MessageBox.Show("年度が間違っています！");
                        textBoxK1004.Focus();
                        return;
                    }

                }
                catch
                {
                    MessageBox.Show("年度が間違っています！");
                    textBoxK1004.Focus();
                    return;
                }
            }

            //ページのチェック
            if ((strPage != null) && (strPage != ""))
            {
                try
                {
                    // An empty page is allowed. Otherwise 0 to 999 inclusive passes, and "1000" or
                    // "-1" is rejected with the three-digit message.
                    double dt = double.Parse(strPage);
                    if ((dt < 0) || (dt > 999))
                    {
                        MessageBox.Show("ページは３桁以内の数字で入力してください！");
                        textBoxK1007.Focus();
                        return;
                    }

                }
                catch
                {
                    MessageBox.Show("ページが間違っています！");
                    textBoxK1007.Focus();
                    return;
                }
            }


            //ダイアログボックスを表示  
            DialogResult result = MessageBox.Show("選択された行データの赤く表示された項目が更新されます。更新しますか？", "確認",
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question);
            //何が選択されたか調べる  
            if (result == DialogResult.Yes)
            {
                //「はい」が選択された時  
                int intErrorFlg = DBUpdate(0);
                // `DBUpdate(0)` returning 0 means success, after which `ClearControl` runs. Any
                // other value shows the failure message and leaves the form as it was.
                if (intErrorFlg == 0)
                {
                    MessageBox.Show("データベースを更新しました！");
                    ClearControl();
                }
                else
                {
                    MessageBox.Show("データベース書き込みに失敗しました！");

                }
            }
        }
        #endregion

    }
}
