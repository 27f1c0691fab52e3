/*
 * Reads and writes the question database of the subject chosen by kyokaID. Every step opens its
 * own SQL Server Compact connection, and any SqlCeException is shown in a message box before the
 * method returns -1 or null instead of throwing. Property values are upserted per question and
 * property type. MakeGridTbl then drops and recreates GridTbl with one nvarchar column per
 * property type and copies every question with its values into it, while UppdateGridTbl deletes
 * the grid rows of one question and of those flagged with uppdate = 1 and re-inserts the flagged ones. The readers return grid
 * rows, print sets and print lists as DataTables, with sw choosing between the textbook and the
 * workbook connection, and GetCategoryTag leaves the Tag it finds in an XML tree in the shared
 * strTag field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using CalriTix.MyClass;
using System.Data.SqlServerCe;
using DataTable = System.Data.DataTable;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        /// <summary>
        /// 大問のプロパティ値を保存する(プロパティ値がない場合は新規に追加する)
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <param name="mondaiID">大問のID</param>
        /// <param name="typeID">プロパティの型ID</param>
        /// <param name="property">保存する値</param>
        /// <returns></returns>
        public static int PropertySave2(string kyokaID, string mondaiID, string typeID, string property)
        {

            // ret stays 0 both on success and when there is nothing to save; only a SqlCeException
            // sets it to -1.
            int ret = 0;

            // A null or empty value returns 0 without touching the database, so this method can
            // neither insert a blank value nor overwrite an existing value with a blank one.
            if (property == null || property == "")
                return 0;

            string strConnection = GetConnectStringKyoka(kyokaID);

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    // The row count for the pair question_id and type_id decides between INSERT
                    // and UPDATE; that pair is treated as the key of one property value.
                    string sql = "SELECT Count(*) FROM property_values Where question_id = @QID and type_id = @TYPEID";


                    SqlCeCommand objCommand = new SqlCeCommand(sql, objConnection);

                    List<SqlCeParameter> list = new List<SqlCeParameter>();

                    list.Add(new SqlCeParameter("@QID", mondaiID));
                    list.Add(new SqlCeParameter("@TYPEID", typeID));

                    foreach (SqlCeParameter p in list)
                    {
                        objCommand.Parameters.Add(p);
                    }


                    // COUNT(*) comes back as an int, so the direct cast holds. Any count above 0
                    // takes the update branch, which rewrites every matching row with the same
                    // value when duplicates exist.
                    int kensu = (int)objCommand.ExecuteScalar();

                    if (kensu == 0)
                    {
                        string sql2 = @"INSERT INTO property_values (question_id, type_id, value, created, modified) 
                        VALUES (@QID, @TYPEID, @VALUE, @CREATED, @MODIFIED)";


                        SqlCeCommand objCommand2 = new SqlCeCommand(sql2, objConnection);

                        List<SqlCeParameter> list2 = new List<SqlCeParameter>();

                        list2.Add(new SqlCeParameter("@QID", mondaiID));
                        list2.Add(new SqlCeParameter("@TYPEID", typeID));
                        list2.Add(new SqlCeParameter("@VALUE", property));
                        // created and modified both take the local clock at insert time;
                        // DateTime.Now is read twice, so the two values may differ slightly.
                        list2.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                        list2.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));

                        foreach (SqlCeParameter p in list2)
                        {
                            objCommand2.Parameters.Add(p);
                        }


                        objCommand2.ExecuteNonQuery();

                    }
                    else
                    {
                        // The update leaves created as it was and only moves modified forward.
                        string sql3 = @"UPDATE property_values  
                        SET value = @VALUE, modified = @MODIFIED
                        Where question_id = @QID and type_id = @TYPEID";


                        SqlCeCommand objCommand3 = new SqlCeCommand(sql3, objConnection);

                        List<SqlCeParameter> list3 = new List<SqlCeParameter>();

                        list3.Add(new SqlCeParameter("@QID", mondaiID));
                        list3.Add(new SqlCeParameter("@TYPEID", typeID));
                        list3.Add(new SqlCeParameter("@VALUE", property));
                        list3.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));

                        foreach (SqlCeParameter p in list3)
                        {
                            objCommand3.Parameters.Add(p);
                        }

                        objCommand3.ExecuteNonQuery();
                    }

                }
                catch (SqlCeException ex)
                {
                    // Errors are shown to the user here rather than rethrown, so callers learn of
                    // a failure only through the -1.
                    MessageBox.Show(ex.Message);
                    ret = -1;
                }
                finally
                {
                    // The using block disposes the connection as well; Close just ends it before
                    // the return, and closing twice is allowed.
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }

                }
            }
            return ret;

        }

        /// <summary>
        /// Loads the XML category tree and searches it for a node whose joined path equals
        /// category, leaving that node's Tag attribute in strTag. Nothing is returned, so callers
        /// read strTag afterwards. A load or search exception is swallowed, and strTag then keeps
        /// whatever it held before.
        /// </summary>
        private static void GetCategoryTag(string xmlFile, string category)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);

                string strCategory = category;
                // Paths are joined with the full-width ＞ in SearchNode, so a half-width > in the
                // caller's path is converted first; for example "A>B" becomes "A＞B" and can then
                // match.
                strCategory = strCategory.Replace(">", "＞");

                // The search starts from an empty prefix, so top-level Text values are compared
                // without any leading separator.
                SearchNode(doc.DocumentElement, "", strCategory);

            }
            catch (System.Exception)
            {
            }

        }


        /// <summary>
        /// Recursively builds each child's path by joining Text attributes with ＞ and compares it
        /// with inCategory. Every child is cast to XmlElement, so a non-element child makes the
        /// cast throw, and the exception ends the search in GetCategoryTag's catch.
        /// </summary>
        private static void SearchNode(XmlNode inXmlNode, string inText, string inCategory)
        {
            XmlNode xmlCurrentNodeWK;
            XmlNodeList childNodesWK;

            string mytext;

            if (inXmlNode.HasChildNodes)
            {
                childNodesWK = inXmlNode.ChildNodes;

                // All siblings are visited even after a match, so when several nodes share the
                // same path, the last one in document order sets strTag.
                for (int i = 0; i <= childNodesWK.Count - 1; i++)
                {
                    xmlCurrentNodeWK = inXmlNode.ChildNodes[i];
                    string str1 = ((XmlElement)xmlCurrentNodeWK).GetAttribute("Text");

                    // At the top level the path is the bare Text; below that, the child's Text is
                    // appended, so a parent path "A" and a child Text "B" give "A＞B".
                    if (inText == "")
                        mytext = str1;
                    else
                        mytext = inText + "＞" + str1;

                    // On a match the node's children are not searched, since their paths are
                    // longer than inCategory and can't equal it.
                    if (inCategory == mytext)
                    {
                        strTag = ((XmlElement)xmlCurrentNodeWK).GetAttribute("Tag");
                    }
                    else
                        SearchNode(xmlCurrentNodeWK, mytext, inCategory);
                }
            }
            else
            {
                // A node with no children compares inText, ＞ and its own Text. A child whose own
                // path equals inCategory has already matched in its parent's loop before this
                // branch runs.
                string str1 = ((XmlElement)inXmlNode).GetAttribute("Text");
                mytext = inText + "＞" + str1;
                if (inCategory == mytext)
                    strTag = ((XmlElement)inXmlNode).GetAttribute("Tag");
            }

        }



        /// <summary>
        /// プロパティテーブル（判定）
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetDataSetPropatys(string kyokaID)
        {

            // Always reads the textbook connection; there is no sw switch here.
            string strConnection = GetConnectStringKyoka(kyokaID);

            DataSet dst = new DataSet("Propatys");

            using (SqlCeConnection objConnection2 = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection2.Open();

                    // Only property types with seq above 0 are returned, in seq order; rows whose
                    // seq is 0, negative or NULL fail the comparison and are left out.
                    string sql = "SELECT id, name, input_method, input_option, auth, memo, seq, regist, search, grid FROM property_types ";
                    sql += " WHERE (seq > 0) ORDER BY seq";

                    SqlCeDataAdapter objAdapter = new SqlCeDataAdapter(sql, objConnection2);

                    objAdapter.Fill(dst, "Propaty");

                    // The table stays usable after the connection closes, because Fill copies the
                    // rows into the DataSet.
                    return dst.Tables["Propaty"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // null rather than an empty table marks a failure, so callers must check for
                    // it before reading Rows.
                    return null;
                }
                finally
                {
                    if (objConnection2 != null)
                    {
                        objConnection2.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 一覧用テーブルを作成する
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static int MakeGridTbl(string kyokaID)
        {
            // Rebuilds GridTbl from scratch in three phases. It reads all property types to build
            // the CREATE TABLE, then drops and recreates the table, then copies every question
            // with its property values. It returns 0 when done and -1 at the first SqlCeException;
            // rows already written stay, because no transaction spans the phases.
            int retInt = 0;

            string strConnection = GetConnectStringKyoka(kyokaID);

            DataSet dst2 = new DataSet("Propatys");

            SqlCeDataAdapter objAdapter02;

            using (SqlCeConnection objConnection2 = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection2.Open();

                    // Every property type gets a column here, regardless of seq, and ordering by
                    // id fixes the order of the K columns.
                    string sql = "SELECT * FROM property_types ORDER BY id";

                    objAdapter02 = new SqlCeDataAdapter(sql, objConnection2);

                    objAdapter02.Fill(dst2, "Propaty");


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (objConnection2 != null)
                    {
                        objConnection2.Close();
                    }

                }
            }

            DataTable dtb02 = dst2.Tables["Propaty"];

            int num02 = dtb02.Rows.Count;

            // The fixed columns mirror the questions table. Each property type adds a column named
            // K plus its id, so ids 3 and 7 give K3 and K7, both nvarchar(300).
            string makesql2 = "CREATE TABLE GridTbl (";
            makesql2 += "id int NOT NULL, ";
            makesql2 += "title nvarchar(100), ";
            makesql2 += "category_code nvarchar(100), ";
            makesql2 += "my_flg nvarchar(50), ";
            makesql2 += "filename nvarchar(200), ";
            makesql2 += "created datetime, ";
            makesql2 += "modified datetime, ";

            for (int i = 0; i < num02; i++)
            {
                makesql2 += "K" + dtb02.Rows[i]["id"].ToString() + " nvarchar(300) ";
                // The separator goes after every K column but the last, so ids 3 and 7 produce "K3
                // nvarchar(300) , K7 nvarchar(300) " before the closing parenthesis.
                if (i < num02 - 1)
                    makesql2 += ", ";
            }

            makesql2 += ")";

            //一覧テーブルが存在する時は削除する
            SqlCeCommand objCommand2;

            using (SqlCeConnection objConnection3 = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection3.Open();

                    // Any error from the DROP is ignored, as happens on the first build when
                    // GridTbl does not exist yet; the CREATE below still runs.
                    try
                    {
                        objCommand2 = new SqlCeCommand("DROP TABLE GridTbl", objConnection3);
                        objCommand2.ExecuteNonQuery();
                    }
                    catch
                    {
                    }

                    //一覧テーブルを作成する
                    objCommand2 = new SqlCeCommand(makesql2, objConnection3);
                    // The CREATE runs on the same open connection right after the drop, so the new
                    // table always reflects the property types read above.
                    objCommand2.ExecuteNonQuery();

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (objConnection3 != null)
                    {
                        objConnection3.Close();
                    }
                }
            }


            DataSet dst = new DataSet("Propatys");

            SqlCeDataAdapter objAdapter;


            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    // All questions are loaded into memory before any grid row is written; GridTbl
                    // then gets one row per question, in the order the adapter returns them.
                    string sql = "SELECT * FROM questions ";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);

                    objAdapter.Fill(dst, "Question");


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }

                }
            }

            DataTable dtb;

            dtb = dst.Tables["Question"];

            int num = dtb.Rows.Count;


            for (int i = 0; i < num; i++)
            {
                string qid = dtb.Rows[i]["id"].ToString();


                // For each question, one connection reads its property values and a second, nested
                // connection writes its grid row; both use the same connection string.
                using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
                {

                    try
                    {
                        objConnection.Open();

                        string sql = "SELECT * FROM property_values WHERE question_id = @QID";

                        objAdapter = new SqlCeDataAdapter(sql, objConnection);
                        objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@QID", qid));

                        DataSet dstValues = new DataSet();

                        objAdapter.Fill(dstValues, "Propertyv");

                        dtb02 = dstValues.Tables["Propertyv"];


                        // The column list and the VALUES list are built in two passes over the
                        // same property rows. A K column is named only where IsKomokuExistGridtbl
                        // returns true for it.
                        string sql2 = "INSERT INTO GridTbl (id, title, category_code, my_flg, filename, created, modified";

                        int num03 = dtb02.Rows.Count;

                        string str03 = "";

                        for (int j = 0; j < num03; j++)
                        {

                            str03 = "K" + dtb02.Rows[j]["type_id"].ToString();

                            if (IsKomokuExistGridtbl(kyokaID, str03))
                            {
                                sql2 = sql2 + ", " + str03;
                            }


                        }

                        // The seven fixed parameters line up with the seven fixed column names.
                        // Property values follow as @V0, @V1 and so on, numbered by their row
                        // index in dtb02.
                        sql2 += ") VALUES (@ID, @TITLE, @CATEGORY, @MYFLG, @FILENAME, @CREATED, @MODIFIED";

                        List<SqlCeParameter> listGrid = new List<SqlCeParameter>();

                        listGrid.Add(new SqlCeParameter("@ID", dtb.Rows[i]["id"]));
                        listGrid.Add(new SqlCeParameter("@TITLE", dtb.Rows[i]["title"].ToString()));
                        listGrid.Add(new SqlCeParameter("@CATEGORY", dtb.Rows[i]["category_code"].ToString()));
                        listGrid.Add(new SqlCeParameter("@MYFLG", dtb.Rows[i]["my_flg"].ToString()));
                        listGrid.Add(new SqlCeParameter("@FILENAME", dtb.Rows[i]["filename"].ToString()));
                        // created and modified are passed as strings from ToString, leaving the
                        // conversion back to datetime to the database; a DBNull source becomes an
                        // empty string.
                        string strSubSTR = dtb.Rows[i]["created"].ToString();
                        listGrid.Add(new SqlCeParameter("@CREATED", strSubSTR));
                        strSubSTR = dtb.Rows[i]["modified"].ToString();
                        listGrid.Add(new SqlCeParameter("@MODIFIED", strSubSTR));

                        // Parameter names come from the row index j, so @V2 always carries the
                        // value of the third property row, whichever type it belongs to.
                        for (int j = 0; j < num03; j++)
                        {
                            str03 = "K" + dtb02.Rows[j]["type_id"].ToString();

                            if (IsKomokuExistGridtbl(kyokaID, str03))
                            {
                                sql2 = sql2 + ", @V" + j;
                                // Values go through ToString, so a NULL property value is written
                                // as an empty string rather than NULL.
                                listGrid.Add(new SqlCeParameter("@V" + j, dtb02.Rows[j]["value"].ToString()));
                            }
                        }

                        sql2 += ")";

                        //一覧テーブルにデータを書き込む

                        string strConnectionGrid = GetConnectStringKyoka(kyokaID);

                        using (SqlCeConnection objConnectionGrid = new SqlCeConnection(strConnectionGrid))
                        {

                            try
                            {
                                objConnectionGrid.Open();

                                SqlCeCommand objCommand = new SqlCeCommand(sql2, objConnectionGrid);

                                foreach (SqlCeParameter p in listGrid)
                                {
                                    objCommand.Parameters.Add(p);
                                }

                                objCommand.ExecuteNonQuery();

                            }
                            catch (SqlCeException ex)
                            {
                                MessageBox.Show(ex.Message);
                                // Returning from inside the nested using blocks still runs both
                                // finally clauses and disposes both connections; questions copied
                                // before this one stay in GridTbl.
                                return -1;
                            }
                            finally
                            {
                                if (objConnectionGrid != null)
                                {
                                    objConnectionGrid.Close();
                                }
                            }
                        }





                    }
                    catch (SqlCeException ex)
                    {
                        MessageBox.Show(ex.Message);
                        return -1;
                    }
                    finally
                    {
                        if (objConnection != null)
                        {
                            objConnection.Close();
                        }

                    }
                }




            }

            // retInt is never changed, so a finished rebuild always returns 0.
            return retInt;

        }





        /// <summary>
        /// 特定の大問の一覧テーブルを更新する
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <param name="strQuestionID"></param>
        /// <returns></returns>
        public static int UppdateGridTbl(string kyokaID, string strQuestionID,int sw)
        {
            // Refreshes GridTbl in two phases. First it deletes, inside a transaction, the grid
            // rows of strQuestionID and of every question whose uppdate flag is 1. Then it re-inserts a grid row for every question
            // whose uppdate flag is 1 and clears the flag. It returns 0 when done and -1 after
            // showing the first SqlCeException.
            int retInt = 0;
            string strConnection;

            // sw 1 selects GetConnectStringKyoka; any other value, 0 included, selects
            // GetConnectStringTeikyo, and every later step in this method uses that same
            // connection string.
            if (sw == 1)//教科書（課長会議データ）
                strConnection = GetConnectStringKyoka(kyokaID);
            else//問題集
                strConnection = GetConnectStringTeikyo(kyokaID);


            using (SqlCeConnection objConnection6 = new SqlCeConnection(strConnection))
            {

                // Open sits outside the try, so a failure to open propagates to the caller instead
                // of being shown and turned into -1.
                objConnection6.Open();

                SqlCeTransaction objTransaction = objConnection6.BeginTransaction();

                try
                {

                    try
                    {

                        string sqlstr = "DELETE FROM GridTbl WHERE id = @QID OR id IN (SELECT id FROM questions WHERE uppdate = 1)";
                        SqlCeCommand objCommand2 = new SqlCeCommand(sqlstr, objConnection6);
                        // A null question id becomes DBNull, and id = NULL matches no row, so
                        // only the flagged questions' rows are deleted.
                        objCommand2.Parameters.Add(new SqlCeParameter("@QID", (object)strQuestionID ?? DBNull.Value));

                        objCommand2.ExecuteNonQuery();

                    }
                    catch (SqlCeException ex)
                    {
                        // This handler rolls back and returns on its own, so the outer Rollback is
                        // reached mainly when Commit itself fails.
                        objTransaction.Rollback();
                        MessageBox.Show(ex.Message);
                        return -1;

                    }

                    objTransaction.Commit();

                }
                catch (SqlCeException ex)
                {
                    objTransaction.Rollback();
                    MessageBox.Show(ex.Message);
                    return -1;

                }
                finally
                {
                    if (objConnection6 != null)
                    {
                        objConnection6.Close();
                    }
                }
            }

            DataSet dst = new DataSet("Propatys");

            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    // Only questions whose uppdate flag is exactly 1 are re-inserted; NULL or any
                    // other value skips them.
                    string sql = "SELECT * FROM questions WHERE uppdate = 1";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);

                    objAdapter.Fill(dst, "Question");


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }

                }
            }

            // dtb holds the flagged questions for the whole loop, and dtb02 is refilled with each
            // question's property values.
            DataTable dtb;
            DataTable dtb02;

            dtb = dst.Tables["Question"];

            int num = dtb.Rows.Count;

            for (int i = 0; i < num; i++)
            {

                string qid = dtb.Rows[i]["id"].ToString();



                using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
                {

                    // Open is outside the try here too, so a failure to open throws to the caller
                    // rather than returning -1.
                    objConnection.Open();

                    SqlCeTransaction objTransaction = objConnection.BeginTransaction();

                    try
                    {

                        string sql = "SELECT * FROM property_values WHERE question_id = @QID";

                        objAdapter = new SqlCeDataAdapter(sql, objConnection);
                        objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@QID", qid));

                        DataSet dst2 = new DataSet();

                        objAdapter.Fill(dst2, "Propertyv");

                        dtb02 = dst2.Tables["Propertyv"];


                        // The insert is assembled exactly as in MakeGridTbl, so the same rules for
                        // K columns, @V parameter names and string conversion apply.
                        string sql2 = "INSERT INTO GridTbl (id, title, category_code, my_flg, filename, created, modified";

                        int num03 = dtb02.Rows.Count;

                        string str03 = "";

                        for (int j = 0; j < num03; j++)
                        {

                            str03 = "K" + dtb02.Rows[j]["type_id"].ToString();

                            if (IsKomokuExistGridtbl(kyokaID, str03))
                            {
                                sql2 = sql2 + ", " + str03;
                            }


                        }
                        sql2 += ") VALUES (@ID, @TITLE, @CATEGORY, @MYFLG, @FILENAME, @CREATED, @MODIFIED";

                        List<SqlCeParameter> listGrid = new List<SqlCeParameter>();

                        listGrid.Add(new SqlCeParameter("@ID", dtb.Rows[i]["id"]));
                        listGrid.Add(new SqlCeParameter("@TITLE", dtb.Rows[i]["title"].ToString()));
                        listGrid.Add(new SqlCeParameter("@CATEGORY", dtb.Rows[i]["category_code"].ToString()));
                        listGrid.Add(new SqlCeParameter("@MYFLG", dtb.Rows[i]["my_flg"].ToString()));
                        listGrid.Add(new SqlCeParameter("@FILENAME", dtb.Rows[i]["filename"].ToString()));
                        string strSubSTR = dtb.Rows[i]["created"].ToString();

                        // As in MakeGridTbl, the dates travel as strings and a DBNull date becomes
                        // an empty string.
                        listGrid.Add(new SqlCeParameter("@CREATED", strSubSTR));
                        strSubSTR = dtb.Rows[i]["modified"].ToString();
                        listGrid.Add(new SqlCeParameter("@MODIFIED", strSubSTR));


                        for (int j = 0; j < num03; j++)
                        {
                            str03 = "K" + dtb02.Rows[j]["type_id"].ToString();

                            if (IsKomokuExistGridtbl(kyokaID, str03))
                            {
                                sql2 = sql2 + ", @V" + j;
                                listGrid.Add(new SqlCeParameter("@V" + j, dtb02.Rows[j]["value"].ToString()));
                            }
                        }

                        sql2 += ")";

                        SqlCeCommand objCommand3;

                        //一覧テーブルにデータを書き込む


                        // The grid row is written on its own connection, opened and closed inside
                        // this iteration.
                        using (SqlCeConnection objConnectionGrid = new SqlCeConnection(strConnection))
                        {

                            try
                            {
                                objConnectionGrid.Open();

                                objCommand3 = new SqlCeCommand(sql2, objConnectionGrid);

                                foreach (SqlCeParameter p in listGrid)
                                {
                                    objCommand3.Parameters.Add(p);
                                }

                                objCommand3.ExecuteNonQuery();

                            }
                            catch (SqlCeException ex)
                            {
                                MessageBox.Show(ex.Message);
                                return -1;
                            }
                            finally
                            {
                                if (objConnectionGrid != null)
                                {
                                    objConnectionGrid.Close();
                                }
                            }
                        }





                        //uppdate = NULLとする


                        // A further connection clears the flag after the grid row has been
                        // written; a failure here returns -1 with that grid row already in place.
                        using (SqlCeConnection objConnectionKyoka = new SqlCeConnection(strConnection))
                        {

                            try
                            {
                                objConnectionKyoka.Open();

                                // Sets uppdate to NULL on the question just written (qid),
                                // which removes that question from the uppdate = 1 selection on
                                // later calls.
                                sql2 = "UPDATE questions SET uppdate = Null WHERE id = @QID";

                                SqlCeCommand objCommand5 = new SqlCeCommand(sql2, objConnectionKyoka);
                                objCommand5.Parameters.Add(new SqlCeParameter("@QID", qid));
                                objCommand5.ExecuteNonQuery();

                            }
                            catch (SqlCeException ex)
                            {
                                MessageBox.Show(ex.Message);
                                return -1;
                            }
                            finally
                            {
                                if (objConnectionKyoka != null)
                                {
                                    objConnectionKyoka.Close();
                                }
                            }
                        }


                        // Commit is reached only after both nested writes have finished; an error
                        // in either returns -1 before this line.
                        objTransaction.Commit();

                    }
                    catch (SqlCeException ex)
                    {
                        objTransaction.Rollback();
                        MessageBox.Show(ex.Message);
                        return -1;
                    }
                    finally
                    {
                        if (objConnection != null)
                        {
                            objConnection.Close();
                        }

                    }
                }



            }

            // retInt is never changed, so a finished refresh always returns 0.
            return retInt;

        }

        /// <summary>
        /// 一覧データを返す
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetDataSetGrid(string kyokaID,string mondaiID,int sw)
        {

            // Returns the GridTbl rows whose id equals mondaiID, normally one row or none. sw 1
            // reads the textbook database and any other value reads the workbook one. A null
            // mondaiID becomes DBNull and yields an empty table, while a SqlCeException yields
            // null.
            string strConnection="";

            if (sw == 1)
                strConnection = GetConnectStringKyoka(kyokaID);
            else
                strConnection = GetConnectStringTeikyo(kyokaID);



            DataSet dst = new DataSet("Grids");

            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    string sql = "SELECT * FROM GridTbl ";
                    sql = sql + " WHERE id = @ID";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);
                    objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));

                    objAdapter.Fill(dst, "Grid");

                    return dst.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }


        }


        /// <summary>
        /// 印刷一覧データを返す
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetPrintDataSetGrid(string kyokaID, string printID,int sw)
        {

            // The value "ment" is not a print id. It is remembered in strCat to add the my_flg
            // filter below, and printID is set to null so that the list branch runs instead of an
            // id lookup.
            string strCat = "";
            if (printID == "ment")
            {
                strCat = printID;
                printID = null;
            }

            string strConnection = "";

            // sw 1 selects the textbook connection and any other value the workbook connection, as
            // in UppdateGridTbl.
            if (sw == 1)//教科書（課長会議）
                strConnection = GetConnectStringKyoka(kyokaID);
            else//問題集
                strConnection = GetConnectStringTeikyo(kyokaID);

            DataSet dst = new DataSet("Prints");

            SqlCeDataAdapter objAdapter;


            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    string sql = "SELECT * FROM prints ";

                    // With an id, only that print is returned. Without one, every print whose
                    // category_code is not '0' is returned; rows with a NULL category_code fail
                    // the comparison and are left out as well.
                    if (printID != null)
                        sql = sql + " WHERE id = @PID";
                    else
                    {
                        // Both branches append the same condition, so MATH and every other kyokaID
                        // get the same filter.
                        if (kyokaID == "MATH")
                            sql += " WHERE category_code != N'0'";
                        else
                            sql += " WHERE category_code != N'0'";

                        if (strCat == "ment")
                        {
                            // Reached only for "ment"; it narrows the list to prints whose my_flg
                            // equals the fixed text in the literal.
                            sql += " AND my_flg = '収録データ'";
                        }

                    }

                    // name_col_id orders both the single-id result and the list result.
                    sql += " ORDER by name_col_id";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);

                    if (printID != null)
                        objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@PID", printID));

                    objAdapter.Fill(dst, "Print");

                    return dst.Tables["Print"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }


        }

        /// <summary>
        /// 印刷一覧のタグを返す
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetPrintDataSetTag(string kyokaID, string strTag)
        {

            // Always reads the textbook connection; there is no sw switch here.
            string strConnection = GetConnectStringKyoka(kyokaID);

            DataSet dst = new DataSet("Prints");

            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    string sql = "SELECT * FROM prints ";
                    sql = sql + " WHERE directory_code = @TAG";
                    // Prints sharing the tag come back sorted by title.
                    sql += " ORDER by title";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);
                    // A null tag is sent as an empty string instead of DBNull, so it matches
                    // prints whose directory_code is empty rather than matching none.
                    objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@TAG", strTag ?? ""));

                    objAdapter.Fill(dst, "Print");

                    return dst.Tables["Print"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }
        }



        /// <summary>
        /// プリント作成用：問題一覧（GridTbl）をカテゴリとキーワードで検索する
        /// </summary>
        /// <param name="categoryCode">カテゴリコード（nullのとき全カテゴリ）</param>
        /// <param name="keyWord">タイトルまたはキーワードに含まれる語（""のとき指定なし）</param>
        public static DataTable GetPrintDataSetSearch(string kyokaID, string categoryCode, string keyWord)
        {
            // 教科書（課長会議）：収録データとマイデータの両方が入っている
            string strConnection = GetConnectStringKyoka(kyokaID);

            DataSet dst = new DataSet("Grids");

            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {
                try
                {
                    objConnection.Open();

                    string sql = "SELECT id, title, my_flg FROM GridTbl ";
                    sql = sql + " WHERE id > 10000";
                    if (categoryCode != null)
                        sql += " AND category_code Like @CATEGORY";
                    if (keyWord != "")
                        sql += " AND (title Like @KEYWORD OR K1021 Like @KEYWORD)";
                    sql += " ORDER BY id";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);
                    if (categoryCode != null)
                        objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@CATEGORY", categoryCode + "%"));
                    if (keyWord != "")
                        objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@KEYWORD", "%" + keyWord + "%"));

                    objAdapter.Fill(dst, "Grid");

                    return dst.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 印刷一覧データを返す
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetPrintDataSetArengGrid(string kyokaID, string printID)
        {

            // Joins print_list to GridTbl, so the result depends on GridTbl having been built by
            // MakeGridTbl or refreshed by UppdateGridTbl. Because of the inner join, a listed
            // question with no grid row is left out of the result.
            string strConnection = GetConnectStringKyoka(kyokaID);

            DataSet dst = new DataSet("Prints");

            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    // K1022 is one fixed property column. If GridTbl was built without that
                    // property type, the query raises a SqlCeException, which is shown and
                    // returned as null.
                    string sql = "SELECT GridTbl.title, GridTbl.my_flg, GridTbl.K1022, print_list.question_id";
                    sql += " FROM print_list INNER JOIN GridTbl ON print_list.question_id = GridTbl.id";
                    sql = sql + " WHERE print_list.print_id = @PID";
                    // print_list.sort sets the order of the questions within the print set.
                    sql += " ORDER BY print_list.sort";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);
                    // A null printID becomes DBNull, and print_id = NULL matches nothing, so the
                    // result is an empty table rather than an error.
                    objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@PID", (object)printID ?? DBNull.Value));

                    objAdapter.Fill(dst, "Print");

                    return dst.Tables["Print"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }


        }


        /// <summary>
        /// 印刷一覧データを返す
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static DataTable GetPrintListData(string kyokaID, string printID)
        {
            DataSet dst = new DataSet("Prints");

            // Reads the workbook database only, and takes titles directly from questions, so
            // unlike GetPrintDataSetArengGrid it does not need GridTbl to exist.
            string strConnection = GetConnectStringTeikyo(kyokaID);
            SqlCeDataAdapter objAdapter;

            using (SqlCeConnection objConnection = new SqlCeConnection(strConnection))
            {

                try
                {
                    objConnection.Open();

                    string sql = "SELECT print_list.question_id, questions.title";
                    sql += " FROM print_list INNER JOIN questions ON print_list.question_id = questions.id";
                    sql = sql + " WHERE print_list.print_id = @PID";
                    // Questions are returned in the print set's own order, as given by
                    // print_list.sort.
                    sql += " ORDER BY print_list.sort";

                    objAdapter = new SqlCeDataAdapter(sql, objConnection);
                    // A null printID becomes DBNull and matches no row, giving an empty table;
                    // null is returned only when a SqlCeException occurs.
                    objAdapter.SelectCommand.Parameters.Add(new SqlCeParameter("@PID", (object)printID ?? DBNull.Value));

                    objAdapter.Fill(dst, "Print");

                    return dst.Tables["Print"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
            }


        }




    }




}
