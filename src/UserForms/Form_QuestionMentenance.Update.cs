/*
 * Finds which bound controls of the question maintenance form differ from the loaded record,
 * writes those differences to SQL Server Compact, and deletes a question together with its files.
 * MarkUpdated and MarkUpdatedAll compare each control's value with dbArry under the control's Tag
 * key. They collect the differing pairs into dbUpdateArry and copy the year (key 1004) and page
 * (key 1007) text into strNendo and strPage. DBUpdate turns dbUpdateArry into UPDATE statements
 * for GridTbl and questions plus per-key property_values rows, either for dbArry["ID"] alone or
 * for every grid row. Colours carry the state: OrangeRed marks a detected change, Violet marks a
 * control chosen for bulk update, and Lavender text boxes are left out of single-record
 * comparison. ClearControl resets the OrangeRed marks after a save, and the delete handler removes
 * files through DeleteWord before calling the ClsDB deletions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalriTix.MyClass;
using System.Data.SqlServerCe;
using System.IO;
using System.Drawing;
using System.Security.AccessControl;

namespace CalriTix.UserForms
{

    public partial class Form_QuestionMentenance : Form
    {
        /// <summary>
        /// Scans panelDB and then flowLayoutPanel2. Each control turns OrangeRed when its value
        /// differs from dbArry under its Tag key and White when it matches, and every difference is
        /// added to dbUpdateArry. The dictionary is never cleared here. Add throws on a key that is
        /// already present and that throw is swallowed, so a key collected earlier keeps its
        /// earlier value.
        /// </summary>
        private void MarkUpdated()
        {

            // Holds the Tag of the text box being examined, so the outer catch can show which key
            // it had reached.
            string strName = "";
            try
            {
                foreach (Control control in panelDB.Controls)
                {
                    // Cuts the full type name down to its last segment, so
                    // System.Windows.Forms.TextBox becomes TextBox; a subclass carries its own
                    // name and falls through the switch untouched.
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            // Tag.ToString throws on a control without a Tag, and this call is
                            // outside the inner try, so the outer catch reports it and the rest of
                            // panelDB is not scanned.
                            string keyTab = textbox.Tag.ToString();
                            strName = keyTab;

                            try
                            {
                                // The indexer throws when dbArry has no entry for the key; the
                                // inner catch then skips only this control and the scan goes on
                                // with the next one.
                                string valueOld = dbArry[keyTab];

                                // Lavender text boxes are not coloured by comparison; every other
                                // text box is judged on whether its text differs from the stored
                                // value.
                                if (textbox.BackColor != Color.Lavender)
                                {
                                    if (valueOld != textbox.Text)
                                    {
                                        textbox.BackColor = Color.OrangeRed;

                                        // Key 1004 is kept in strNendo and key 1007 in strPage;
                                        // these are the fields the bulk handler checks as a year
                                        // and a page number.
                                        if (keyTab == "1004")
                                        {
                                            strNendo = textbox.Text;
                                        }
                                        if (keyTab == "1007")
                                        {
                                            strPage = textbox.Text;
                                        }
                                        try
                                        {
                                            // The same key already in the dictionary makes Add
                                            // throw; the empty catch keeps the first value and
                                            // carries on.
                                            dbUpdateArry.Add(keyTab, textbox.Text);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        // Going back to White also clears an earlier OrangeRed
                                        // mark once the text has been edited back to the stored
                                        // value.
                                        textbox.BackColor = Color.White;
                                    }
                                }
                                else
                                {
                                    // Of the Lavender boxes only category_code is collected when
                                    // it differs, and it is added without changing its colour.
                                    if (valueOld != textbox.Text)
                                    {
                                        if (keyTab == "category_code")
                                        {
                                            try
                                            {
                                                dbUpdateArry.Add(keyTab, textbox.Text);
                                            }
                                            catch
                                            {
                                            }
                                        }

                                    }
                                }
                            }
                            catch
                            {
                            }

                            break;
                        case "ComboBox":

                            ComboBox combobox = (ComboBox)control;

                            string keyCmb = combobox.Tag.ToString();

                            try
                            {
                                // Combo boxes have no Lavender exception: every one whose Text
                                // differs from dbArry is marked and collected, and a missing key
                                // skips only this box.
                                string valueOld = dbArry[keyCmb];

                                if (valueOld != combobox.Text)
                                {
                                    combobox.BackColor = Color.OrangeRed;

                                    try
                                    {
                                        dbUpdateArry.Add(keyCmb, combobox.Text);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    combobox.BackColor = Color.White;
                                }
                            }
                            catch
                            {
                            }

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Shows the last text box key reached with the error text; strName is not set for
                // combo boxes, so a combo failure reports the preceding text box key.
                MessageBox.Show(strName + "--" + e.Message);
            }

            try
            {
                // Second pass, over flowLayoutPanel2. Lookups here have no per-control catch, so a
                // key missing from dbArry ends this pass and the remaining controls are neither
                // coloured nor collected.
                foreach (Control control in this.flowLayoutPanel2.Controls)
                {
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    string key = "";
                    string value = "";
                    string valueNew = "";
                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            key = textbox.Tag.ToString();
                            value = dbArry[key];

                            if (value != textbox.Text)
                            {
                                textbox.BackColor = Color.OrangeRed;

                                try
                                {
                                    dbUpdateArry.Add(key, textbox.Text);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                textbox.BackColor = Color.White;
                            }
                            break;
                        case "CheckBox":
                            CheckBox checkbox = (CheckBox)control;

                            key = checkbox.Tag.ToString();
                            value = dbArry[key];

                            // A stored empty string counts as unchecked; for example a stored ""
                            // with the box unchecked compares 0 with 0 and is not a change.
                            if (value == "")
                            {
                                value = "0";
                            }

                            // Check state is stored as the string 1 when checked or 0 when not.
                            if (checkbox.Checked)
                            {
                                valueNew = "1";
                            }
                            else
                            {
                                valueNew = "0";
                            }

                            if (value != valueNew)
                            {
                                checkbox.BackColor = Color.OrangeRed;

                                try
                                {
                                    dbUpdateArry.Add(key, valueNew);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                checkbox.BackColor = Color.White;
                            }
                            break;
                        // A nested FlowLayoutPanel holds a radio group; only its checked button is
                        // compared, using its Text as the value, and unchecked buttons keep
                        // whatever colour they had.
                        case "FlowLayoutPanel":

                            foreach (Control panelSub in control.Controls)
                            {
                                string typeSubString = panelSub.GetType().ToString();
                                typeSubString = typeSubString.Substring(typeSubString.LastIndexOf(".") + 1);

                                switch (typeSubString)
                                {
                                    case "RadioButton":
                                        RadioButton radio = (RadioButton)panelSub;

                                        key = radio.Tag.ToString();
                                        value = dbArry[key];

                                        if (radio.Checked)
                                        {
                                            valueNew = radio.Text;

                                            if (value != valueNew)
                                            {
                                                radio.BackColor = Color.OrangeRed;

                                                try
                                                {
                                                    dbUpdateArry.Add(key, valueNew);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                radio.BackColor = Color.White;
                                            }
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

        /// <summary>
        /// Writes dbUpdateArry in one transaction. Returns 0 after commit, -1 when dbArry has no ID
        /// entry, and -2 after a SqlCeException and rollback. With sw 0 it targets only
        /// dbArry["ID"]; with sw 1 it targets every row of dataGridView1, taking each question id
        /// from column 1. Exceptions of other types are not caught here and leave the method after
        /// the finally has closed the connection.
        /// </summary>
        private int DBUpdate(int sw)
        {
            int ret;

            // Becomes true when any collected key starts with 1, and only then does the
            // property_values pass run.
            bool flag = false;

            string recID = null;

            try
            {
                // The ID lookup also acts as the precondition for sw 1, where the single id is not
                // used until the property pass reloads recID per row.
                recID = dbArry["ID"];
            }
            catch
            {
                return -1;
            }

            string strs = "";
            List<string> idList = new List<string>();
            if (sw == 1)
            {
                // Builds one placeholder per grid row. Three rows give strs = @ID0,@ID1,@ID2 and
                // the three ids in idList at the same indexes, so @IDk later binds idList[k].
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (strs.Length > 0)
                    {
                        strs = strs + ",@ID" + i;
                    }
                    else
                    {
                        strs = "@ID" + i;
                    }
                    idList.Add(dataGridView1.Rows[i].Cells[1].Value.ToString());
                }
            }


            // The connection string comes from ClsDB for strID; the using block disposes the
            // connection after the finally has closed it.
            string dbStr = ClsDB.GetConnectStringTeikyo(strID);
            using (SqlCeConnection con = new SqlCeConnection(dbStr))
            {
                con.Open();
                SqlCeTransaction tran = con.BeginTransaction();
                try
                {
                    try
                    {
                        // GridTbl receives every collected key. A key starting with 1 is prefixed
                        // with K to form its column name, so 1004 writes K1004. Each key appends
                        // its own trailing comma and the fixed modified clause ends the list. For
                        // example {1004: 2015, category_code: 7} gives SET K1004 =
                        // @V0,category_code = @V1, modified = @MODIFIED.
                        String sql = "UPDATE GridTbl SET ";
                        List<string> valueList = new List<string>();

                        foreach (KeyValuePair<string, string> kvp1 in dbUpdateArry)
                        {
                            string key = kvp1.Key;
                            if (key.Substring(0, 1) == "1")
                            {
                                key = "K" + key;
                                flag = true;
                            }
                            // Placeholder numbers come from valueList.Count at the moment of
                            // appending, so @Vk always pairs with valueList[k] when the parameters
                            // are bound.
                            sql = sql + key + " = @V" + valueList.Count + ",";
                            valueList.Add(kvp1.Value);
                        }
                        sql = sql + " modified = @MODIFIED";

                        // sw 0 binds the single id as @QID; sw 1 closes the statement with the IN
                        // list built above and binds one @IDk per grid row.
                        if (sw == 0)
                        {
                            sql = sql + " WHERE id = @QID";

                            SqlCeCommand cmd1 = new SqlCeCommand(sql, con);

                            List<SqlCeParameter> param1 = new List<SqlCeParameter>();
                            param1.Add(new SqlCeParameter("@QID", recID));
                            param1.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                            for (int k = 0; k < valueList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@V" + k, valueList[k]));
                            }

                            foreach (SqlCeParameter p in param1)
                            {
                                cmd1.Parameters.Add(p);
                            }
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = sql + " WHERE id in (" + strs + ")";

                            SqlCeCommand cmd1 = new SqlCeCommand(sql, con);

                            List<SqlCeParameter> param1 = new List<SqlCeParameter>();

                            param1.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                            for (int k = 0; k < valueList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@V" + k, valueList[k]));
                            }
                            // The ids are bound in grid order, matching the @ID0, @ID1 …
                            // placeholders written into strs.
                            for (int k = 0; k < idList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@ID" + k, idList[k]));
                            }

                            foreach (SqlCeParameter p in param1)
                            {
                                cmd1.Parameters.Add(p);
                            }
                            cmd1.ExecuteNonQuery();
                        }


                        // questions receives only the keys that do not start with 1, under their
                        // own names. Placeholder numbering restarts at @V0 because valueList is
                        // replaced.
                        sql = "UPDATE questions SET ";
                        valueList = new List<string>();

                        foreach (KeyValuePair<string, string> kvp1 in dbUpdateArry)
                        {
                            string key = kvp1.Key;
                            if (key.Substring(0, 1) != "1")
                            {
                                sql = sql + key + " = @V" + valueList.Count + ",";
                                valueList.Add(kvp1.Value);
                            }
                        }

                        // uppdate is set to 2 on every targeted row even when no other key
                        // qualifies; for example {1004: 2015} alone gives SET uppdate = 2,
                        // modified = @MODIFIED.
                        sql = sql + " uppdate = 2,";

                        sql = sql + " modified = @MODIFIED";
                        if (sw == 0)
                        {
                            sql = sql + " WHERE id = @QID";

                            SqlCeCommand cmd1 = new SqlCeCommand(sql, con);

                            List<SqlCeParameter> param1 = new List<SqlCeParameter>();
                            param1.Add(new SqlCeParameter("@QID", recID));
                            param1.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                            for (int k = 0; k < valueList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@V" + k, valueList[k]));
                            }

                            foreach (SqlCeParameter p in param1)
                            {
                                cmd1.Parameters.Add(p);
                            }
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = sql + " WHERE id in (" + strs + ")";

                            SqlCeCommand cmd1 = new SqlCeCommand(sql, con);

                            List<SqlCeParameter> param1 = new List<SqlCeParameter>();
                            param1.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                            for (int k = 0; k < valueList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@V" + k, valueList[k]));
                            }
                            for (int k = 0; k < idList.Count; k++)
                            {
                                param1.Add(new SqlCeParameter("@ID" + k, idList[k]));
                            }

                            foreach (SqlCeParameter p in param1)
                            {
                                cmd1.Parameters.Add(p);
                            }
                            cmd1.ExecuteNonQuery();
                        }

                        // Property pass: for each target question and each key starting with 1,
                        // that key itself is the type_id. An existing property_values row is
                        // updated and a missing one is inserted.
                        if (flag)
                        {
                            // sw 0 runs once on the id already in recID; sw 1 runs once per grid
                            // row and reloads recID from column 1 on each iteration.
                            int n = dataGridView1.Rows.Count;
                            if (sw == 0)
                            {
                                n = 1;
                            }

                            for (int i = 0; i < n; i++)
                            {
                                if (sw == 1)
                                {
                                    recID = dataGridView1.Rows[i].Cells[1].Value.ToString();
                                }

                                foreach (KeyValuePair<string, string> kvp1 in dbUpdateArry)
                                {
                                    string key = kvp1.Key;
                                    // Keys that do not start with 1 were written to questions
                                    // above and are skipped here.
                                    if (key.Substring(0, 1) == "1")
                                    {
                                        string sqlCl = "SELECT Count(*) FROM property_values Where question_id = @QID and type_id = @TID";

                                        SqlCeCommand cmd1 = new SqlCeCommand(sqlCl, con);

                                        List<SqlCeParameter> param1 = new List<SqlCeParameter>();
                                        param1.Add(new SqlCeParameter("@QID", recID));
                                        param1.Add(new SqlCeParameter("@TID", kvp1.Key));

                                        foreach (SqlCeParameter p in param1)
                                        {
                                            cmd1.Parameters.Add(p);
                                        }

                                        // The count picks insert or update: 0 means no
                                        // property_values row exists yet for this question and
                                        // type.
                                        int n2 = (int)cmd1.ExecuteScalar();
                                        if (n2 == 0)
                                        {
                                            // On insert, created and modified both receive the
                                            // current time, each read separately.
                                            string sql2 = "INSERT INTO property_values (question_id, type_id, value, created, modified) \r\n                                        VALUES (@QID, @TYPEID, @VALUE, @CREATED, @MODIFIED)";

                                            SqlCeCommand cmd2 = new SqlCeCommand(sql2, con);

                                            List<SqlCeParameter> param2 = new List<SqlCeParameter>();
                                            param2.Add(new SqlCeParameter("@QID", recID));
                                            param2.Add(new SqlCeParameter("@TYPEID", kvp1.Key));
                                            param2.Add(new SqlCeParameter("@VALUE", kvp1.Value));
                                            param2.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                                            param2.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));

                                            foreach (SqlCeParameter p in param2)
                                            {
                                                cmd2.Parameters.Add(p);
                                            }
                                            cmd2.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            // The sql variable is reused for this statement; only
                                            // value and modified change, and the row is matched on
                                            // both question_id and type_id.
                                            sql = "UPDATE property_values SET ";

                                            sql = sql + "value = @VALUE,";

                                            sql = sql + " modified = @MODIFIED";

                                            sql = sql + " WHERE question_id = @QID";
                                            sql = sql + " AND type_id = @TID";

                                            cmd1 = new SqlCeCommand(sql, con);

                                            param1 = new List<SqlCeParameter>();
                                            param1.Add(new SqlCeParameter("@QID", recID));
                                            param1.Add(new SqlCeParameter("@TID", kvp1.Key));
                                            param1.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));
                                            param1.Add(new SqlCeParameter("@VALUE", kvp1.Value));

                                            foreach (SqlCeParameter p in param1)
                                            {
                                                cmd1.Parameters.Add(p);
                                            }

                                            cmd1.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                        }

                        // Commit runs only after every statement of all three passes has
                        // succeeded.
                        tran.Commit();
                        ret = 0;
                    }
                    catch (SqlCeException ex)
                    {
                        // A SqlCeException from any statement rolls back the whole batch, shows
                        // the database message and yields -2.
                        tran.Rollback();
                        MessageBox.Show(ex.Message);
                        ret = -2;
                    }
                }
                finally
                {
                    con.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns every OrangeRed control in both panels to White after a save. Violet and
        /// Lavender colours are left alone, so bulk-update selections remain. A text box or combo
        /// box in panelDB without a Tag ends the pass over that panel.
        /// </summary>
        private void ClearControl()
        {
            try
            {
                foreach (Control control in panelDB.Controls)
                {
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            string keyTab = textbox.Tag.ToString();

                            if (textbox.BackColor == Color.OrangeRed)
                            {
                                textbox.BackColor = Color.White;
                            }
                            break;
                        case "ComboBox":

                            ComboBox combobox = (ComboBox)control;

                            string keyCmb = combobox.Tag.ToString();

                            if (combobox.BackColor == Color.OrangeRed)
                            {
                                combobox.BackColor = Color.White;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }

            try
            {
                // Controls in flowLayoutPanel2 are reset by colour alone; their Tags are not read.
                foreach (Control control in this.flowLayoutPanel2.Controls)
                {
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            if (textbox.BackColor == Color.OrangeRed)
                            {
                                textbox.BackColor = Color.White;
                            }
                            break;
                        case "CheckBox":
                            CheckBox checkbox = (CheckBox)control;

                            if (checkbox.BackColor == Color.OrangeRed)
                            {
                                checkbox.BackColor = Color.White;
                            }
                            break;
                        // Radio buttons sit one level down inside nested FlowLayoutPanels and are
                        // reset there.
                        case "FlowLayoutPanel":
                            foreach (Control panelSub in control.Controls)
                            {
                                string typeSubString = panelSub.GetType().ToString();
                                typeSubString = typeSubString.Substring(typeSubString.LastIndexOf(".") + 1);

                                switch (typeSubString)
                                {
                                    case "RadioButton":
                                        RadioButton radio = (RadioButton)panelSub;

                                        if (radio.BackColor == Color.OrangeRed)
                                        {
                                            radio.BackColor = Color.White;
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

        /// <summary>
        /// Bulk update. Clears the year, the page and the collected changes, lets MarkUpdatedAll
        /// fill them from Violet controls only, validates year and page, asks for confirmation, and
        /// writes the result to every grid row through DBUpdate(1).
        /// </summary>
        private void buttonUpdateAll_Click(object sender, EventArgs e)
        {
            strNendo = null;
            strPage = null;
            // A fresh dictionary is needed because MarkUpdatedAll only adds entries and never
            // overwrites a key that is already present.
            dbUpdateArry = new Dictionary<string, string>();

            MarkUpdatedAll();

            // With no differing Violet control there is nothing to write; the message says there
            // is no data to update.
            if (dbUpdateArry.Count == 0)
            {
                MessageBox.Show("更新データが有りません！");
                return;
            }

            double n;
            // The year must parse as a number from 2000 to 2100 inclusive. 2015 passes, while
            // 1999, or text such as an empty string that makes double.Parse throw, gets the same
            // year error and focus moves to textBoxK1004.
            if (strNendo != null)
            {
                try
                {
                    n = double.Parse(strNendo);
                    if (n < 2000 || n > 2100)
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

            // An empty page skips the check. Otherwise the value must parse to a number from 0 to
            // 999, so 12 and 12.5 pass. 1000 gets the within-three-digits message, and non-numeric
            // text gets the page error.
            if (strPage != null && strPage != "")
            {
                try
                {
                    n = double.Parse(strPage);
                    if (n < 0 || n > 999)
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

            // The prompt asks whether to bulk-update all pink-shown items of the question list;
            // only Yes leads to the write.
            DialogResult dr = MessageBox.Show("問題リスト表の全てのピンク表示された項目が一括更新されます。更新しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            //何が選択されたか調べる
            if (dr == DialogResult.Yes)
            {
                int ret = DBUpdate(1);
                if (ret == 0)
                {
                    MessageBox.Show("データベースを一括更新しました！");
                    // ClearControl resets only OrangeRed, which MarkUpdatedAll never sets, so the
                    // Violet marks stay after a bulk save.
                    ClearControl();
                }
                else
                {
                    MessageBox.Show("データベース書き込みに失敗しました！");
                }
            }
        }

        /// <summary>
        /// Same scan as MarkUpdated, but only Violet controls are considered. A Violet control
        /// whose value differs is collected and stays Violet. One whose value matches is set to
        /// White, which drops it from later bulk updates. Non-Violet controls are neither compared
        /// nor recoloured.
        /// </summary>
        private void MarkUpdatedAll()
        {
            string strName = "";
            try
            {
                foreach (Control control in panelDB.Controls)
                {
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            string keyTab = textbox.Tag.ToString();
                            strName = keyTab;

                            try
                            {
                                // A key missing from dbArry is skipped by the inner catch, as in
                                // MarkUpdated.
                                string valueOld = dbArry[keyTab];

                                if (textbox.BackColor == Color.Violet)
                                {
                                    if (valueOld != textbox.Text)
                                    {
                                        // Year and page are captured only for Violet boxes that
                                        // differ, so otherwise strNendo and strPage stay null and
                                        // the caller skips their checks.
                                        if (keyTab == "1004")
                                        {
                                            strNendo = textbox.Text;
                                        }
                                        if (keyTab == "1007")
                                        {
                                            strPage = textbox.Text;
                                        }

                                        try
                                        {
                                            dbUpdateArry.Add(keyTab, textbox.Text);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        textbox.BackColor = Color.White;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            break;
                        case "ComboBox":

                            ComboBox combobox = (ComboBox)control;

                            string keyCmb = combobox.Tag.ToString();

                            try
                            {
                                string valueOld = dbArry[keyCmb];

                                // Combo boxes follow the same Violet-only rule as text boxes here.
                                if (combobox.BackColor == Color.Violet)
                                {
                                    if (valueOld != combobox.Text)
                                    {
                                        try
                                        {
                                            dbUpdateArry.Add(keyCmb, combobox.Text);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        combobox.BackColor = Color.White;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(strName + "--" + e.Message);
            }

            try
            {
                foreach (Control control in this.flowLayoutPanel2.Controls)
                {
                    string typeString = control.GetType().ToString();
                    typeString = typeString.Substring(typeString.LastIndexOf(".") + 1);

                    string key = "";
                    string value = "";
                    string valueNew = "";
                    switch (typeString)
                    {
                        case "TextBox":
                            TextBox textbox = (TextBox)control;

                            key = textbox.Tag.ToString();
                            // As in MarkUpdated, a key missing from dbArry ends the pass over
                            // flowLayoutPanel2.
                            value = dbArry[key];

                            if (textbox.BackColor == Color.Violet)
                            {
                                if (value != textbox.Text)
                                {
                                    try
                                    {
                                        dbUpdateArry.Add(key, textbox.Text);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    textbox.BackColor = Color.White;
                                }
                            }
                            break;
                        case "CheckBox":
                            CheckBox checkbox = (CheckBox)control;

                            key = checkbox.Tag.ToString();
                            value = dbArry[key];

                            if (checkbox.Checked)
                            {
                                valueNew = "1";
                            }
                            else
                            {
                                valueNew = "0";
                            }

                            // Unlike MarkUpdated, the stored value is compared as read, so an
                            // empty stored value differs from both 1 and 0.
                            if (checkbox.BackColor == Color.Violet)
                            {
                                if (value != valueNew)
                                {
                                    try
                                    {
                                        dbUpdateArry.Add(key, valueNew);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    checkbox.BackColor = Color.White;
                                }
                            }
                            break;
                        case "FlowLayoutPanel":

                            foreach (Control panelSub in control.Controls)
                            {
                                string typeSubString = panelSub.GetType().ToString();
                                typeSubString = typeSubString.Substring(typeSubString.LastIndexOf(".") + 1);

                                switch (typeSubString)
                                {
                                    case "RadioButton":
                                        RadioButton radio = (RadioButton)panelSub;

                                        key = radio.Tag.ToString();
                                        value = dbArry[key];

                                        // Only the checked radio of each nested group is looked
                                        // at, and only when that button is itself Violet.
                                        if (radio.Checked)
                                        {
                                            valueNew = radio.Text;

                                            if (radio.BackColor == Color.Violet)
                                            {
                                                if (value != valueNew)
                                                {
                                                    try
                                                    {
                                                        dbUpdateArry.Add(key, valueNew);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else
                                                {
                                                    radio.BackColor = Color.White;
                                                }
                                            }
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

        /// <summary>
        /// Deletes the selected question after two confirmations. If ClsDB reports that the
        /// question is used in prints, a message says it cannot be deleted and nothing else
        /// happens. Any exception is swallowed, so a failure partway leaves the earlier steps done
        /// and skips the later ones.
        /// </summary>
        private void 問題削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty grid has nothing to delete.
            if (dataGridView1.RowCount == 0)
            {
                return;
            }


            try
            {
                // The question id is column 1 of the first selected row; with no selected row this
                // index throws and the handler ends silently.
                int n = dataGridView1.SelectedRows[0].Index;
                string mondaiId = dataGridView1.Rows[n].Cells[1].Value.ToString();

                bool flg = ClsDB.IsQuestionUsedInPrints(strID, mondaiId, 2);
                if (flg)
                {
                    MessageBox.Show("この問題は既にプリントに使用されているので削除できません！");
                    return;
                }

                DialogResult result = MessageBox.Show("選択した問題を削除しますか？", "問題削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // A second, separate Yes is required before anything is removed.
                    result = MessageBox.Show("本当に削除しますか？", "問題削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        // Files are removed first. DeleteWord looks the question up through
                        // ClsDB.IsMyMondai to choose its folder, and here that lookup runs before
                        // the ClsDB delete calls.
                        DeleteWord(strID, mondaiId);
                        ClsDB.DeleteQuestion(strID, mondaiId, 2);

                        ClsDB.DeleteQuestionList(strID, mondaiId, 2);

                        // The row count before removal decides what to preview. With 3 rows, n1 is
                        // 3 and the row that becomes current is previewed. With 1 row, nothing
                        // remains and the blank image is shown.
                        int n1 = dataGridView1.RowCount;

                        dataGridView1.Rows.RemoveAt(n);
                        if (n1 > 1)
                        {
                            int n2 = dataGridView1.CurrentRow.Index;

                            try
                            {
                                MondaiPreView(dataGridView1.Rows[n2].Cells[1].Value.ToString());
                            }
                            catch
                            {
                                // A failed preview falls back to the blank image.
                                pictureBox1.Image = CalriTix.Properties.Resources.blank;
                            }
                        }
                        else
                        {
                            pictureBox1.Image = CalriTix.Properties.Resources.blank;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every file named after the question in its save folder. The folder is
        /// ClsDB.GetPathNameNew for kyokaID, chosen by the IsMyMondai flag, plus the subfolder from
        /// ClsDB.GetSaveFolder. All failures are swallowed, so a missing folder just means nothing
        /// is deleted.
        /// </summary>
        private void DeleteWord(string kyokaID, string mondaiID)
        {
            try
            {
                bool flg = ClsDB.IsMyMondai(kyokaID, mondaiID, 2);

                string strFolder = ClsDB.GetPathNameNew(kyokaID, "question", flg);

                string strFolderSave = ClsDB.GetSaveFolder(mondaiID);
                strFolder = strFolder + "\\" + strFolderSave;

                string userName = System.Environment.UserDomainName + "\\" + System.Environment.UserName;

                // The pattern id-* matches only names that start with the id and a hyphen: for id
                // 123 it takes 123-1 but not 1234-1 or 123.
                foreach (String files in System.IO.Directory.GetFiles(strFolder + "\\", mondaiID + "-*"))
                {
                    try
                    {
                        // Each file has its own catch, so a file whose security cannot be changed
                        // or that cannot be deleted is skipped and the rest are still tried.
                        ClsDB.AddFileSecurity(files, userName
                            , FileSystemRights.FullControl, AccessControlType.Allow);
                        System.IO.File.Delete(files);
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
    }
}
