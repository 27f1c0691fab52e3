/*
 * Static helpers over per-subject SQL Server Compact databases, reached through connection strings
 * from GetConnectStringKyoka or GetConnectStringTeikyo, where an sw argument of 1 picks the former
 * and any other value the latter. Every method opens its own short-lived connection, shows any
 * SqlCeException in a message box and signals failure through -1, false or null instead of
 * rethrowing. AddGridTbl rebuilds GridTbl rows from questions flagged with uppdate = 1 and their
 * property_values. It asks IsKomokuExistGridtbl which K-prefixed columns GridTbl has, and
 * Page3keta then zero-pads the K1007 values in both GridTbl and property_values. The other methods
 * delete a question's grid and property rows, test a my_flg value, list CD-ROM drives, empty all
 * tables of a database file and load single question, property or print records.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data.Common;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {

        /// <summary>
        /// 試験問題を削除します。
        /// </summary>
        /// <param name="kyokaID">編集中の教科ＩＤ</param>
        /// <param name="QuestionID">削除する問題ＩＤ</param>
        public static int DeleteQuestionList(string kyokaID, string QuestionID, int sw)
        {
            // Stays 0 on success, including when no row matches the id, and becomes -1 only when a
            // SqlCeException is caught.
            int rtn = 0;
            string cnStr = "";
            // sw == 1 opens the database from GetConnectStringKyoka; any other value, including 0,
            // uses GetConnectStringTeikyo.
            if (sw == 1)
            {
                cnStr = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                cnStr = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // Only the GridTbl row and its property_values rows are removed here; the
                    // questions row with this id is not touched by this method.
                    string sql = "DELETE FROM GridTbl  \r\n" +
                                 "                        WHERE id = @PID";
                    SqlCeCommand cmd = new SqlCeCommand(sql, cn);
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@PID", QuestionID));
                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }
                    cmd.ExecuteNonQuery();
                    //プロパティ情報を更新
                    {
                        // Reuses the still-open connection and removes every property row of the
                        // question, matched on question_id rather than on the row's own id.
                        string sql1 = "DELETE FROM property_values  \r\n" +
                                     "                        WHERE question_id = @PID";
                        {
                            SqlCeCommand cmd1 = new SqlCeCommand(sql1, cn);
                            {
                                List<SqlCeParameter> parameters1 = new List<SqlCeParameter>();
                                parameters1.Add(new SqlCeParameter("@PID", QuestionID));
                                foreach (SqlCeParameter param1 in parameters1)
                                {
                                    cmd1.Parameters.Add(param1);
                                }
                                cmd1.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (SqlCeException ex)
                {
                    // The error is shown and swallowed, so callers learn of it only through the -1
                    // return.
                    MessageBox.Show(ex.Message);
                    rtn = -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// そのデータベースはマイデータであるか
        /// </summary>
        public static bool IsMyMondai(string kyokaID, string mondaiID, int sw)
        {
            string cnStr = "";
            if (sw == 1)
            {
                cnStr = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                cnStr = GetConnectStringTeikyo(kyokaID);
            }

            // The starting value differs from the literal tested at the end, so if the query
            // throws, the method returns false.
            String myFlg = "10001";

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // my_dataが「マイデータ」のときのみ
                    string sql = "SELECT my_flg FROM questions Where ID = @ID";
                    SqlCeCommand cmd = new SqlCeCommand(sql, cn);
                    // A null mondaiID is sent as DBNull; since ID = NULL matches no row in SQL,
                    // ExecuteScalar then returns null and the result is false.
                    cmd.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));
                    object tmp = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull when my_flg is NULL;
                    // both become an empty string, which yields false.
                    if (tmp == null || tmp == System.DBNull.Value)
                    {
                        myFlg = "";
                    }
                    else
                    {
                        myFlg = tmp.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            // Exact, case-sensitive string comparison: only a my_flg of exactly "マイデータ" returns
            // true, while trailing spaces or any other text return false.
            if (myFlg == "マイデータ")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// そのデータベースはマイデータであるか
        /// </summary>
        public static bool IsMyPrint(string kyokaID, string printID, int sw)
        {
            string cnStr = "";
            if (sw == 1)
            {
                cnStr = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                cnStr = GetConnectStringTeikyo(kyokaID);
            }

            // Unlike IsMyMondai, the flag starts empty; the outcome when the query throws is the
            // same, false.
            String myFlg = "";

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // my_dataが「マイデータ」のときのみ
                    string sql = "SELECT my_flg FROM prints Where ID = @ID";
                    SqlCeCommand cmd = new SqlCeCommand(sql, cn);
                    cmd.Parameters.Add(new SqlCeParameter("@ID", (object)printID ?? DBNull.Value));
                    object tmp = cmd.ExecuteScalar();
                    if (tmp == null || tmp == System.DBNull.Value)
                    {
                        myFlg = "";
                    }
                    else
                    {
                        myFlg = tmp.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            if (myFlg == "マイデータ")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 起動しているドライブを取得します。（CDドライブのみ見て判断している）
        /// </summary>
        public static string GetDrive()
        {
            // Stays null when no CD-ROM drive exists, so callers must handle a null result.
            string drive = null;
            string[] drives = Environment.GetLogicalDrives();
            // The loop does not stop at the first match, so with several CD-ROM drives the one
            // listed last by GetLogicalDrives wins; for example, drives D and E give "E".
            foreach (string driveName in drives)
            {
                // Logical drive names look like "D:\"; Substring(0, 1) keeps only the letter "D",
                // which is both passed to DriveInfo and returned.
                DriveInfo DI = new DriveInfo(driveName.Substring(0, 1));
                if (DI.DriveType == DriveType.CDRom)
                {
                    drive = driveName.Substring(0, 1);
                }
            }
            return drive;
        }

        /// <summary>
        /// パソコンのドライブのCD-ROMを全部取得
        /// </summary>
        public static System.Collections.ArrayList GetDriveAll()
        {
            // Letters are added in GetLogicalDrives order, one string per CD-ROM drive; an empty
            // list means none was found.
            System.Collections.ArrayList cdLst = new System.Collections.ArrayList();
            string[] drives = Environment.GetLogicalDrives();
            foreach (string driveName in drives)
            {
                DriveInfo DI = new DriveInfo(driveName.Substring(0, 1));
                if (DI.DriveType == DriveType.CDRom)
                {
                    cdLst.Add(driveName.Substring(0, 1));
                }
            }
            return cdLst;
        }
        /// <summary>
        /// テーブルに列があるかどうかの判定
        /// </summary>
        public static bool IsKomokuExistGridtbl(string kyokaID, string komokuMei)
        {
            // Stays false on a SqlCeException, because dt is then still null and neither branch
            // below runs.
            bool rbo = false;
            DataSet ds = new DataSet("gridtbls");
            SqlCeDataAdapter da;
            DataTable dt = null;
            // Always reads the GetConnectStringTeikyo database; this method takes no sw switch.
            string cnStr = GetConnectStringTeikyo(kyokaID);
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // Gritblテーブルにレコードがある場合 idが１０１００より大きい分類等を除く
                    string sql = "Select * FROM GridTbl WHERE (id < 10100)";
                    da = new SqlCeDataAdapter(sql, cn);
                    da.Fill(ds, "gridtbl");
                    dt = ds.Tables["gridtbl"];


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    rbo = false;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            //Gritblテーブルにレコードがない場合 テーブル作成のため
            if (dt != null && dt.Rows.Count == 0)
            {
                // With no rows under 10100 the table's columns are still read, so only a column
                // GridTbl has is listed in the INSERT.
                return dt.Columns.Contains(komokuMei);
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // Column names compare with ordinal, case-sensitive ==, so "K1003" matches a
                // column K1003 but not k1003; the loop keeps going after a match, which does not
                // change the result.
                foreach (DataColumn column in dt.Columns)
                {
                    if (komokuMei == column.ColumnName)
                    { rbo = true; }
                    else { }
                }
            }
            return rbo;
        }


        /// <summary>
        /// Grdtblテーブルを作成（UPdate=１を抽出して、既存のテーブルを削除して、作成）
        /// </summary>
        public static int AddGridTbl(string kyokaID)
        {
            // Only ever returned as 0; every failure path returns -1 directly.
            int rbo = 0;
            int Cnt = 0;
            string cnStr = GetConnectStringTeikyo(kyokaID);
            DataSet ds;
            SqlCeDataAdapter da;
            DataTable tblMaster;
            DataTable tblProperty;
            SqlCeCommand cmd;
            #region Gridtblの必要なフィールドのみを残して、それ以外を削除


            ds = new DataSet("Propatys");

            //UPDATE = １のレコードをすべて削除を行う。
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // 更新の問題のレコードを削除
                    string sql = "DELETE FROM GridTbl WHERE id IN (SELECT id FROM questions WHERE uppdate = 1)";
                    cmd = new SqlCeCommand(sql, cn);
                    cmd.ExecuteNonQuery();

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            #endregion
            /// <summary>
            /// 新規、上書き問題をレコードセットへ
            /// </summary>
            #region 新規、上書き問題をレコードセットへ
            //Updateが１の問題のみ
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // Loads the same flagged set whose GridTbl rows were just deleted; the flag is
                    // cleared only at the very end, so both queries see the same questions.
                    string sql = "SELECT * FROM questions Where uppdate = 1";                                        
                    da = new SqlCeDataAdapter(sql, cn);
                    da.Fill(ds, "Question");
                    tblMaster = ds.Tables["Question"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            #endregion
            /// <summary>
            /// ここで、Gridtblを削除しているため
            /// 1件のレコードずつ、プロパティレコードセットを作成
            /// 分類、教科、科目、目次、	単元、細目、項目、備考、	ＹＡ判定、技能度数、技能判定、活用度数
            /// </summary>
            #region ここで、Gridtblを削除しているため
            Cnt = tblMaster.Rows.Count;
            // One pass per flagged question; an empty set skips straight to clearing the flags.
            for (int i = 0; i <= Cnt - 1; i++)
            {
                // The id is read as text and written into the SQL below without quotes, both in
                // the property filter and as the first INSERT value, so it must be numeric for
                // both statements to parse.
                String qstId = tblMaster.Rows[i]["id"].ToString();
                using (SqlCeConnection cn = new SqlCeConnection(cnStr))
                {
                    try
                    {
                        cn.Open();
                        string sql = "SELECT * FROM property_values WHERE question_id =" + qstId;
                        da = new SqlCeDataAdapter(sql, cn);
                        DataSet ds1 = new DataSet();
                        da.Fill(ds1, "Propertyv");
                        tblProperty = ds1.Tables["Propertyv"];

                        // The column list and the VALUES list are built in two separate loops.
                        // Both walk tblProperty in the same order with the same
                        // IsKomokuExistGridtbl check, which keeps the nth listed column paired
                        // with the nth value.
                        string sql1 = "INSERT INTO GridTbl (id, title, category_code, my_flg, filename, created, modified";
                        int pgCnt = tblProperty.Rows.Count;
                        string kmk = "";
                        for (int j = 0; j <= pgCnt - 1; j++)
                        {
                            // Grid columns are named K plus the property's type_id, so type_id
                            // 1003 maps to column K1003; properties whose column GridTbl lacks are
                            // left out of both lists.
                            kmk = "K" + tblProperty.Rows[j]["type_id"].ToString();
                            if (IsKomokuExistGridtbl(kyokaID, kmk))
                            {
                                sql1 = sql1 + ", " + kmk;
                            }
                        }
                        sql1 += ") VALUES (";

                        // For id 12 with one matching property, the finished text reads INSERT
                        // INTO GridTbl (id, title, category_code, my_flg, filename, created,
                        // modified, K1003) VALUES (12,'t','c','m','f','…','…','v').
                        sql1 += tblMaster.Rows[i]["id"].ToString();
                        // Single quotes inside text values are doubled, so O'Neil becomes
                        // 'O''Neil' and the value stays one SQL literal.
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["title"].ToString().Replace("'", "''") + "'";
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["category_code"].ToString().Replace("'", "''") + "'";
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["my_flg"].ToString().Replace("'", "''") + "'";
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["filename"].ToString().Replace("'", "''") + "'";
                        // created and modified are written via ToString without quote doubling, so
                        // their text depends on the column's type and the current culture; a NULL
                        // cell becomes ''.
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["created"].ToString() + "'";
                        sql1 = sql1 + ",'" + tblMaster.Rows[i]["modified"].ToString() + "'";
                        for (int j = 0; j <= pgCnt - 1; j++)
                        {
                            kmk = "K" + tblProperty.Rows[j]["type_id"].ToString();
                            if (IsKomokuExistGridtbl(kyokaID, kmk))
                            {
                                sql1 = sql1 + ",'" + tblProperty.Rows[j]["value"].ToString().Replace("'", "''") + "'";
                            }
                        }
                        sql1 += ")";
                        //GritTBLにレコードを挿入
                        using (SqlCeConnection cn1 = new SqlCeConnection(cnStr))
                        {
                            try
                            {
                                // The insert runs on a second connection, opened on the same
                                // database while cn is still open.
                                cn1.Open();
                                cmd = new SqlCeCommand(sql1, cn1);
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlCeException ex)
                            {
                                MessageBox.Show(ex.Message);
                                // Returning here skips the final flag reset, so every flagged
                                // question keeps uppdate = 1; a later call then deletes the rows
                                // already inserted and rebuilds the whole set.
                                return -1;
                            }
                            finally
                            {
                                if (cn1 != null)
                                {
                                    cn1.Close();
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
                        if (cn != null)
                        {
                            cn.Close();
                        }
                    }
                }
            }
            #endregion
            /// <summary>
            /// 処理の終わったレコードを通常状態へ流す
            /// </summary>
            #region 処理の終わったレコードを通常状態へ流す
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // Runs only after every flagged question was inserted. Setting the flag to
                    // NULL takes those questions out of the next call's uppdate = 1 selections.
                    string sql = "UPDATE questions SET uppdate = Null WHERE uppdate =1";
                    cmd = new SqlCeCommand(sql, cn);
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            #endregion
            return rbo;
        }

        /// <summary>
        /// 各プロパティにページ📎をつける
        /// </summary>
        public static int Page3keta(string kyokaID)
        {
            // A failed load returns -1 at once, while a failed row update sets -1 but lets the
            // remaining rows be processed.
            int rbo = 0;
            string cnStr = GetConnectStringTeikyo(kyokaID);

            DataSet ds;
            SqlCeDataAdapter da;
            DataTable tblMaster = null;
            DataTable tblProperty;
            string sql;
            int Cnt;
            int Cnt1;


            ds = new DataSet("Prints");
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    sql = "SELECT * FROM GridTbl";

                    // Only the id and K1007 columns of each loaded row are used below.
                    sql = sql + " ORDER BY id";

                    da = new SqlCeDataAdapter(sql, cn);
                    da.Fill(ds, "Print");
                    tblMaster = ds.Tables["Print"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            Cnt = tblMaster.Rows.Count;
            string id;
            string pageNo;
            string psaveStr;
            for (int i = 0; i <= Cnt - 1; i++)
            {
                id = tblMaster.Rows[i]["id"].ToString();
                // ToString turns a NULL cell into an empty string, which fails the pattern and is
                // written back unchanged.
                pageNo = tblMaster.Rows[i]["K1007"].ToString();
                psaveStr = "";
                // One to three digits are padded to three: "7" becomes "007", "42" becomes "042",
                // "05" becomes "005" and "123" stays "123". Values such as "1234", "12a" or ""
                // fail the pattern and are stored as read, and Int32.Parse only ever sees at most
                // three digits.
                if (System.Text.RegularExpressions.Regex.IsMatch(pageNo, "^[0-9]{1,3}$") == true)
                {
                    int page1 = Int32.Parse(pageNo);
                    psaveStr = page1.ToString("000");
                }
                else
                {
                    psaveStr = pageNo;
                }
                //マスタの更新
                using (SqlCeConnection cn = new SqlCeConnection(cnStr))
                {
                    try
                    {
                        cn.Open();
                        // Each row is written back over its own connection with a parameterized
                        // UPDATE, even when its value did not change.
                        string sql1 = "UPDATE GridTbl SET K1007 = @PAGENO Where id = @ID";
                        SqlCeCommand cmd1 = new SqlCeCommand(sql1, cn);
                        List<SqlCeParameter> parameters1 = new List<SqlCeParameter>();
                        parameters1.Add(new SqlCeParameter("@PAGENO", psaveStr));
                        parameters1.Add(new SqlCeParameter("@ID", id));
                        foreach (SqlCeParameter param in parameters1)
                            cmd1.Parameters.Add(param);
                        cmd1.ExecuteNonQuery();
                    }
                    catch (SqlCeException ex)
                    {
                        MessageBox.Show(ex.Message);
                        rbo = -1;
                    }
                    finally
                    {
                        if (cn != null)
                        {
                            cn.Close();
                        }
                    }
                }
            }
            DataSet ds1 = new DataSet("propertys");
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // The second pass applies the same padding to the property rows with type_id
                    // 1007, the values from which AddGridTbl fills the K1007 column.
                    sql = "SELECT * FROM property_values Where type_id = 1007";
                    sql = sql + " ORDER BY id";
                    da = new SqlCeDataAdapter(sql, cn);

                    da.Fill(ds1, "property");
                    tblProperty = ds1.Tables["property"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return -1;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            Cnt1 = tblProperty.Rows.Count;
            for (int i = 0; i <= Cnt1 - 1; i++)
            {
                // The update key here is the property row's own id, not its question_id.
                id = tblProperty.Rows[i]["id"].ToString();
                pageNo = tblProperty.Rows[i]["value"].ToString();
                psaveStr = "";
                if (System.Text.RegularExpressions.Regex.IsMatch(pageNo, "^[0-9]{1,3}$") == true)
                {
                    int page1 = Int32.Parse(pageNo);
                    psaveStr = page1.ToString("000");
                }
                else
                {
                    psaveStr = pageNo;
                }
                //プロパティの更新
                // Opens with cnStr from the start of the method, the same database as the first
                // pass.
                using (SqlCeConnection cn = new SqlCeConnection(cnStr))
                {
                    try
                    {
                        cn.Open();
                        string sql1 = "UPDATE property_values SET value = @PAGENO Where id = @ID";
                        SqlCeCommand cmd1 = new SqlCeCommand(sql1, cn);
                        List<SqlCeParameter> parameters1 = new List<SqlCeParameter>();
                        parameters1.Add(new SqlCeParameter("@PAGENO", psaveStr));
                        parameters1.Add(new SqlCeParameter("@ID", id));
                        foreach (SqlCeParameter param in parameters1)
                            cmd1.Parameters.Add(param);
                        cmd1.ExecuteNonQuery();
                    }
                    catch (SqlCeException ex)
                    {
                        MessageBox.Show(ex.Message);
                        rbo = -1;
                    }
                    finally
                    {
                        if (cn != null)
                        {
                            cn.Close();
                        }
                    }
                }
            }
            return rbo;
        }
        /// <summary>
        /// 属性の「教科」を目次用に書き換え
        /// </summary>
        public static void UpdateSashibunrui(string kyokaID, string mojiretu)
        {
            // There is no return value; a failure is only shown in a message box, so callers
            // cannot tell whether the row was updated.
            string cnStr = GetConnectStringTeikyo(kyokaID);
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    string sql = "UPDATE property_types SET input_option = @OPTION WHERE id = 1005";//属性の「教科」
                    SqlCeCommand cmd = new SqlCeCommand(sql, cn);
                    // A null mojiretu is stored as an empty string instead of NULL, and only the
                    // single property_types row with id 1005 changes.
                    cmd.Parameters.Add(new SqlCeParameter("@OPTION", mojiretu ?? ""));
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// テーブルからレコード削除をおこなう。
        /// </summary>
        /// <param name="dbFileneme">データベースファイル名</param>
        public static void DeleteTables(string dbFileneme)
        {
            // Unlike the other methods, the connection string is built directly from the given
            // file name with an empty password, so the caller passes a database file instead of a
            // subject ID.
            string cnStr = "Data Source=" + dbFileneme + ";Password=;Persist Security Info=False";
            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    // Five tables are emptied in a fixed order on one connection; if one statement
                    // throws, the remaining ones are skipped while the earlier deletions stay
                    // done.
                    string sql = "delete from GridTbl";
                    SqlCeCommand cmd = new SqlCeCommand(sql, cn);
                    cmd.ExecuteNonQuery();

                    string sql1 = "delete from property_values";
                    SqlCeCommand cmd1 = new SqlCeCommand(sql1, cn);
                    cmd1.ExecuteNonQuery();

                    string sql2 = "delete from questions";
                    SqlCeCommand cmd2 = new SqlCeCommand(sql2, cn);
                    cmd2.ExecuteNonQuery();

                    string sql3 = "delete from print_list";
                    SqlCeCommand cmd3 = new SqlCeCommand(sql3, cn);
                    cmd3.ExecuteNonQuery();

                    string sql4 = "delete from prints";
                    SqlCeCommand cmd4 = new SqlCeCommand(sql4, cn);
                    cmd4.ExecuteNonQuery();


                }
                catch (SqlCeException ex)
                {
                    // The error is shown and swallowed, and the method returns normally either
                    // way.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// データベースSQLCEから問題情報をデータテーブル
        /// </summary>
        /// <param name="kyokaID">教科ＩＤ</param>
        /// <param name="mondaiID">読み込む問題ＩＤ</param>
        public static DataTable GetDataSetQuestions(string kyokaID, string mondaiID)
        {
            // Always reads the GetConnectStringTeikyo database, as do the other loaders below.
            string cnStr = GetConnectStringTeikyo(kyokaID);
            DataSet ds = new DataSet("Grids");
            SqlCeDataAdapter da;
            DataTable dt = null;

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    string sql = "SELECT * FROM questions ";
                    sql = sql + " WHERE id = @ID";
                    da = new SqlCeDataAdapter(sql, cn);
                    // A null mondaiID becomes DBNull; id = NULL matches nothing, so the result is
                    // an empty table with the questions columns, not null.
                    da.SelectCommand.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));
                    da.Fill(ds, "Grid");
                    dt = ds.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // null is returned only for a SqlCeException, so callers must tell it apart
                    // from an empty table, which means no match.
                    return null;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            return dt;

        }
        /// <summary>
        /// プロパティ情報をデータテーブルに
        /// </summary>
        public static DataTable GetDataSetProperty(string kyokaID, string mondaiID)
        {
            string cnStr = GetConnectStringTeikyo(kyokaID);
            DataSet ds = new DataSet("Grids");
            SqlCeDataAdapter da;
            DataTable dt = null;

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    string sql = "SELECT * FROM property_values ";
                    // Filters on question_id, so the table holds every property row of the
                    // question; a question without properties gives an empty table.
                    sql = sql + " WHERE question_id = @ID";
                    da = new SqlCeDataAdapter(sql, cn);
                    da.SelectCommand.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));
                    da.Fill(ds, "Grid");
                    dt = ds.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // As with the other loaders, null means the query failed and was reported, not
                    // that nothing matched.
                    return null;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            return dt;

        }

        /// <summary>
        /// データベースSQLCEからプリント情報をデータテーブルに。
        /// </summary>
        /// <param name="kyokaID">教科ＩＤ</param>
        /// <returns>DataTableテーブル</returns>
        public static DataTable GetDataSetPrints(string kyokaID, string printID)
        {
            string cnStr = GetConnectStringTeikyo(kyokaID);
            DataSet ds = new DataSet("Grids");
            SqlCeDataAdapter da;
            DataTable dt = null;

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    string sql = "SELECT * FROM prints ";
                    // Matches prints on its own id column, so the same printID passed to
                    // GetDataSetPrintList returns the print itself here.
                    sql = sql + " WHERE id = @ID";
                    da = new SqlCeDataAdapter(sql, cn);
                    da.SelectCommand.Parameters.Add(new SqlCeParameter("@ID", (object)printID ?? DBNull.Value));
                    da.Fill(ds, "Grid");
                    dt = ds.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            return dt;

        }
        /// <summary>
        /// データベースSQLCEからプリントリスト情報をデータテーブルに。
        /// </summary>
        /// <param name="kyokaID">教科ＩＤ</param>
        /// <returns>DataTableテーブル</returns>
        public static DataTable GetDataSetPrintList(string kyokaID, string printID)
        {
            string cnStr = GetConnectStringTeikyo(kyokaID);
            DataSet ds = new DataSet("Grids");
            SqlCeDataAdapter da;
            DataTable dt = null;

            using (SqlCeConnection cn = new SqlCeConnection(cnStr))
            {
                try
                {
                    cn.Open();
                    string sql = "SELECT * FROM print_list ";
                    // Filters print_list on print_id, the same printID that GetDataSetPrints
                    // matches against prints.id, so together the two calls return a print and its
                    // list rows.
                    sql = sql + " WHERE print_id = @ID";
                    da = new SqlCeDataAdapter(sql, cn);
                    da.SelectCommand.Parameters.Add(new SqlCeParameter("@ID", (object)printID ?? DBNull.Value));
                    da.Fill(ds, "Grid");
                    dt = ds.Tables["Grid"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // null only on a SqlCeException; an unknown printID yields an empty table
                    // instead.
                    return null;
                }
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }
            }
            return dt;

        }
    }
}
