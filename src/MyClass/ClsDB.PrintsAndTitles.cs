/*
 * Reads and writes the SQL Server Compact databases that hold the worksheet tool's settings,
 * templates, name columns, prints, print lists and questions. Every method opens its own
 * connection, runs one parameterized statement and closes the connection before returning, so no
 * connection or other state is shared between calls. Most methods pick the database from kyokaID.
 * Those that take sw use the subject database when sw is 1 and the teaching-material database for
 * any other value. Lookups return null, false or 0 when nothing matches or a SqlCeException
 * occurs, and writes return 0 or -1, some of them also showing the error in a message box; path
 * lookups replace the {root} marker with the result of GetSysavelRoot.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        // 印刷リストの件数を取得する
        public static int GetPrintListCount(string kyokaID, string printID)
        {
            // Stays 0 unless the count query succeeds, so a database error and a print with no
            // list rows both reach the caller as 0.
            int iRetCode = 0;

            // The count always comes from the subject database chosen by kyokaID; there is no sw
            // switch here, so rows in the teaching-material database are never counted by this
            // method.
            string cnnString = GetConnectStringKyoka(kyokaID);

            using (SqlCeConnection cnn = new SqlCeConnection(cnnString))
            {
                try
                {
                    cnn.Open();

                    // Count(*) returns one row even when print_id matches nothing, so
                    // ExecuteScalar gives 0 rather than null and the int unboxing below always has
                    // a value to unbox.
                    string strSQL = "SELECT Count(*) FROM print_list ";
                    strSQL += " WHERE print_id = @ID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@ID", printID));

                    // Each parameter in the list is copied into cmd.Parameters before execution;
                    // if @ID were left out, the statement could not run.
                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // SELECT文実行
                    iRetCode = (int)cmd.ExecuteScalar();
                }
                catch (SqlCeException ex)
                {
                    // The error is shown to the user and then replaced by a count of 0, so the
                    // caller cannot tell a failure from an empty list.
                    MessageBox.Show(ex.Message);
                    iRetCode = 0;
                }
                finally
                {
                    // cnn comes from the using statement and is never null here; Close runs on
                    // success and on failure, and the using block then disposes the connection.
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
            // Example: three print_list rows with print_id "12" give 3, while an exception during
            // the query gives 0.
            return iRetCode;
        }

        /// <summary>
        /// 科目選択情報を保存
        /// </summary>
        /// <param name="strDisp">科目名</param>
        /// <param name="strCode">科目コード</param>
        public static void KyokaSave(string strDisp, string strCode)
        {
            // An empty name or code returns at once without opening the database, so the
            // previously stored CurrentKyoka entry is kept; the test compares with "" only and
            // does not cover null.
            if (strDisp == "" || strCode == "")
            {
                return;
            }

            // Unlike the other methods, the connection string here comes from GetConnectString and
            // does not depend on any subject ID.
            string cnnString = GetConnectString();

            using (SqlCeConnection cnn = new SqlCeConnection(cnnString))
            {
                try
                {
                    cnn.Open();

                    // Only the existing settings row named CurrentKyoka is changed: contents
                    // receives the display name and value receives the code. If that row is
                    // absent, the UPDATE affects nothing and raises no error, because the row
                    // count from ExecuteNonQuery is not examined.
                    string strSQL = "UPDATE settings SET contents = @DISPNAME, value = @CONTENT Where name = 'CurrentKyoka'";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@DISPNAME", strDisp));
                    parameters.Add(new SqlCeParameter("@CONTENT", strCode));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // UPDATE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    // Errors are only shown to the user; the method returns void, so callers
                    // cannot learn whether the save took place.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// templet Data の削除
        /// </summary>
        public static void DeletTemplates_Names(string cnnString, string strID, string strTabl)
        {
            // The caller passes the complete connection string, so this method works on whichever
            // database that string names instead of deriving one from a subject ID.
            using (SqlCeConnection cnn = new SqlCeConnection(cnnString))
            {
                try
                {
                    cnn.Open();

                    // The table name from strTabl becomes part of the statement text, because SQL
                    // parameters bind values and not table names; only the id is bound, as @ID.
                    // Example: strTabl "names" and strID "5" run DELETE FROM names Where id = @ID
                    // with @ID set to "5".
                    string strSQL = "DELETE FROM ";
                    strSQL += strTabl;
                    strSQL += " Where id = @ID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@ID", strID));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // DELETE文実行
                    cmd.ExecuteNonQuery();

                }
                catch (SqlCeException ex)
                {
                    // The error is shown and swallowed. There is no return value, so a failed
                    // delete looks the same to the caller as a successful one, and an id with no
                    // matching row is also removed silently as a zero-row delete.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        // Namesのパスを取得
        public static string GetNamesPath(String kyokaID, String inID)
        {
            // Always reads the subject database for kyokaID; the names table is searched by id
            // here, whereas GetQNameColumnPath searches it by title.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            // Assigned on every path through the try and catch below, which the compiler requires
            // before the value is used after the using block.
            string strFilePath;

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    string strSql = "SELECT path FROM names WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", inID));
                    // ExecuteScalar gives the path of the first matching row, null when no row
                    // matches, and DBNull when that row's path is NULL.
                    object Val = sqlCmd.ExecuteScalar();
                    // Only DBNull is tested; a missing row yields null, and casting null to string
                    // still gives null, so both cases end as a null path.
                    if (Val == DBNull.Value)
                    {
                        strFilePath = null;
                    }
                    else
                    {
                        strFilePath = (string)Val;
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    strFilePath = null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            // Substitution is skipped for null or empty results so that Replace is never called on
            // a null string.
            if (!string.IsNullOrEmpty(strFilePath))
            {
                string strRoot = GetSysavelRoot();
                // Every occurrence of {root} is replaced. Example: a stored "{root}\names\a.xls"
                // with a root of "C:\J" becomes "C:\J\names\a.xls".
                strFilePath = strFilePath.Replace("{root}", strRoot);
            }
            return strFilePath;
        }

        /// <summary>
        /// Templatesのパスを取得
        /// </summary>
        public static string GetQTemplatePath(string kyokaID, string pintTemplate, int sw)
        {
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            // Only sw equal to 1 selects the subject database; every other value, not just 2,
            // selects GetConnectStringTeikyo, so sw = 0 also reads the teaching-material database.
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            string strFilePath;

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Templates are found by title, so when several rows share a title, the path
                    // of the first row returned is used.
                    string strSql = "SELECT path FROM templates WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", pintTemplate));
                    object Val = sqlCmd.ExecuteScalar();
                    // As in GetNamesPath, null from a missing row and DBNull from a NULL path both
                    // become a null file path.
                    if (Val == DBNull.Value)
                    {
                        strFilePath = null;
                    }
                    else
                    {
                        strFilePath = (string)Val;
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // A failed query is shown to the user and then treated like a missing
                    // template, returning null.
                    strFilePath = null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            // Stored template paths go through the same {root} substitution as GetNamesPath before
            // they are returned.
            if (!string.IsNullOrEmpty(strFilePath))
            {
                string strRoot = GetSysavelRoot();
                strFilePath = strFilePath.Replace("{root}", strRoot);
            }
            return strFilePath;
        }

        /// <summary>
        /// Namesのパスを取得
        /// </summary>
        public static string GetQNameColumnPath(string kyokaID, string pintNameColumn, int sw)
        {
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            // Same database choice as GetQTemplatePath: 1 uses the subject database, and any other
            // value uses the teaching-material one.
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            string strFilePath;

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Looks the names table up by title rather than by id, so the first matching
                    // row wins when titles repeat.
                    string strSql = "SELECT path FROM names WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", pintNameColumn));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value)
                    {
                        strFilePath = null;
                    }
                    else
                    {
                        strFilePath = (string)Val;
                    }
                }
                catch (SqlCeException ex)
                {
                    // Errors are shown to the user and turned into a null path.
                    MessageBox.Show(ex.Message);
                    strFilePath = null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            // Null and empty paths are returned unchanged; all others have {root} replaced by the
            // root folder.
            if (!string.IsNullOrEmpty(strFilePath))
            {
                string strRoot = GetSysavelRoot();
                strFilePath = strFilePath.Replace("{root}", strRoot);
            }
            return strFilePath;
        }


        // NamesデータベースのＩＤを取得する
        public static string GetPNamesID(string kyokaID, string printNameColumn, int sw)
        {
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            // The database is chosen by sw exactly as in the path lookups above.
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    string strSql = "SELECT id FROM names WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", printNameColumn));
                    // null means that no row has this title, and DBNull means the id column is
                    // NULL; both produce a null result.
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The id arrives as a boxed int and is returned as decimal text, for
                        // example 7 becomes "7", matching the string IDs the other methods accept.
                        // The unboxing needs an int column, and only SqlCeException is caught
                        // below.
                        int i = (int)Val;
                        return i.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    // Errors here are silent, with no message box, so a database failure is
                    // indistinguishable from an unknown title.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        // This finally block still runs after the return statements inside try and
                        // catch, so the connection is closed on every exit.
                        cnn.Close();
                    }
                }
            }
        }

        // NamesデータベースのＩＤから漢字名を取得する
        public static string GetPNamesName(string kyokaID, string printNameColumnID)
        {
            // Always reads the subject database, even when the id was obtained through GetPNamesID
            // with sw other than 1.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // The reverse of GetPNamesID: the id text is matched against the id column and
                    // the title is returned.
                    string strSql = "SELECT title FROM names WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", printNameColumnID));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // ToString is used instead of a cast, so any non-null title value is
                        // returned as text.
                        return Val.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// テンプレートデータベースからＩＤを取得する
        /// </summary>
        public static string GetPTemplateID(string kyokaID, string printTemplate, int sw)
        {
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            // The database is chosen by sw as in GetPNamesID.
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Returns the id of the first template with this title as text; for example,
                    // id 3 gives "3".
                    string strSql = "SELECT id FROM templates WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", printTemplate));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        int i = (int)Val;
                        return i.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    // A database error gives null without any message, the same result as an
                    // unknown title.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// テンプレートデータベースから漢字名を取得する
        /// </summary>
        public static string GetPTemplateName(string kyokaID, string printTemplateID)
        {
            // Always reads the subject database; there is no sw switch here.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // The reverse of GetPTemplateID: the id text is bound as @ID and the matching
                    // template's title is returned.
                    string strSql = "SELECT title FROM templates WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", printTemplateID));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        return Val.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 印刷設定データベース print_list に、問題集を登録する
        /// </summary>
        public static int WritePrintList(string kyokaID, string printID, string questionID, int sort, int sw)
        {
            // The result code is 0 after the insert runs and -1 if a SqlCeException occurs.
            int iRet = 0;
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    // Adds one print_list row that links printID to questionID at position sort.
                    // Calling it again with the same values adds a second row, because nothing
                    // here checks for an existing entry.
                    string strSQL = @"INSERT INTO print_list (print_id, sort, question_id, created, modified) 
                    VALUES (@PID, @SORT, @QID, @CREATED, @MODIFIED)";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@PID", printID));
                    // sort is stored as given; existing rows are not renumbered and gaps or
                    // repeats are not checked.
                    parameters.Add(new SqlCeParameter("@SORT", sort));
                    parameters.Add(new SqlCeParameter("@QID", questionID));
                    // DateTime.Now is read separately for created and modified, so the two
                    // timestamps can differ by a very small amount.
                    parameters.Add(new SqlCeParameter("@CREATED", DateTime.Now));
                    parameters.Add(new SqlCeParameter("@MODIFIED", DateTime.Now));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // INSERT文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // The error is shown to the user and the caller receives -1.
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            return iRet;
        }

        // 印刷ファイルを削除する
        public static int DeletePrint(string kyokaID, string printID, int sw)
        {
            // The result is 0 once the delete runs, even when no row had this id, and -1 on a
            // SqlCeException.
            int iRet = 0;
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    // Only the prints row is removed; its print_list rows remain until
                    // DeletePrintList is called with the same printID and sw.
                    string strSQL = @"DELETE FROM prints  
                        WHERE id = @PID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@PID", printID));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // DELETE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // The error is shown and -1 tells the caller the delete did not complete.
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            return iRet;
        }

        /// <summary>
        /// printデータベースの削除
        /// </summary>
        /// <param name="sw">1：科目データベース　2：教材データベース</param>
        public static int DeletePrintList(string kyokaID, string printID, int sw)
        {
            // Same result codes as DeletePrint: 0 after the statement runs, -1 on a
            // SqlCeException.
            int iRet = 0;
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    // Removes every print_list row of the print in one statement. For example, all
                    // five question entries of print "4" go at once; a print without list rows
                    // gives 0 with nothing deleted.
                    string strSQL = @"DELETE FROM print_list  
                        WHERE print_id = @PID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@PID", printID));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // DELETE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // The error is shown and the caller receives -1.
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            return iRet;
        }

        // タイトルからプリントIDを取得する
        public static string GetPrintIDFromTitle(string kyokaID, string printTitle)
        {
            // Prints are looked up only in the subject database for kyokaID.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // When several prints share a title, the id of the first row returned is used.
                    string strSql = "SELECT id FROM prints WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", printTitle));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The int id is returned as text; for example, 42 becomes "42".
                        int i = (int)Val;
                        return i.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    // Errors give null silently, just like an unknown title.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// ディレクトリコードの更新
        /// </summary>
        /// <param name="sw">1：科目データベース　2：教材データベース</param>
        public static int UpdatePrintDirectoryCode(string strKyokaID, string strDirCode, string strID, int sw = 1)
        {
            // Returns 0 when the update runs, and -1 for empty input or a database error.
            int iRet = 0;
            // An empty code or ID returns -1 before any connection opens; the test compares with
            // "" only, so null values pass it.
            if (strDirCode == "" || strID == "")
            {
                return -1;
            }

            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1) { strCnnString = GetConnectStringKyoka(strKyokaID); } else { strCnnString = GetConnectStringTeikyo(strKyokaID); }
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    // Sets directory_code on the print with this id; an unknown id changes no rows
                    // and still returns 0.
                    string strSQL = "UPDATE prints SET directory_code = @DCODE Where id = @ID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    parameters.Add(new SqlCeParameter("@DCODE", strDirCode));
                    parameters.Add(new SqlCeParameter("@ID", strID));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // UPDATE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // The error is shown and -1 is returned.
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// プリントタイトルの更新
        /// </summary>
        /// <param name="sw">1：科目データベース　2：教材データベース</param>
        public static int UpdatePrintTitle(string kyokaID, string printID, string printTitle, int sw)
        {
            int iRet = 0;
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    string strSQL = "UPDATE prints SET title = @TITLE Where id = @ID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    cmd.Parameters.Add(new SqlCeParameter("@TITLE", printTitle));
                    cmd.Parameters.Add(new SqlCeParameter("@ID", printID));

                    // UPDATE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// プリントIDからファイル名を取得する
        /// </summary>
        public static string GetPrintTitleFromID(string kyokaID, string printID)
        {
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Returns the filename column of the print with this id, not its title column.
                    string strSql = "SELECT filename FROM prints WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", printID));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // ToString gives the stored file name as text, with no cast to a specific
                        // type.
                        return Val.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// プリントIDからカテゴリコードを取得する
        /// </summary>
        public static string GetPrintCategoryCodeFromID(string kyokaID, string printID)
        {
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Reads category_code for the print; ToString turns the value into text
                    // whatever the column type, for example 20 becomes "20".
                    string strSql = "SELECT category_code FROM prints WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", printID));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        return Val.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    // Errors return null silently, the same as an unknown id.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }

                }
            }
        }

        // 指定した印刷ファイルがすでに存在しているかを確認する
        public static string IsPrintTitleDuplicat(string kyokaID, string printTitle, int sw = 1)
        {
            // Only one database is checked for an existing print title: sw 1 the subject
            // database, any other value the workbook database.
            string strCnnString = "";
            if (sw == 1) { strCnnString = GetConnectStringKyoka(kyokaID); } else { strCnnString = GetConnectStringTeikyo(kyokaID); }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // A non-null result means a print with this title already exists, and the
                    // value returned is that print's filename.
                    string strSql = "SELECT filename FROM prints WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", printTitle));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        // null means that no print has this title; it is also returned after a
                        // database error, so a failure looks the same as a free title.
                        return null;
                    }
                    else
                    {
                        // The direct cast requires filename to come back as a string.
                        return (string)Val;
                    }
                }
                catch (SqlCeException)
                {
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 問題・問題集が印刷設定データベースで使われているかどうかを調べる
        /// </summary>
        /// <param name="sw">1：科目データベース　2：教材データベース</param>
        public static bool IsQuestionUsedInPrints(string kyokaID, string QuestionID, int sw)
        {
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            // The database is chosen by sw: 1 for the subject database, anything else for the
            // teaching-material one.
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Counts print_list rows across all prints, so a single row referencing the
                    // question anywhere marks it as in use.
                    string strSql = "SELECT Count(*) FROM print_list WHERE question_id = @QID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@QID", QuestionID));
                    object Val = sqlCmd.ExecuteScalar();
                    // Count(*) always returns a row, so in practice this branch only guards the
                    // unboxing below.
                    if (Val == DBNull.Value || Val == null)
                    {
                        return false;
                    }
                    else
                    {
                        int i = (int)Val;
                        // Example: two print_list rows with this question_id give true, and zero
                        // rows give false.
                        if (i > 0) 
                        {
                            return true;
                        }
                        else 
                        {
                            return false;
                        }
                    }
                }
                catch (SqlCeException)
                {
                    // A database error returns false, which reports the question as unused.
                    return false;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 指定したタイトルの問題・問題集がすでに存在しているかを確認する
        /// </summary>
        public static string IsQuestionTitleDuplicat(string kyokaID, string strTitle)
        {
            // Only the subject database is checked for an existing question title.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // Works like IsPrintTitleDuplicat but on the questions table: a non-null
                    // filename means the title is already taken.
                    string strSql = "SELECT filename FROM questions WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", strTitle));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        return (string)Val;
                    }
                }
                catch (SqlCeException)
                {
                    // Errors return null silently, so they read the same as a title that is not
                    // taken.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        // タイトルから問題IDを取得する
        public static string GetQuestionIDFromTitle(string kyokaID, string questionTitle)
        {
            // Questions are looked up only in the subject database for kyokaID.
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // When titles repeat, the id of the first row returned is used.
                    string strSql = "SELECT id FROM questions WHERE title = @TITLE";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@TITLE", questionTitle));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The int id is returned as text; for example, 15 becomes "15".
                        int i = (int)Val;
                        return i.ToString();
                    }
                }
                catch (SqlCeException)
                {
                    // A database error gives null, the same as an unknown title.
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        // 問題IDから問題タイトルを取得する
        public static string GetQuestionTitle(string kyokaID, string QuestionID)
        {
            string strCnnString = GetConnectStringKyoka(kyokaID);
            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();
                    // The reverse of GetQuestionIDFromTitle: the id text is matched and the title
                    // is returned.
                    string strSql = "SELECT title FROM questions WHERE id = @ID";
                    SqlCeCommand sqlCmd = new SqlCeCommand(strSql, cnn);
                    sqlCmd.Parameters.Add(new SqlCeParameter("@ID", QuestionID));
                    object Val = sqlCmd.ExecuteScalar();
                    if (Val == DBNull.Value || Val == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The direct cast requires the title column to come back as a string.
                        return (string)Val;
                    }
                }
                catch (SqlCeException)
                {
                    return null;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
        }

        // 問題ファイルを削除する
        public static int DeleteQuestion(string kyokaID, string QuestionID, int sw)
        {
            // The result is 0 once the delete runs, even if no row had this id, and -1 on a
            // SqlCeException.
            int iRet = 0;
            //スイッチ　(1：科目データベース　2：教材データベース)
            string strCnnString = "";
            if (sw == 1)
            {
                strCnnString = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                strCnnString = GetConnectStringTeikyo(kyokaID);
            }

            using (SqlCeConnection cnn = new SqlCeConnection(strCnnString))
            {
                try
                {
                    cnn.Open();

                    // Only the questions row is removed; print_list rows that reference this
                    // question are left in place, and IsQuestionUsedInPrints can report whether
                    // any exist.
                    string strSQL = @"DELETE FROM questions  
                        WHERE id = @PID";

                    // SqlCeコマンドのインスタンスを生成
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);

                    // 実行するコマンドのパラメータを設定
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    // The question id is bound under the name @PID, which must match the
                    // placeholder in the statement text above.
                    parameters.Add(new SqlCeParameter("@PID", QuestionID));

                    foreach (SqlCeParameter param in parameters)
                    {
                        cmd.Parameters.Add(param);
                    }

                    // DELETE文実行
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    // The error is shown and -1 is returned to the caller.
                    iRet = -1;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }

            return iRet;
        }
    }
}
