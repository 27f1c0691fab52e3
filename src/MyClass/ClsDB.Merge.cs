/*
 * Moves rows between a user's SQL Server Compact database and a shared "Current" database under
 * the local SysavelES folder for the current subject. It also offers a few lookup helpers. DbMarge
 * first has the base Repository.sdf copied into Current. It then reads the user's rows and appends
 * them to Current: questions and grids above id 200000, properties of those questions, flagged or
 * high-id prints and their print lists, all names and all templates. DbMargeCurennt goes the other
 * way: it backs up the user's file, then refills the user's tables from Current one table at a
 * time. Each query helper opens and closes its own connection, so calls share no open database
 * state. Most database errors are shown in a message box, and the method returns a neutral value
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;      //System.Data.dllひつよう  
using System.Data;            //System.Data.dllひつよう
using System.Data.SqlClient;   //System.Data.dllひつよう
using System.IO;
using Ionic.Zip;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Data.SqlServerCe;

using CalriTix.MyClass;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        #region  コシンビ情報の編集及びデータベース更新処理
        /// <summary>
        /// Writes the current time into the modified column of the GridTbl and questions rows whose
        /// id equals strQuestionID, in the database that GetConnectStringTeikyo picks for
        /// strKyokaID. An empty string in either argument returns before any connection opens, but
        /// null passes that check. No transaction wraps the two updates. If the first one throws,
        /// the second never runs. A failure is only shown in a message box and never reaches the
        /// caller.
        /// </summary>
        public static void KoshinbiUpdate(string strKyokaID, string strQuestionID)
        {
            if (strKyokaID == "" || strQuestionID == "") { return; }
            string strCnn;
            strCnn = GetConnectStringTeikyo(strKyokaID);

            using (SqlCeConnection sqlCnn = new SqlCeConnection(strCnn))
            {
                try
                {
                    sqlCnn.Open();
                    string sqlstr = "UPDATE GridTbl SET modified = @MODIFI Where id = @ID";
                    SqlCeCommand sqlcmd = new SqlCeCommand(sqlstr, sqlCnn);
                    List<SqlCeParameter> @params = new List<SqlCeParameter>();
                    // DateTime.Now is read separately for each statement, so the two tables can
                    // get timestamps a few ticks apart.
                    @params.Add(new SqlCeParameter("@MODIFI", DateTime.Now));
                    @params.Add(new SqlCeParameter("@ID", strQuestionID));
                    foreach (SqlCeParameter param in @params)
                    {
                        sqlcmd.Parameters.Add(param);
                    }
                    sqlcmd.ExecuteNonQuery();

                    // The same update runs against questions with its own command and parameter
                    // list. An id found in neither table updates zero rows and raises no error.
                    sqlstr = "UPDATE questions SET modified = @MODIFI Where id = @ID";
                    {
                        SqlCeCommand sqlcmd2 = new SqlCeCommand(sqlstr, sqlCnn);
                        List<SqlCeParameter> params2 = new List<SqlCeParameter>();
                        params2.Add(new SqlCeParameter("@MODIFI", DateTime.Now));
                        params2.Add(new SqlCeParameter("@ID", strQuestionID));
                        foreach (SqlCeParameter param2 in params2)
                        {
                            sqlcmd2.Parameters.Add(param2);
                        }
                        sqlcmd2.ExecuteNonQuery();
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (sqlCnn != null)
                        sqlCnn.Close();
                }
            }

        }
        #endregion

        #region  データベースからデーターを取得する処理
        /// <summary>
        /// Reads every GridTbl row with id above 200000 into a DataTable. On a SqlCeException it
        /// shows the message and returns null, which is why both merge methods test each result for
        /// null before copying it. When no row matches, the result is an empty table, not null.
        /// </summary>
        public static DataTable GetGridTableMydata(string strConn)
        {
            //マイデータのテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    // GetMondaiMydata uses the same 200000 threshold on questions.id, and
                    // GetPropertyMydata uses it on question_id, so the three readers pick matching
                    // row sets.
                    string strSQL = "SELECT * FROM GridTbl WHERE (id > 200000)";

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    // Fill creates a table named "Text" in the DataSet from the query's columns,
                    // and the next line reads it back by that name.
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Uses the same pattern as GetGridTableMydata, applied to the questions table: rows with
        /// id above 200000, or null after a database error.
        /// </summary>
        public static DataTable GetMondaiMydata(string strConn)
        {
            //マイデータのテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM questions WHERE (id > 200000)";

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Filters property_values on question_id, not on its own id, so the properties selected
        /// are those attached to the questions GetMondaiMydata selects.
        /// </summary>
        public static DataTable GetPropertyMydata(string strConn)
        {
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM property_values WHERE (question_id > 200000)" ;

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Selects prints that are flagged with my_flg N'マイデータ' or have an id above 200000. A row
        /// meeting both conditions still appears once, since this is a single WHERE over one table.
        /// </summary>
        public static DataTable GetPrintsMydata(string strConn)
        {
            //マイデータのテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM prints WHERE  (my_flg = N'マイデータ') OR (id > 200000)";

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Selects the print_list rows belonging to the prints GetPrintsMydata picks, by repeating
        /// its WHERE clause in a subquery. The two results stay in step only while both clauses are
        /// edited together.
        /// </summary>
        public static DataTable GetPrintListMydata(string strConn)
        {
            //マイデータのテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM print_list WHERE print_id in (SELECT id FROM prints WHERE (my_flg = N'マイデータ') OR (id > 200000))";

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Reads the whole names table ordered by sort, with no id filter. DbMarge passes this
        /// table to AddInstallNames together with both connection strings.
        /// </summary>
        public static DataTable GetNamesdata(string strConn)
        {
            //名称のテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM names order by sort" ;

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        /// <summary>
        /// Reads the whole templates table ordered by sort, with the same shape and error handling
        /// as GetNamesdata.
        /// </summary>
        public static DataTable GetTemplatesdata(string strConn)
        {
            //ひな形のテーブルの読み込み★
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT * FROM templates order by sort";

                    objdataAdapter = new SqlCeDataAdapter(strSQL, objCn);
                    objdataAdapter.Fill(objDataSet, "Text");

                    objdTable1 = objDataSet.Tables["Text"];

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return objdTable1;
        }

        #endregion

        #region  データ数を調べる処理
        /// <summary>
        /// Counts the questions rows whose id equals mondaiID, in the database
        /// GetConnectStringKyoka picks for kyokaID. A database error also returns 0, so callers
        /// cannot tell a failure from an absent row.
        /// </summary>
        public static int GetQuestionsCount(string kyokaID, string mondaiID)
        {
            //DB接続文字列の取得
            string strConn;
            strConn = GetConnectStringKyoka(kyokaID);

            object objcnt;
            int intCnt = 0;

            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();

                    string strSQL = "SELECT Count(*) FROM questions ";
                    strSQL = strSQL + " WHERE id = @ID";

                    SqlCeCommand objCmd = new SqlCeCommand(strSQL, objCn);
                    // A null mondaiID is sent as DBNull. Since id = NULL matches no row in SQL,
                    // such a call counts 0.
                    objCmd.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));
                    objcnt = objCmd.ExecuteScalar();
                    // COUNT(*) yields 0 rather than NULL when nothing matches. The DBNull branch
                    // keeps the int cast below from throwing if the scalar ever comes back as
                    // DBNull.
                    if (objcnt == DBNull.Value)
                    {
                        intCnt = 0;
                    }
                    else {
                        intCnt = (int)objcnt;
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return intCnt;
        }

        /// <summary>
        /// Same logic as GetQuestionsCount, applied to GridTbl. For example, an id stored once
        /// gives 1, an absent id gives 0, and an error gives 0 as well.
        /// </summary>
        public static int GetGridTblCount(string kyokaID, string mondaiID)
        {
            //DB接続文字列の取得
            string strConn;
            strConn = GetConnectStringKyoka(kyokaID);

            object objcnt;
            int intCnt = 0;

            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();


                    string strSQL = "SELECT Count(*) FROM GridTbl ";
                    strSQL = strSQL + " WHERE id = @ID";


                    SqlCeCommand objCmd = new SqlCeCommand(strSQL, objCn);
                    objCmd.Parameters.Add(new SqlCeParameter("@ID", (object)mondaiID ?? DBNull.Value));
                    objcnt = objCmd.ExecuteScalar();

                    if (objcnt == DBNull.Value)
                    {
                        intCnt = 0;
                    }
                    else {
                        intCnt = (int)objcnt;
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return intCnt;
        }

        /// <summary>
        /// Counts prints rows whose id equals printID. A null printID and a database error both
        /// give 0.
        /// </summary>
        public static int GetPrintsCount(string kyokaID, string printID)
        {
            //DB接続文字列の取得
            string strConn;
            strConn = GetConnectStringKyoka(kyokaID);

            object objcnt;
            int intCnt = 0;

            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();


                    string strSQL = "SELECT Count(*) FROM prints ";
                    strSQL = strSQL + " WHERE id = @ID";


                    SqlCeCommand objCmd = new SqlCeCommand(strSQL, objCn);
                    objCmd.Parameters.Add(new SqlCeParameter("@ID", (object)printID ?? DBNull.Value));
                    objcnt = objCmd.ExecuteScalar();

                    if (objcnt == DBNull.Value)
                    {
                        intCnt = 0;
                    }
                    else {
                        intCnt = (int)objcnt;
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return intCnt;
        }

        /// <summary>
        /// Counts property_values rows that match both question_id and type_id. If either argument
        /// is null, the AND cannot hold and the result is 0. IsInstalProperty asks a similar
        /// question but takes a ready connection string instead of a kyokaID.
        /// </summary>
        public static int GetPropertyCount(string kyokaID, string mondaiID, string typeID)
        {
            //DB接続文字列の取得
            string strConn;
            strConn = GetConnectStringKyoka(kyokaID);

            int intCnt = 0;
            object objcnt;
            //スキーマへの接続
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();


                    string strSQL = "SELECT Count(*) FROM property_values";
                    strSQL = strSQL + " WHERE question_id = @QID";
                    strSQL = strSQL + " AND type_id = @TYPEID";

                    SqlCeCommand objCmd = new SqlCeCommand(strSQL, objCn);
                    objCmd.Parameters.Add(new SqlCeParameter("@QID", (object)mondaiID ?? DBNull.Value));
                    objCmd.Parameters.Add(new SqlCeParameter("@TYPEID", (object)typeID ?? DBNull.Value));
                    objcnt = objCmd.ExecuteScalar();

                    if (objcnt == DBNull.Value)
                    {
                        intCnt = 0;
                    }
                    else {
                        intCnt = (int)objcnt;
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return intCnt;
        }

        /// <summary>
        /// Counts print_list rows that link printID to mondaiID. A result above 1 means the same
        /// pair is stored more than once.
        /// </summary>
        public static int GetPrintListCount(string kyokaID, string printID,  string mondaiID)
        {
            //DB接続文字列の取得
            string strConn;
            strConn = GetConnectStringKyoka(kyokaID);

            int intCnt = 0;
            object objcnt;
            //スキーマへの接続
            using (SqlCeConnection objCn = new SqlCeConnection(strConn))   //▲
            {
                try
                {
                    objCn.Open();


                    string strSQL = "SELECT Count(*) FROM print_list";
                    strSQL = strSQL + " WHERE print_id = @PID";
                    strSQL = strSQL + " AND question_id = @QID";

                    SqlCeCommand objCmd = new SqlCeCommand(strSQL, objCn);
                    objCmd.Parameters.Add(new SqlCeParameter("@PID", (object)printID ?? DBNull.Value));
                    objCmd.Parameters.Add(new SqlCeParameter("@QID", (object)mondaiID ?? DBNull.Value));
                    objcnt = objCmd.ExecuteScalar();

                    if (objcnt == DBNull.Value)
                    {
                        intCnt = 0;
                    }
                    else {
                        intCnt = (int)objcnt;
                    }

                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    return 0;
                }
                finally
                {
                    if (objCn != null)
                        objCn.Close();
                }
            }

            return intCnt;
        }

        #endregion

        #region  保存フォルダを抜き出す処理

        /// <summary>
        /// Builds a folder name from the second and third characters of mondaiID. If the second
        /// character is "0", only the third is kept; otherwise both are kept; then "000" is
        /// appended. For example, "Q0512" gives "5000" and "Q1234" gives "12000". mondaiID needs at
        /// least three characters, otherwise Substring throws ArgumentOutOfRangeException, and a
        /// null mondaiID throws NullReferenceException.
        /// </summary>
        public static string GetSaveFolder(string mondaiID)
        {
            string strFolder;
            if (mondaiID.Substring(1, 1) == "0") {
                strFolder = mondaiID.Substring(2, 1) + "000";
            } else {
                strFolder = mondaiID.Substring(1, 2) + "000";
            }
            return strFolder;
        }

        #endregion

        #region  プロパテーがインストールされているかを調べる処理(フォームトップより移動)
        //プロパテーがインストールされているかを調べる処理
        public static bool IsInstalProperty(string cnnString, string mondaiID, string typeID)
        {
            // Returns true when property_values holds a row for this question_id and type_id whose
            // id is not null. ExecuteScalar gives null when no row matches and DBNull when the id
            // column is null, and both leave id empty. A database error is shown and also leaves
            // id empty, so that case returns false too.
            string id = "";
            object obj;

            using (SqlCeConnection cnn = new SqlCeConnection(cnnString))   //▲
            {
                try
                {
                    cnn.Open();

                    string sqlstr = "SELECT id FROM property_values Where question_id = @QID";
                    sqlstr = sqlstr + " AND type_id  = @TYPEID";

                    SqlCeCommand cmd = new SqlCeCommand(sqlstr, cnn);
                    cmd.Parameters.Add(new SqlCeParameter("@QID", (object)mondaiID ?? DBNull.Value));
                    cmd.Parameters.Add(new SqlCeParameter("@TYPEID", (object)typeID ?? DBNull.Value));
                    obj = cmd.ExecuteScalar();

                    if (ReferenceEquals(obj, null) || (obj == DBNull.Value))
                    {
                        id = "";
                    }
                    else {
                        id = obj.ToString();
                    }


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null)
                        cnn.Close();
                }
            }

            if (id == "")
            {
                return false;
            } else {
                return true;
            }

        }

        #endregion

        #region  フォルダのパスを出力（新）
        /// <summary>
        /// Builds a data folder path for a subject and a kind of content. With myflg set, the path
        /// is rooted at the add-in's UserPath and UserID; otherwise it is rooted at NetworkPath and
        /// CurrentGakkouID.
        /// </summary>
        public static string GetPathNameNew(string kyokaID, string id, bool myflg)
        {
            string strPath = "";
            string kindname = "";

            string strGakkouID = Globals.ThisAddIn.CurrentGakkouID;
            string strUserID = Globals.ThisAddIn.UserID;
            string NetworkPath = Globals.ThisAddIn.NetworkPath;

            string UserPath = Globals.ThisAddIn.UserPath;


            // "question" and "my_question" both map to "_問題". Any id not listed leaves kindname
            // empty, so the last folder becomes just kyokaID.
            switch (id) {
                case "question":
                    kindname = "_問題";
                    break;
                case "my_question":
                    kindname = "_問題";
                    break;
                case "print":
                    kindname = "_プリント";
                    break;
                case "my_print":
                    kindname = "_マイプリント";
                    break;
                case "image":
                    kindname = "_画像集";
                    break;
            }

            if (myflg)
            {
                strPath = UserPath + @"\SysavelDB\" + strUserID + @"\" + kyokaID + @"\" + kyokaID + kindname;
                if (id != "my_print")
                {
                    strPath = strPath + @"\MyData";
                }

            }
            else
            {
                // The shared branch never appends MyData, whatever id is.
                strPath = NetworkPath + @"\SysavelDB\" + strGakkouID + @"\" + kyokaID + @"\" + kyokaID + kindname;
            }

            return strPath;
        }
        #endregion

        #region  データベースのマージ処理（新）

        //データベースのマージ処理
        public static string DbMarge()
        {
            // The method returns this value. It stays empty on the normal path, so an empty result
            // means the merge ran; a non-empty result is the message of an exception from the file
            // copy. Failures inside the table copies are only shown in message boxes and do not
            // change it.
            string retrun = "";

            string strKyokaID = Globals.ThisAddIn.CurrentKyokaID;
            string strUserID = Globals.ThisAddIn.UserID;

            // CopyAFile copies the base Repository.sdf of the subject folder to
            // Current\Repository.sdf before anything is read. If that call throws, its message is
            // returned and no table is touched.
            string strFromPath = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\Repository.sdf";
            string strToPath  = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\Current" + @"\Repository.sdf";

            try
            {
                  CopyAFile(strFromPath, strToPath);
            }
            catch (Exception e)
            {
                return e.Message;
            }


            // The user's own database sits in a folder named after UserID, beside the Current
            // folder.
            string strConn = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\" + strUserID;

            string strConnMy = "Data Source=" + strConn + "\\Repository.sdf;Password=;Persist Security Info=False";
            string strCurrent = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\Current";
            string strConnCurrent = "Data Source=" + strCurrent + "\\Repository.sdf;Password=;Persist Security Info=False";


            // Tables go to Current in this order: questions, property_values, GridTbl, prints,
            // print_list, then names and templates. A step is skipped when its reader returned
            // null after an error, and a failure in one step does not stop the next.
            DataTable objMycdTable1 = GetMondaiMydata(strConnMy);
            if (objMycdTable1 != null)
            {
                // The target here is Current, even though AddInstallMondai2 calls its first
                // parameter strConnMy. The same method writes to the user database in
                // DbMargeCurennt.
                AddInstallMondai2(strConnCurrent, objMycdTable1, 0);
            }

            //作成データーの取得
            DataTable objMydhTable1 = GetPropertyMydata(strConnMy);
            if (objMydhTable1 != null)
            {
                AddInstallPropaty2(strConnCurrent, objMydhTable1, 0);
            }


            DataTable objMymTable1 = GetGridTableMydata(strConnMy);
            if (objMymTable1 != null)
            {
                AddInstallGrid2(strConnCurrent, objMymTable1, 0);
            }

            //作成データーの取得
            DataTable objMypTable1 = GetPrintsMydata(strConnMy);
            if (objMypTable1 != null)
            {
                AddInstallPrint2(strConnCurrent, objMypTable1, 0);
            }


            //作成データーの取得
            DataTable objMyptableTable1 = GetPrintListMydata(strConnMy);
            if (objMyptableTable1 != null)
            {
                AddInstallPrintList2( strConnCurrent, objMyptableTable1, 0);
            }

            //作成データーの取得
            DataTable objMyNamesTable1 = GetNamesdata(strConnMy);
            if (objMyNamesTable1 != null)
            {
                // Unlike the other tables, names and templates are handed both connection strings.
                AddInstallNames(strConnMy, strConnCurrent, objMyNamesTable1, 0);
            }

            //作成データーの取得
            DataTable objMyTemplatesTable1 = GetTemplatesdata(strConnMy);
            if (objMyTemplatesTable1 != null)
            {
                AddInstallTemplates(strConnMy, strConnCurrent, objMyTemplatesTable1, 0);
            }

            return retrun;

        }



        #region  データベース（問題データーマージ）

        //--問題データーマージ
        private static void AddInstallMondai2(string strConnMy, DataTable dtbl1, int sw)
        {

            // Appends every row of dtbl1 to the questions table of the database in strConnMy. The
            // whole target table is loaded first, so the adapter knows its columns and the
            // SqlCeCommandBuilder can derive an INSERT command. Each source row is copied into a
            // NewRow and added in the Added state, and Update then sends one INSERT per added row.
            // Rows already in the target are loaded unmodified, so Update leaves them as they are.
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;

            int intidmax = 0;
            int intIns = 0;

            //変更したデータベースに接続

            using (SqlCeConnection sqlCn = new SqlCeConnection(strConnMy))   //▲
            {
                try
                {
                    sqlCn.Open();

                    string strSQL = "SELECT * FROM questions";
                    objdataAdapter = new SqlCeDataAdapter(strSQL, sqlCn);
                    SqlCeCommandBuilder objSqlBuilder2 = new SqlCeCommandBuilder(objdataAdapter);
                    objdataAdapter.Fill(objDataSet, "Text");
                    objdTable1 = objDataSet.Tables["Text"];

                    int intCnt = dtbl1.Rows.Count;

                    for (int i = 0; i < intCnt; i++)
                    {
                        DataRow objRow_i = objdTable1.NewRow();
                        // ItemArray is positional, so the source columns must match the target
                        // table's columns in count and order, which holds only while both
                        // databases share the questions schema. A source row longer than the
                        // target throws ArgumentException, which is not a SqlCeException and so
                        // propagates to the caller.
                        objRow_i.ItemArray = dtbl1.Rows[i].ItemArray;
                        objdTable1.Rows.Add(objRow_i);
                        intIns = intIns + 1;
                    }

                    try
                    {
                        SqlCeCommandBuilder objSqlBuilder3 = new SqlCeCommandBuilder(objdataAdapter);
                        // Update stops at the first row the database rejects, such as one whose
                        // key already exists. Rows sent before it stay inserted, since no
                        // transaction is opened here, and the error is only shown. AcceptChanges
                        // runs only after a successful Update and marks the added rows as
                        // unchanged.
                        objdataAdapter.Update(objDataSet, "Text");
                        objdTable1.AcceptChanges();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (sqlCn != null)
                        sqlCn.Close();
                }
            }

        }

        //--設定データーマージ
        private static void AddInstallPropaty2(string strConnMy, DataTable dtbl1, int sw)
        {

            // Uses the same append-all logic as AddInstallMondai2, targeting property_values. The
            // rows usually arrive already filtered on question_id by GetPropertyMydata.
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;

            int intidmax = 0;
            int intIns = 0;

            //変更したデータベースに接続
            using (SqlCeConnection sqlCn = new SqlCeConnection(strConnMy))   //▲
            {
                try
                {
                    sqlCn.Open();

                    string strSQL = "SELECT * FROM property_values";
                    objdataAdapter = new SqlCeDataAdapter(strSQL, sqlCn);
                    SqlCeCommandBuilder objSqlBuilder2 = new SqlCeCommandBuilder(objdataAdapter);
                    objdataAdapter.Fill(objDataSet, "Text");
                    objdTable1 = objDataSet.Tables["Text"];

                    int intCnt = dtbl1.Rows.Count;

                    for (int i = 0; i < intCnt; i++)
                    {
                        DataRow objRow_i = objdTable1.NewRow();
                        objRow_i.ItemArray = dtbl1.Rows[i].ItemArray;
                        objdTable1.Rows.Add(objRow_i);
                        intIns = intIns + 1;

                    }
                    try
                    {
                        SqlCeCommandBuilder objSqlBuilder3 = new SqlCeCommandBuilder(objdataAdapter);
                        objdataAdapter.Update(objDataSet, "Text");
                        objdTable1.AcceptChanges();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (sqlCn != null)
                        sqlCn.Close();
                }
            }
        }

        //--グリッドデータマージ
        private static void AddInstallGrid2(string strConnMy, DataTable dtbl1, int sw)
        {

            // Uses the same append-all logic as AddInstallMondai2, targeting GridTbl, with the
            // same rule that source and target column order must match.
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;

            int intidmax = 0;
            int intIns = 0;

            //変更したデータベースに接続
            using (SqlCeConnection sqlCn = new SqlCeConnection(strConnMy))   //▲
            {
                try
                {
                    sqlCn.Open();

                    string strSQL = "SELECT * FROM GridTbl";
                    objdataAdapter = new SqlCeDataAdapter(strSQL, sqlCn);
                    SqlCeCommandBuilder objSqlBuilder2 = new SqlCeCommandBuilder(objdataAdapter);
                    objdataAdapter.Fill(objDataSet, "Text");
                    objdTable1 = objDataSet.Tables["Text"];

                    int intCnt = dtbl1.Rows.Count;

                    for (int i = 0; i < intCnt; i++)
                    {
                        DataRow objRow_i = objdTable1.NewRow();
                        objRow_i.ItemArray = dtbl1.Rows[i].ItemArray;
                        objdTable1.Rows.Add(objRow_i);
                        intIns = intIns + 1;

                    }
                    try
                    {
                        SqlCeCommandBuilder objSqlBuilder3 = new SqlCeCommandBuilder(objdataAdapter);
                        objdataAdapter.Update(objDataSet, "Text");
                        objdTable1.AcceptChanges();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (sqlCn != null)
                        sqlCn.Close();
                }
            }
        }

        //--プリントデータマージ
        private static void AddInstallPrint2(string strConnMy, DataTable dtbl1, int sw)
        {

            // Uses the same append-all logic as AddInstallMondai2, targeting prints. DbMarge runs
            // it before the print_list copy, while DbMargeCurennt runs it after.
            DataSet objDataSet = new DataSet("Update");
            SqlCeDataAdapter objdataAdapter;
            DataTable objdTable1 = null;

            int intidmax = 0;
            int intIns = 0;

            //変更したデータベースに接続
            using (SqlCeConnection sqlCn = new SqlCeConnection(strConnMy))   //▲
            {
                try
                {
                    sqlCn.Open();

                    string strSQL = "SELECT * FROM prints";
                    objdataAdapter = new SqlCeDataAdapter(strSQL, sqlCn);
                    SqlCeCommandBuilder objSqlBuilder2 = new SqlCeCommandBuilder(objdataAdapter);
                    objdataAdapter.Fill(objDataSet, "Text");
                    objdTable1 = objDataSet.Tables["Text"];

                    int intCnt = dtbl1.Rows.Count;

                    for (int i = 0; i < intCnt; i++)
                    {
                        DataRow objRow_i = objdTable1.NewRow();
                        objRow_i.ItemArray = dtbl1.Rows[i].ItemArray;
                        objdTable1.Rows.Add(objRow_i);
                        intIns = intIns + 1;

                    }
                    try
                    {
                        SqlCeCommandBuilder objSqlBuilder3 = new SqlCeCommandBuilder(objdataAdapter);
                        objdataAdapter.Update(objDataSet, "Text");
                        objdTable1.AcceptChanges();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }


                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (sqlCn != null)
                        sqlCn.Close();
                }
            }
        }



        #endregion



        #region  指定のフォルダ間でファイルをコピー（新）
        /// <summary>
        /// Refreshes the user's database from Current, the reverse of DbMarge. It first copies the
        /// user's Repository.sdf into a BACK subfolder, creating the folder if needed and
        /// overwriting any earlier backup, so only the latest copy is kept. Then, for questions,
        /// property_values, GridTbl, print_list and prints in turn, it calls the matching Dell
        /// method on the user database and appends the rows the matching reader selects from
        /// Current. Names and templates are not handled here. The method returns an empty string,
        /// and exceptions from the backup copy are not caught here.
        /// </summary>
        public static string DbMargeCurennt()
        {
            string retrun = "";

            string strKyokaID = Globals.ThisAddIn.CurrentKyokaID;
            string strUserID = Globals.ThisAddIn.UserID;

            //参照先のデータベース
           string strMyConn = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\" + Globals.ThisAddIn.UserID; 
            
            // These are the same two databases DbMarge uses: the one in the UserID folder and the
            // one in Current.
            string strConnMy = "Data Source=" + strMyConn + "\\Repository.sdf;Password=;Persist Security Info=False";

            //ダウンロード先指定
            strMyConn = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\Current";
            string strConnCurrent = "Data Source=" + strMyConn + "\\Repository.sdf;Password=;Persist Security Info=False";

            //簡易バックアップ----------
            string strMyPath = Globals.ThisAddIn.LocalPath + @"\SysavelES\" + strKyokaID + @"\" + Globals.ThisAddIn.UserID;
            // The backup lives inside the user's own folder, next to the file it copies.
            string strMyBack = strMyPath + @"\BACK";
            string strFromPath = strMyPath + @"\Repository.sdf";
            string strToPath = strMyBack + @"\Repository.sdf";

            if (!Directory.Exists(strMyBack))
            {
                Directory.CreateDirectory(strMyBack);
            }
            // The third argument allows overwriting. If the user's Repository.sdf is absent,
            // File.Copy throws FileNotFoundException and the method stops before any table
            // changes.
            File.Copy(strFromPath, strToPath, true);

            //---------------
            DellMondaiMydata(strConnMy);

            // Each Dell call runs before its table is read from Current. The readers apply the
            // same selections as in DbMarge, so the rows appended are whatever Current holds that
            // meets them, including rows DbMarge copied there.
            DataTable objMycdTable1 = GetMondaiMydata(strConnCurrent);
            if (objMycdTable1 != null)
            {
                // Here strConnMy really is the user database, and sw is passed as 1 where DbMarge
                // passes 0.
                AddInstallMondai2(strConnMy, objMycdTable1, 1);

            }


            DellPropertyMydata(strConnMy);
            DataTable objMydhTable1 = GetPropertyMydata(strConnCurrent);
            if (objMydhTable1 != null)
            {
                AddInstallPropaty2(strConnMy, objMydhTable1, 1);

            }

            DellGridMydata(strConnMy);
            DataTable objMymTable1 = GetGridTableMydata(strConnCurrent);
            if (objMymTable1 != null)
            {
                AddInstallGrid2(strConnMy, objMymTable1, 1);

            }

            // print_list is handled before prints in this direction, the reverse of DbMarge's
            // order.
            DellPrintListMydata(strConnMy);
            DataTable objMymptableTable1 = GetPrintListMydata(strConnCurrent);
            if (objMymptableTable1 != null)
            {
                AddInstallPrintList2(strConnMy, objMymptableTable1, 1);

            }

            // prints is handled last, after its print_list rows have already been appended.
            DellPrintsMydata(strConnMy);
            DataTable objMyPrintsTable1 = GetPrintsMydata(strConnCurrent);
            if (objMyPrintsTable1 != null)
            {
                AddInstallPrint2(strConnMy, objMyPrintsTable1, 1);

            }


            return retrun;

        }

        #endregion

        #endregion

    }
}
