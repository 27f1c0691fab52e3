/*
 * Static helpers that find the add-in's SQL Server Compact files under the machine-wide
 * application data folder and read or write them. Every connection string is built from
 * GetSysavelRoot, so the settings store, each kyokaID Repository, its Current copy and the
 * per-user copy all sit below one root folder. Each database method opens its own connection in a
 * using block, runs one or two parameterized commands and closes it again, so no connection or
 * transaction is shared between calls. A SqlCeException is usually shown in a message box and
 * turned into a fallback result (null, a default number or false) instead of reaching the caller.
 * The numbering helpers read the current highest id or sort and return the next value as a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Windows.Forms;


namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        public static string strTag;

        /// <summary>
        /// Returns the SysavelDB folder under the common application data folder, for example
        /// C:\ProgramData\SysavelDB on a typical install. All connection strings, and the {root}
        /// placeholder used by SetPathName and GetPathNamexxxxx, are resolved against this value.
        /// </summary>
        public static string GetSysavelRoot()
        {
            string strdbroot = "";
            string strx = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (strx.Contains("ProgramData"))
            {
                strdbroot = strx + "\\SysavelDB";
            }
            else
            {
                strdbroot = strx + "\\SysavelDB";
            }
            return strdbroot;
        }
        // ConfigueDB
        public static string GetConnectString()
        {
            string strDBPath;
            string strSysavelRoot = GetSysavelRoot();
            // Points at <root>\SysavelES\Configure.sdf, which holds the settings and repositories
            // tables. SetSettings, GetSettings, GetDataSetTextBooks, SetKyokaInstalled,
            // SetPathName and GetPathNamexxxxx all use it.
            strDBPath = "Data Source=" + strSysavelRoot + "\\SysavelES\\Configure.sdf;Password=;Persist Security Info=False";
            return strDBPath;
        }
        // 指導者用空Repository
        public static string GetConnectStringTeikyo(string kyokaID)
        {
            string strDBPath;
            string strSysavelRoot = GetSysavelRoot();
            // Repository file placed directly in the kyokaID folder; for example, "MATH" gives
            // <root>\SysavelES\MATH\Repository.sdf. ExcelQuestionExist, ExcelPrintExist and
            // GetPIDFromFilename with sw other than 1 read from it.
            strDBPath = "Data Source=" + strSysavelRoot + "\\SysavelES\\" + kyokaID + "\\Repository.sdf;Password=;Persist Security Info=False";
            return strDBPath;
        }
        // 教科書Repository
        public static string GetConnectStringKyoka(string kyokaID)
        {
            string strDBPath;
            string strSysavelRoot = GetSysavelRoot();
            // Adds a Current subfolder, so "MATH" gives
            // <root>\SysavelES\MATH\Current\Repository.sdf. Templates, names and question ids are
            // read from here.
            strDBPath = "Data Source=" + strSysavelRoot + "\\SysavelES\\" + kyokaID + "\\Current\\Repository.sdf;Password=;Persist Security Info=False";
            return strDBPath;
        }
        // 自分用Repository
        public static string GetConnectStringUser(string kyokaID, string userID)
        {
            string strDBPath;
            string strSysavelRoot = GetSysavelRoot();
            string strPath = strSysavelRoot + "\\SysavelES\\" + kyokaID + "\\" + userID ;
            strDBPath = "Data Source=" + strPath + "\\Repository.sdf;Password=;Persist Security Info=False";
            return strDBPath;
        }
        // Settings更新
        public static void SetSettings(string strName, string strValue)
        {
            // Upsert of one name/value pair. A count on name decides between an INSERT that sets
            // both timestamps and an UPDATE that changes only value and modified. The count and
            // the write run as two separate commands on one connection, with no transaction around
            // them.
            string cstring = GetConnectString();
            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT Count(*) FROM settings Where name = @NAME";

                    // コマンドの実行
                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);

                    // パラメータ設定
                    List<SqlCeParameter> param2 = new List<SqlCeParameter>();
                    param2.Add(new SqlCeParameter("@NAME", strName));
                    foreach (SqlCeParameter p in param2)
                    {
                        cmd.Parameters.Add(p);
                    }

                    // COUNT(*) comes back as an Int32, so the direct cast holds. A count of 0
                    // means the name is not stored yet.
                    int iCount = (int)cmd.ExecuteScalar();
                    if (iCount == 0)
                    {
                        str = "INSERT INTO settings (name, value, created, modified) \r\n" +
                        @" VALUES (@NAME, @VALUE, @CREATED, @MODIFIED)";
                        cmd = new SqlCeCommand(str, cnn);
                        List<SqlCeParameter> param = new List<SqlCeParameter>();
                        param.Add(new SqlCeParameter("@NAME", strName));
                        param.Add(new SqlCeParameter("@VALUE", strValue));
                        // created and modified each take their own DateTime.Now reading, so the
                        // two may differ slightly.
                        param.Add(new SqlCeParameter("@CREATED", System.DateTime.Now));
                        param.Add(new SqlCeParameter("@MODIFIED", System.DateTime.Now));
                        foreach (SqlCeParameter p in param)
                        {
                            cmd.Parameters.Add(p);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {

                        // The existing row keeps its created value; only value and modified are
                        // replaced.
                        str = "UPDATE settings  \r\n" +
                        @"SET value = @VALUE, modified = @MODIFIED
                        Where name = @NAME";

                        // コマンドの実行
                        cmd = new SqlCeCommand(str, cnn);

                        // パラメータ設定
                        List<SqlCeParameter> param = new List<SqlCeParameter>();
                        param.Add(new SqlCeParameter("@NAME", strName));
                        param.Add(new SqlCeParameter("@VALUE", strValue));
                        param.Add(new SqlCeParameter("@MODIFIED", System.DateTime.Now));
                        foreach (SqlCeParameter p in param)
                        {
                            cmd.Parameters.Add(p);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (SqlCeException ex)
                {
                    // A failed read or write is only shown to the user; the caller gets no sign
                    // that the setting was not saved.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // Close in finally runs before the using block disposes the connection;
                    // closing an already closed SqlCeConnection is allowed.
                    if (cnn != null) cnn.Close();
                }

            }
        }
        // Setings参照
        public static string GetSettings(string strName)
        {
            string strValue = null;
            string strSysavelRoot = GetSysavelRoot();
            string strPath = strSysavelRoot + "\\SysavelES";
            string strPath2 = strSysavelRoot + "\\SysavelES\\TEMP";

            // "RootFolder" and "TempFolder" are answered from the computed root and never looked
            // up in the settings table. A row with either name therefore has no effect on what
            // this method returns.
            if (strName == "RootFolder")
            {
                return strPath;
            }
            if (strName == "TempFolder")
            {
                return strPath2;
            }
            string cstring = GetConnectString();
            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();


                    string str = "SELECT value FROM settings Where name = @NAME";

                    // コマンドの実行
                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);

                    // パラメータ設定
                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    param.Add(new SqlCeParameter("@NAME", strName));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }

                    // ExecuteScalar returns null when no row matches, so an unknown name yields
                    // null. A stored NULL comes back as DBNull, and the string cast rejects it
                    // with InvalidCastException. That exception is not a SqlCeException, so it
                    // reaches the caller.
                    strValue = (string)cmd.ExecuteScalar();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }

            }
            return strValue;
        }
        // 教科名取得
        public static string GetKyoka()
        {
            string strKyoka = "";
            string s = Globals.ThisAddIn.CurrentKyokaID;
            // Only the exact id "MATH" maps to "算数". Every other value, including null or
            // lowercase "math", maps to "理科".
            strKyoka = (s == "MATH") ? "算数" : "理科";
            return strKyoka;
        }
        public static string GetKyokaID()
        {
            string strKyoka = "";
            strKyoka = Globals.ThisAddIn.CurrentKyokaID;
            // Upper-casing lets lowercase ids match the "MATH" checks in the path helpers. A null
            // CurrentKyokaID makes ToUpper throw NullReferenceException.
            strKyoka = strKyoka.ToUpper();
            return strKyoka;
        }
        public static DataTable GetDataSetTextBooks()
        {
            // 教科ID,書名セット
            string cstring = GetConnectString();
            DataSet ds = new DataSet("TextBook");
            SqlCeDataAdapter adp = null;
            DataTable dt = null;

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    // Only repositories flagged installed = 1 are listed; SetKyokaInstalled is
                    // what sets this flag.
                    string str = "SELECT code, title FROM repositories Where installed = 1";

                    adp = new SqlCeDataAdapter(str, cnn);
                    adp.Fill(ds, "Text");
                    dt = ds.Tables["Text"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }

            }
            // After a SqlCeException the table is still null, so callers must handle a null
            // result.
            return dt;
        }
        // installed = 1にする
        public static void SetKyokaInstalled(string strKyokaID)
        {
            string cstring = GetConnectString();
            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "UPDATE repositories SET installed = 1 Where code = @KYOKA";

                    // コマンドの実行
                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);
                    // A null id is bound as an empty string, so the parameter itself is never
                    // null.
                    cmd.Parameters.Add(new SqlCeParameter("@KYOKA", strKyokaID ?? ""));
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }

            }
        }
        // Path更新
        public static void SetPathName(string kyokaID, string id, string strPath)
        {
            string strRoot = GetSysavelRoot();
            // The current root is replaced by the literal {root} before storing, so the saved path
            // stays valid if the root changes; GetPathNamexxxxx does the reverse Replace. Example:
            // root C:\ProgramData\SysavelDB and path
            // C:\ProgramData\SysavelDB\SysavelES\MATH\img are stored as
            // {root}\SysavelES\MATH\img. Replace is case-sensitive, and a null strPath throws
            // before any connection opens.
            strPath = strPath.Replace(strRoot, "{root}");
            string cstring = GetConnectString();

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();
                    String str = "UPDATE repositories ";
                    // id selects the column to set. Any other id leaves out the SET clause, so the
                    // statement fails as a SqlCeException and is only shown in a message box.
                    if (id == "question")
                        str = str + "SET question_path = @PATH";
                    else if (id == "my_question")
                        str = str + "SET my_question_path = @PATH";
                    else if (id == "print")
                        str = str + "SET print_path = @PATH";
                    else if (id == "my_print")
                        str = str + "SET my_print_path = @PATH";
                    else if (id == "image")
                        str = str + "SET image_path = @PATH";
                    str = str + " Where code = @KYOKA";

                    // コマンドの実行
                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);

                    // パラメータ設定
                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    param.Add(new SqlCeParameter("@PATH", strPath));
                    param.Add(new SqlCeParameter("@KYOKA", kyokaID));
                    foreach (SqlCeParameter p in param) cmd.Parameters.Add(p);
                    cmd.ExecuteNonQuery();
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }

            }
        }
        /// <summary>
        /// Computes a folder without touching any database. If myflg is true, the base is
        /// UserPath\SysavelDB\UserID\kyokaID; otherwise it is
        /// NetworkPath\SysavelDB\SysavelES\kyokaID. Example: kyokaID "MATH", id "print" and myflg
        /// false give NetworkPath\SysavelDB\SysavelES\MATH\MATH_プリント. With myflg true and id
        /// "my_print", the result is UserPath\SysavelDB\UserID\MATH\MATH_マイプリント\MyData.
        /// </summary>
        public static string GetPathName(string kyokaID,string id,bool myflg)
        {
            string strPath = "";
            string strPath2 = "";
            string strKubun = null;

            if (myflg) strPath = Globals.ThisAddIn.UserPath + "\\SysavelDB\\" + Globals.ThisAddIn.UserID + "\\" + kyokaID;
            else strPath = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\SysavelES\\" + kyokaID;

            // question and my_question share the suffix "_問題". An unknown id leaves strKubun null,
            // and concatenating null adds nothing, so the path ends in the bare kyokaID, for
            // example ...\MATH\MATH.
            if (id == "question")
                strKubun = "_問題";
            else if (id == "my_question")
                strKubun = "_問題";
            else if (id == "print")
                strKubun = "_プリント";
            else if (id == "my_print")
                strKubun = "_マイプリント";
            else if (id == "image")
                strKubun = "_画像集";

            strPath2 = strPath + "\\" + kyokaID + strKubun;
            if (myflg) strPath2 = strPath2 + "\\MyData";
            return strPath2;
        }
        /// <summary>
        /// Reads the stored folder for id from the repositories row of kyokaID and expands {root}.
        /// If nothing is stored, it falls back to a computed folder under the root or on a drive.
        /// </summary>
        public static string GetPathNamexxxxx(string kyokaID, string id,bool myflg)
        {
            object s;
            string strPath = "";
            string strPath2 = "";
            string strKubun = null;
            string strSysavelRoot = GetSysavelRoot();

            string cstring = GetConnectString();
            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();
                    String str = "Select ";
                    // Each id chooses both the column to read and the suffix used by the user-data
                    // fallback below.
                    if (id == "question")
                    {
                        str = str + "question_path";
                        strKubun = "_問題";
                    }
                    else if (id == "my_question")
                    {
                        str = str + "my_question_path";
                        strKubun = "_問題";
                    }
                    else if (id == "print")
                    {
                        str = str + "print_path";
                        strKubun = "_プリント";
                    }
                    else if (id == "my_print")
                    {
                        str = str + "my_print_path";
                        strKubun = "_マイプリント";
                    }
                    else if (id == "image")
                    {
                        str = str + "image_path";
                        strKubun = "_画像集";
                    }
                    str = str + " From repositories Where code = @KYOKA";

                    // コマンドの実行
                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);

                    // パラメータ設定
                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    param.Add(new SqlCeParameter("@KYOKA", kyokaID));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }

                    // A row whose column is NULL gives DBNull, which becomes null. When no row
                    // matches, ExecuteScalar gives null and the cast leaves strPath null as well,
                    // so both cases take the fallback branch.
                    s = cmd.ExecuteScalar();
                    if (s == DBNull.Value)
                        strPath = null;
                    else
                        strPath = (string)s;
                }
                catch
                {
                    // Any exception, not only SqlCeException, returns null silently; the finally
                    // block still closes the connection.
                    return null;
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            if (!string.IsNullOrEmpty(strPath))
            {
                strSysavelRoot = GetSysavelRoot();
                // Puts the current root back where SetPathName stored {root}. For user data,
                // MyData is appended to the stored folder.
                strPath = strPath.Replace("{root}", strSysavelRoot);
                if (myflg) strPath = strPath + "\\MyData";
            }
            else
            {
                if (myflg)
                {
                    strSysavelRoot = GetSysavelRoot();
                    // Fallback for user data: kyokaID and the suffix form one folder name. For
                    // example, "MATH" with "my_print" gives <root>\SysavelES\MATH_マイプリント\MyData.
                    strPath2 = strSysavelRoot + "\\SysavelES\\" + kyokaID + strKubun + "\\MyData";
                    strPath = strPath2;
                }
                else
                {
                    // For shared data, the result of GetDrive is followed directly by ":", so a
                    // value D gives D:... In this branch id plays no part: MATH always gets
                    // CD_DATA_PATH plus \MATH_画像集, and every other kyokaID gets one fixed folder.
                    strPath = GetDrive();
                    if (kyokaID == "MATH")
                    {
                        strPath = strPath + ":" + Globals.ThisAddIn.CD_DATA_PATH + "\\" + kyokaID + "_画像集";
                    }
                    else
                    {
                        strPath = strPath + ":\\教科書データ\\1_図・写真データ（本冊・マイノート）";
                    }
                }
            }

            return strPath;
        }
        // Template取得
        public static DataTable GetDataSetTemplates(string kyokaID,int bunrui)
        {
            // 推薦書データ、書込みテンプレート
            string cstring = GetConnectStringKyoka(kyokaID);
            DataSet ds = new DataSet("Templates");
            SqlCeDataAdapter adp = null;
            DataTable dt = null;

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT id, title, path ";
                    // bunrui 1 reads the Templates table and any other value reads names. Both
                    // tables must provide id, title, path and sort, and rows come back ordered by
                    // sort.
                    if (bunrui == 1)
                        str = str + " FROM Templates ";
                    else
                        str = str + " FROM names ";
                    str = str +  " Order By sort";
                    adp = new SqlCeDataAdapter(str, cnn);
                    adp.Fill(ds, "Template");
                    dt = ds.Tables["Template"];
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }

                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            // Null when the Current repository of kyokaID could not be opened or queried.
            return dt;
        }
        // Questionファイルの存在チェック
        public static string ExcelQuestionExist(string kyokaID, string[] fields)
        {
            string s = null;

            // Looks in the Repository directly in the kyokaID folder, not in Current.
            string cstring = GetConnectStringTeikyo(kyokaID);

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT id FROM questions Where filename = @FILENAME";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);


                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    // fields must hold at least 12 entries, and index 11 is the file name. A
                    // shorter array throws IndexOutOfRangeException, which the SqlCeException
                    // handler does not catch.
                    param.Add(new SqlCeParameter("@FILENAME", fields[11]));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    // ExecuteScalar gives the id of the first matching row as an Int32, or null
                    // when none matches. The id is returned as a string, so null means the file
                    // name is not registered.
                    object result = cmd.ExecuteScalar();
                    if (result == null)
                    {
                        s = null;
                    }
                    else
                    {
                        int iResult = (int)result;
                        s = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    s = null;
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return s;
        }
        // QIDをゲット
        public static string GetQIDFromFilename(string kyokaID, string fileName)
        {
            string s = null;
            // Same lookup as ExcelQuestionExist, but it searches the Current repository and takes
            // the file name directly.
            string cstring = GetConnectStringKyoka(kyokaID);

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT id FROM questions Where filename = @FILENAME";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);


                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    param.Add(new SqlCeParameter("@FILENAME", fileName));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    object result = cmd.ExecuteScalar();
                    if (result == null)
                    {
                        s = null;
                    }
                    else
                    {
                        int iResult = (int)result;
                        s = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    s = null;
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return s;
        }
        // idをゲット
        public static string GetPIDFromFilename(string kyokaID, string fileName,int sw)
        {

            string s = null;
            string cstring = "";

            // sw 1 searches the Current repository; any other value searches the Repository
            // directly in the kyokaID folder.
            if ( sw == 1)
            {
                cstring = GetConnectStringKyoka(kyokaID);
            }
            else
            {
                cstring = GetConnectStringTeikyo(kyokaID);
            }


            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT id FROM prints Where filename = @FILENAME";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);


                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    param.Add(new SqlCeParameter("@FILENAME", fileName));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    object result = cmd.ExecuteScalar();
                    if (result == null)
                    {
                        s = null;
                    }
                    else
                    {
                        int iResult = (int)result;
                        s = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    s = null;
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return s;
        }
        // プリントの存在チェック
        public static string ExcelPrintExist(string kyokaID, string[] fields)
        {
            string s = null;

            string cstring = GetConnectStringTeikyo(kyokaID);

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();

                    string str = "SELECT id FROM prints Where filename = @FILENAME";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);

                    List<SqlCeParameter> param = new List<SqlCeParameter>();
                    // The file name is fields[1] plus ".docx", so "unit3" is looked up as
                    // "unit3.docx". fields needs at least two entries.
                    string strfname = fields[1] + ".docx";
                    param.Add(new SqlCeParameter("@FILENAME", strfname));
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    object result = cmd.ExecuteScalar();
                    if (result == null)
                    {
                        s = null;
                    }
                    else
                    {
                        int iResult = (int)result;
                        s = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                    s = null;
                }
                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return s;
        }
        public static string GetNamesID(string kyokaID)
        {
            string cstring = GetConnectStringKyoka(kyokaID);
            string strID = "1001";
            object result;
            int iResult;

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {

                try
                {
                    cnn.Open();
                    // The next id is Max(id)+1, so a highest id of 1040 gives "1041". An empty
                    // table makes MAX return DBNull, and numbering starts at 1001. After a
                    // SqlCeException, the default "1001" is still returned. Nothing is reserved,
                    // so the value stays unused only until a row with it is inserted. In the
                    // default unchecked context, an id of int.MaxValue would wrap to a negative
                    // number.
                    string str = "SELECT Max(id) FROM names";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);
                    result = cmd.ExecuteScalar();

                    if (result == DBNull.Value)
                    {
                        strID = "1001";
                    }
                    else
                    {
                        iResult = (int)result + 1;
                        strID = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }


                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return strID;
        }
        public static string GetNamesID2(string strConn, string strKubun)
        {
            string cstring = strConn;
            string strID = "1001";
            object result;
            int iResult;
            string strDefault = "1";
            string strSQL = "";

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();
                    // strKubun "id" numbers ids from 1001; any other value numbers sort positions
                    // from 1. For example, a Max(sort) of 7 gives "8". The caller supplies the
                    // connection string, so any repository with a names table can be used.
                    if (strKubun == "id")
                    {
                        strSQL = "SELECT Max(id) FROM names";
                        strDefault = "1001";
                    }
                    else
                    {
                        strSQL = "SELECT Max(sort) FROM names";
                        strDefault = "1";
                    }

                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    result = cmd.ExecuteScalar();

                    if (result == DBNull.Value)
                    {
                        strID = strDefault;
                    }
                    else
                    {
                        iResult = (int)result + 1;
                        strID = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }


                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return strID;
        }
        public static bool IsNameTitleExist(string strConn, string strTitle,string strFname,int sw)
        {
            object result;
            int iResult;
            bool blnRC = false;
            string cstring = strConn;
            string strSQL = "";

            // The title "指定なし" counts as present without any query.
            if ( strTitle == "指定なし")
            {
                return true;
            }
            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();
                    // sw 1 checks templates and any other value checks names. A row matches only
                    // when both title and path are equal.
                    if ( sw == 1)
                    {
                        strSQL = "SELECT Count(*) FROM templates WHERE title = @TITLE AND path = @PATH";
                    }
                    else
                    {
                        strSQL = "SELECT Count(*) FROM names WHERE title = @TITLE AND path = @PATH";
                    }
                    

                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    // A null title or path is bound as an empty string.
                    cmd.Parameters.Add(new SqlCeParameter("@TITLE", strTitle ?? ""));
                    cmd.Parameters.Add(new SqlCeParameter("@PATH", strFname ?? ""));
                    result = cmd.ExecuteScalar();
                    if (result == DBNull.Value || result == null)
                    {
                        blnRC = false;
                    }
                    else
                    {
                        iResult = (int)result;
                        if (iResult > 0) blnRC = true;
                        else blnRC = false;
                    }
                }
                catch (SqlCeException)
                {
                    // A database error reads as not present.
                    blnRC = false;
                }


                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return blnRC;
        }
        public static string GetTemplatesID(string kyokaID)
        {
            string cstring = GetConnectStringKyoka(kyokaID);
            string strID = "1001";
            object result;
            int iResult;

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {

                try
                {
                    cnn.Open();
                    // Same Max(id)+1 scheme as GetNamesID, starting at 1001, but for the templates
                    // table in the Current repository.
                    string str = "SELECT Max(id) FROM templates";

                    SqlCeCommand cmd = new SqlCeCommand(str, cnn);
                    result = cmd.ExecuteScalar();

                    if (result == DBNull.Value)
                    {
                        strID = "1001";
                    }
                    else
                    {
                        iResult = (int)result + 1;
                        strID = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }


                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return strID;
        }
        public static string GetTemplatesID2(string strConn, string strKubun)
        {
            string cstring = strConn;
            string strID = "1001";
            object result;
            int iResult;
            string strDefault = "1";
            string strSQL = "";

            using (SqlCeConnection cnn = new SqlCeConnection(cstring))
            {
                try
                {
                    cnn.Open();
                    // Same as GetNamesID2, but for the templates table: "id" numbers ids from
                    // 1001, and any other value numbers sort from 1.
                    if (strKubun == "id")
                    {
                        strSQL = "SELECT Max(id) FROM templates";
                        strDefault = "1001";
                    }
                    else
                    {
                        strSQL = "SELECT Max(sort) FROM templates";
                        strDefault = "1";
                    }

                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    result = cmd.ExecuteScalar();

                    if (result == DBNull.Value)
                    {
                        strID = strDefault;
                    }
                    else
                    {
                        iResult = (int)result + 1;
                        strID = iResult.ToString();
                    }
                }
                catch (SqlCeException ex)
                {
                    MessageBox.Show(ex.Message);
                }


                finally
                {
                    if (cnn != null) cnn.Close();
                }
            }
            return strID;
        }
    }
}
