/*
 * Allocates numeric ids for question and print rows and imports spreadsheet rows into per-subject
 * SQL Server Compact databases. The Get...ID methods read Max(id) from a table and return the next
 * number as a string, and fall back to a fixed seed when the table or id range is empty.
 * ExcelQuestionSave and ExcelPrintSave insert or update one row keyed by such an id.
 * ExcelPropertySave walks fixed positions of the same field array, maps many of them through
 * ConvertItemValue, resolves each item name with GetTypeID and writes each value with
 * PropertySave. Each method that touches a database opens its own connection, shows a
 * SqlCeException in a message box instead of throwing, and reports failure as null, -1 or the seed
 * id.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        /// <summary>
        /// Returns one more than the largest id in the questions table of the GetConnectStringKyoka
        /// database, as a string. For example, a maximum of 10057 gives "10058". The id is only
        /// computed here; nothing is written, so the caller must insert a row before the next call
        /// will see a higher maximum.
        /// </summary>
        public static string GetMondaiID(string kyokaID)
        {
            string strConn = GetConnectStringKyoka(kyokaID);
            // This seed is also what comes back when a SqlCeException is caught, because the catch
            // only shows the message and leaves mondaiID untouched.
            string mondaiID = "10001";

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    string query = "SELECT Max(id) FROM questions";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    object obj = cmd.ExecuteScalar();
                    // Max over zero rows still yields one row holding DBNull rather than no row,
                    // so this branch is the empty-table case.
                    if (obj == DBNull.Value)
                    {
                        mondaiID = "10001";
                    }
                    else
                    {
                        int id;
                        // The unboxing cast expects the scalar to arrive as an int; the +1 then
                        // gives the next free number above the current maximum.
                        id = (int)obj;
                        id = id + 1;
                        mondaiID = id.ToString();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return mondaiID;
        }

        /// <summary>
        /// sw picks the database: 1 uses GetConnectStringKyoka, any other value uses
        /// GetConnectStringTeikyo. myFlag splits ids into two ranges that grow independently: 1
        /// looks only at ids below 200000, any other value only at ids of 200000 and above.
        /// Example: myFlag 1 with a largest low id of 100120 gives "100121"; myFlag 0 with no id at
        /// or above 200000 gives "200001".
        /// </summary>
        public static string GetMondaiID2(string kyokaID, int myFlag, int sw)
        {
            string strConn = "";
            if (sw == 1) { strConn = GetConnectStringKyoka(kyokaID); } else { strConn = GetConnectStringTeikyo(kyokaID); }

            // Equals the myFlag 1 seed, and it is returned on a caught SqlCeException whatever
            // myFlag is.
            string mondaiID = "100001";

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    string query;
                    if (myFlag == 1)
                    {
                        query = "SELECT Max(id) FROM questions Where id < 200000";
                    }
                    else
                    {
                        query = "SELECT Max(id) FROM questions Where id >= 200000";
                    }

                    SqlCeCommand cmd = new SqlCeCommand(query, con);

                    object obj = cmd.ExecuteScalar();
                    // No id exists in the chosen range, so the seed for that range is used: 100001
                    // for myFlag 1, 200001 otherwise.
                    if (obj == DBNull.Value)
                    {
                        if (myFlag == 1)
                        {
                            mondaiID = "100001";
                        }
                        else
                        {
                            mondaiID = "200001";
                        }
                    }
                    else
                    {
                        int id;
                        id = (int)obj;
                        id = id + 1;
                        mondaiID = id.ToString();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return mondaiID;
        }

        /// <summary>
        /// Uses the same database choice by sw and the same split at 200000 by myFlag as
        /// GetMondaiID2, but on the prints table. It also uses the same seeds, 100001 and 200001.
        /// </summary>
        public static string GetPrintID2(string kyokaID, int myFlag, int sw)
        {
            string strConn = GetConnectStringKyoka(kyokaID);
            // Only this line decides the connection string; the value assigned just above is
            // always replaced.
            if (sw == 1) { strConn = GetConnectStringKyoka(kyokaID); } else { strConn = GetConnectStringTeikyo(kyokaID); }

            string printID = "100001";

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    // This unfiltered query is always replaced by one of the two range queries
                    // below before it runs.
                    string query = "SELECT Max(id) FROM prints";
                    if (myFlag == 1)
                    {
                        query = "SELECT Max(id) FROM prints Where id < 200000";
                    }
                    else
                    {
                        query = "SELECT Max(id) FROM prints Where id >= 200000";
                    }
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    object obj = cmd.ExecuteScalar();

                    if (obj == DBNull.Value)
                    {
                        if (myFlag == 1)
                        {
                            printID = "100001";
                        }
                        else
                        {
                            printID = "200001";
                        }
                    }
                    else
                    {
                        int id;
                        id = (int)obj;
                        id = id + 1;
                        printID = id.ToString();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return printID;
        }

        /// <summary>
        /// Same Max(id)+1 scheme as GetMondaiID, on the prints table of the GetConnectStringKyoka
        /// database. It uses seed "10001" for an empty table or a caught error.
        /// </summary>
        public static string GetPrintID(string kyokaID)
        {
            string strConn = GetConnectStringKyoka(kyokaID);
            string printID = "10001";

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    string query = "SELECT Max(id) FROM prints";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    object obj = cmd.ExecuteScalar();
                    if (obj == DBNull.Value)
                    {
                        printID = "10001";
                    }
                    else
                    {
                        int id;
                        id = (int)obj;
                        id = id + 1;
                        printID = id.ToString();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return printID;
        }

        /// <summary>
        /// Excel保存データ(問題）
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <param name="mondaiID"></param>
        /// <param name="fields"></param>
        public static int ExcelQuestionSave(string kyokaID, string mondaiID, string[] fields)
        {
            // Returns 0 on success and -1 only when a SqlCeException reaches the catch; the row
            // goes to the GetConnectStringTeikyo database. fields is read by position: 11 is the
            // file name, 12 the title and 13 the category path handed to GetCategoryTag, so the
            // array needs at least 14 entries.
            int result = 0;
            //教材DB名を取得
            string strConn = GetConnectStringTeikyo(kyokaID);
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();

                    // Counting rows with this id chooses between INSERT and UPDATE, so saving the
                    // same mondaiID again rewrites the existing row instead of adding another.
                    string query = "SELECT Count(*) FROM questions Where id = @ID";

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@ID",mondaiID),
                    };
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    // Count(*) comes back boxed as an int, so the direct cast gives 0 for a new id
                    // and 1 or more for an existing one.
                    int cnt = (int)cmd.ExecuteScalar();

                    string rootDir = GetSysavelRoot();
                    // The category XML is read from
                    // GetSysavelRoot()\SysavelES\<kyokaID>\question_category.xml, one file per
                    // kyokaID.
                    string dirPath = rootDir + "\\SysavelES\\" + kyokaID;
                    string xmlCategory = dirPath + "\\question_category.xml";
                    // strTag is a static field shared by the class; clearing it first keeps a
                    // value from an earlier import from carrying over. Whatever it holds after
                    // GetCategoryTag runs is written as category_code.
                    strTag = "";
                    GetCategoryTag(xmlCategory, fields[13]);

                    // Constant my_flg text written for every imported question, on insert and on
                    // update alike.
                    string myFlag = "収録データ";

                    //問題名変換
                    string title = fields[12];
                    // Replace changes every occurrence, not only a trailing suffix: "abc_j"
                    // becomes "abc_上" and "abc_g" becomes "abc_下".
                    title = title.Replace("_j", "_上");
                    title = title.Replace("_g", "_下");

                    if (cnt == 0)
                    {
                        // A new row gets created and modified both set to the current time, and
                        // uppdate set to 1.
                        string query2 = @"INSERT INTO questions (id, title, category_code, my_flg, created, modified, filename, uppdate) 
                        VALUES (@ID, @TITLE, @CATEGORY, @MYFLG, @CREATED, @MODIFIED, @FILENAME, @UPPDATE)";
                        SqlCeCommand cmd2 = new SqlCeCommand(query2, con);
                        List<SqlCeParameter> param2 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@ID",mondaiID),
                            new SqlCeParameter("@TITLE",title),
                            new SqlCeParameter("@CATEGORY",strTag),
                            new SqlCeParameter("@MYFLG",myFlag),
                            new SqlCeParameter("@CREATED",DateTime.Now),
                            new SqlCeParameter("@MODIFIED",DateTime.Now),
                            new SqlCeParameter("@FILENAME",fields[11]),
                            new SqlCeParameter("@UPPDATE",1)
                        };
                        foreach (SqlCeParameter p in param2)
                        {
                            cmd2.Parameters.Add(p);
                        }

                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        // The update refreshes modified, sets uppdate back to 1 and leaves created
                        // as it was.
                        string query3 = @"UPDATE questions  
                        SET title = @TITLE, category_code = @CATEGORY, uppdate = 1, 
                            my_flg = @MYFLG, modified = @MODIFIED, filename = @FILENAME
                        Where id = @ID";
                        SqlCeCommand cmd3 = new SqlCeCommand(query3, con);
                        List<SqlCeParameter> param3 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@ID",mondaiID),
                            new SqlCeParameter("@TITLE",title),
                            new SqlCeParameter("@CATEGORY",strTag),
                            new SqlCeParameter("@MYFLG",myFlag),
                            new SqlCeParameter("@MODIFIED",DateTime.Now),
                            new SqlCeParameter("@FILENAME",fields[11])
                        };

                        foreach (SqlCeParameter p in param3)
                        {
                            cmd3.Parameters.Add(p);
                        }
                        cmd3.ExecuteNonQuery();
                    }

                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    // The message box has already been shown; -1 tells the caller that this row
                    // was not saved.
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Excel保存データ(印刷物）
      /// </summary>
      /// <param name="printID"></param>
      /// <param name="fields"></param>
      public static int ExcelPrintSave(string kyokaID, string printID, string[] fields)
        {
            // Follows the same count-then-insert-or-update flow as ExcelQuestionSave, on the
            // prints table of the GetConnectStringTeikyo database. fields positions: 1 is the
            // title and base file name, 2 the category path, 3 the template and 4 the name, and 3
            // and 4 are resolved to ids before writing. It returns 0, or -1 after a
            // SqlCeException.
            int result = 0;
            //教材DB名を取得
            string strConn = GetConnectStringTeikyo(kyokaID);
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();

                    string query = "SELECT Count(*) FROM prints Where id = @ID";

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@ID",printID),
                    };
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    int cnt = (int)cmd.ExecuteScalar();

                    string rootDir = GetSysavelRoot();
                    string dirPath = rootDir + "\\SysavelES\\" + kyokaID;
                    // print_category.xml lives in the same per-kyokaID folder as the question
                    // category file.
                    string xmlCategory = dirPath + "\\print_category.xml";
                    // strTag is cleared for the same reason as in ExcelQuestionSave; its value
                    // after GetCategoryTag becomes category_code.
                    strTag = "";
                    GetCategoryTag(xmlCategory, fields[2]);

                    string myFlag = "収録データ";

                    string directory_code = "default";      //テンプレートファイルは決め打ち
                    // The stored file name is the title plus ".docx", for example "Unit3" becomes
                    // "Unit3.docx".
                    string filename = fields[1] + ".docx";

                    // The template and name ids come from lookups keyed by the cell text, with a
                    // third argument of 1 in both calls.
                    string templateID = GetPTemplateID(kyokaID, fields[3], 1);
                    string nameID = GetPNamesID(kyokaID, fields[4], 1);
                    // An unknown name does not stop the import: the user is told, and the row is
                    // still saved with name_id "1000".
                    if (nameID == null)
                    {
                        MessageBox.Show(fields[1] + " の タイトル・名前欄「" + fields[4] + "」は登録されていません！");
                        nameID = "1000";
                    }
                    // name_col_id and name_ans_id are fixed values for every imported print,
                    // whatever the spreadsheet holds.
                    string nameColID = "1000";
                    string nameAnsID = "1006";

                    if (cnt == 0)
                    {
                        // A new row gets created and modified both set to the current time,
                        // together with all the resolved ids.
                        string query2 = @"INSERT INTO prints (id, title, directory_code, category_code, template_id, name_id, my_flg, created, modified, filename, name_col_id, name_ans_id) 
                        VALUES (@ID, @TITLE, @DIRECTORY, @CATEGORY, @TEMPLATEID, @NAMEID, @MYFLG, @CREATED, @MODIFIED, @FILENAME, @NAMECOL, @NAMEANS)";
                        SqlCeCommand cmd2 = new SqlCeCommand(query2, con);
                        List<SqlCeParameter> param2 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@ID",printID),
                            new SqlCeParameter("@TITLE",fields[1]),
                            new SqlCeParameter("@DIRECTORY",directory_code),
                            new SqlCeParameter("@CATEGORY",strTag),
                            new SqlCeParameter("@TEMPLATEID",templateID),
                            new SqlCeParameter("@NAMEID",nameID),
                            new SqlCeParameter("@MYFLG",myFlag),
                            new SqlCeParameter("@CREATED",DateTime.Now),
                            new SqlCeParameter("@MODIFIED",DateTime.Now),
                            new SqlCeParameter("@FILENAME",filename),
                            new SqlCeParameter("@NAMECOL",nameColID),
                            new SqlCeParameter("@NAMEANS",nameAnsID)
                        };
                        foreach (SqlCeParameter p in param2)
                        {
                            cmd2.Parameters.Add(p);
                        }

                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        // The update rewrites every column except id and created, so a re-import
                        // fully replaces the earlier values.
                        string query3 = @"UPDATE prints  
                        SET title = @TITLE, directory_code = @DIRECTORY, category_code = @CATEGORY,
                            template_id = @TEMPLATEID, name_id = @NAMEID, name_col_id = @NAMECOL, name_ans_id = @NAMEANS,
                            my_flg = @MYFLG, modified = @MODIFIED, filename = @FILENAME
                        Where id = @ID";
                        SqlCeCommand cmd3 = new SqlCeCommand(query3, con);
                        List<SqlCeParameter> param3 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@ID",printID),
                            new SqlCeParameter("@TITLE",fields[1]),
                            new SqlCeParameter("@DIRECTORY",directory_code),
                            new SqlCeParameter("@CATEGORY",strTag),
                            new SqlCeParameter("@TEMPLATEID",templateID),
                            new SqlCeParameter("@NAMEID",nameID),
                            new SqlCeParameter("@MYFLG",myFlag),
                            new SqlCeParameter("@MODIFIED",DateTime.Now),
                            new SqlCeParameter("@FILENAME",filename),
                            new SqlCeParameter("@NAMECOL",nameColID),
                            new SqlCeParameter("@NAMEANS",nameAnsID)
                        };

                        foreach (SqlCeParameter p in param3)
                        {
                            cmd3.Parameters.Add(p);
                        }
                        cmd3.ExecuteNonQuery();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Excel保存データ(プロパティ）
        /// </summary>
        /// <param name="mondaiID"></param>
        /// <param name="fields"></param>
        public static int ExcelPropertySave(string kyokaID, string mondaiID, string[] fields)
        {
            // Writes one property_values row per property of question mondaiID. Each cell is
            // either stored as is or first mapped through ConvertItemValue, GetTypeID turns the
            // item name into a type id, and nothing is saved for an item whose type id is null.
            // result is overwritten by every PropertySave call, so the returned 0 or -1 reflects
            // only the last save that ran; it stays 0 if none ran.
            int result = 0;
            string value;
            string typeID;

            //プロパティテーブルにEXCELの値をコンバートして保存
            //教科・科目
            value = ConvertItemValue("教科・科目", fields[0]);
            // ConvertItemValue returns the matched PropertyConv row's column 4, a "|" and column
            // 3. Substring(2) drops the first two characters of that combined text. A null result
            // (no match or error) passes through unchanged, and PropertySave then skips it.
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "教科・科目");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //領域
            if (kyokaID == "SCIENCE")
            {
                // Only when kyokaID is "SCIENCE" is fields[1] saved, raw, under 領域; other subjects
                // ignore that column.
                value = fields[1];
                typeID = GetTypeID(kyokaID, "領域");
                if (typeID != null)
                {
                    result = PropertySave(kyokaID, mondaiID, typeID, value);
                }
            }

            //学校種
            value = ConvertItemValue("学校種", fields[2]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "学校種");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //収録冊子（年度）
            value = fields[3];
            // fields[3] is stored without any conversion.
            typeID = GetTypeID(kyokaID, "収録冊子（年度）");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //収録冊子（分類）
            value = ConvertItemValue("収録冊子（分類）", fields[4]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "収録冊子（分類）");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //収録冊子（名称）
            value = ConvertItemValue("収録冊子（名称）", fields[5]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "収録冊子（名称）");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //ページ
            string strPage = fields[6];
            if (string.IsNullOrEmpty(strPage)) strPage = "999";    //不明の場合は「９９９」
            string fPage = "";

            // Empty input has already become "999", so this branch handles strings of one to three
            // digits: int.Parse followed by the "000" format pads them, giving "7" as "007" and
            // "45" as "045".
            if (Regex.IsMatch(strPage, "^[0-9]{0,3}$"))
            {
                int intPage = int.Parse(strPage);
                fPage = intPage.ToString("000");
            }
            else
            {
                // Anything else keeps its text with every j turned into a and every g into b, so
                // "12j" becomes "12a". A four-digit page such as "1234" is stored unchanged.
                fPage = strPage.Replace("j", "a");
                fPage = fPage.Replace("g", "b");
            }

            typeID = GetTypeID(kyokaID, "ページ");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, fPage);
            }

            //問題種
            string mondaisyu = fields[7];
            string strConvKey = "";
            // The conversion key, which is the PropertyConv bunrui, depends on the subject, but
            // the type name used below is always 問題種.
            if (kyokaID == "SCIENCE") {
                strConvKey = "問題種理科";
            }
            else 
            {
                strConvKey = "問題種算数";
            }

            value = ConvertItemValue(strConvKey, mondaisyu);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "問題種");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //問題番号
            value = fields[8];
            // fields[8] and fields[9] are stored raw under their own type names.
            typeID = GetTypeID(kyokaID, "問題番号");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //学年・教科
            value = fields[9];
            typeID = GetTypeID(kyokaID, "学年・教科");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //著作権
            value = ConvertItemValue("著作権", fields[10]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "著作権");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }
 
            //カテゴリ（問題集ビルダ学年＞問題集ビルダ大単元名＞問題集ビルダ小単元名）
            //学年
            string[] strCates;
            string ppname;
            int tag = 0;
            // Splits fields[13] on the full-width ＞, and the -1 count means no limit on parts. For
            // "P＞Q＞R", P is saved under 学年, Q under 大単元名 (単元名 for "SCIENCE") and R under 小単元名. A
            // fourth or later part reaches default and is ignored.
            strCates = Microsoft.VisualBasic.Strings.Split(fields[13], "＞", -1, Microsoft.VisualBasic.CompareMethod.Text);
            foreach (string strCate in strCates)
            {
                // tag is the 1-based position of the current part, and it chooses which property
                // the part is saved under.
                tag = tag + 1;
                switch(tag)
                {
                    case 1:
                        ppname = "学年";
                        typeID = GetTypeID(kyokaID, ppname);    // "学年"
                        // Inside the switch, continue moves to the next part of the foreach;
                        // nothing follows the switch, so it acts like break.
                        if (typeID == null) continue;
                        result = PropertySave(kyokaID, mondaiID, typeID, strCate);
                        break;
                    case 2:
                        if (kyokaID == "SCIENCE") {
                            ppname = "単元名";
                        } else {
                            ppname = "大単元名";
                        }

                        typeID = GetTypeID(kyokaID, ppname);    //  文字列"大単元名"をコードに変換
                        if (typeID == null) continue;
                        result = PropertySave(kyokaID, mondaiID, typeID, strCate);
                        break;
                    case 3:
                        // Both branches give the same name, so the third part always goes under
                        // 小単元名.
                        if (kyokaID == "SCIENCE")
                        {
                            ppname = "小単元名";
                        }
                        else
                        {
                            ppname = "小単元名";

                        }
                        typeID = GetTypeID(kyokaID, ppname);   //　文字列"小単元名"をコードに変換
                        if (typeID == null) continue;
                        result = PropertySave(kyokaID, mondaiID, typeID, strCate);
                        break;
                    default:
                        break;
                }
            }

            //型
            value = fields[14];
            // fields[14] is stored raw under 型.
            typeID = GetTypeID(kyokaID, "型");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //出題形式
            value = ConvertItemValue("出題形式", fields[15]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "出題形式");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //評価規準
            if (kyokaID == "SCIENCE") {
                // The conversion key again depends on the subject, while the stored type name is
                // always 評価規準.
                ppname = "評価規準理科";
            } else {
                ppname = "評価規準算数";
            }

            value = ConvertItemValue(ppname, fields[16]);
            if (value != null)
            {
                //頭の01を削除
                value = value.Substring(2);
            }
            typeID = GetTypeID(kyokaID, "評価規準");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            //キーワード
            value = fields[17];
            // fields[17] is the highest index read, so the array needs at least 18 entries or an
            // IndexOutOfRangeException escapes, since nothing here catches it.
            typeID = GetTypeID(kyokaID, "キーワード");
            if (typeID != null)
            {
                result = PropertySave(kyokaID, mondaiID, typeID, value);
            }

            return result;

        }

        /// <summary>
        /// Excelインポートの数値変換
        /// </summary>
        /// <param name="strBunrui"></param>
        /// <param name="strKigo"></param>
        /// <returns></returns>
        private static string ConvertItemValue(string strBunrui, string strKigo)
        {
            // Looks up PropertyConv in the GetConnectString database, not the per-subject one, by
            // bunrui and kigo. It returns the first matching row's column 4, then "|", then column
            // 3. It returns null when nothing matches or after a SqlCeException is shown.
            string result = null;
            string strConn = GetConnectString();
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    // データセット作成
                    DataSet dataset = new DataSet("Propertys");

                    con.Open();

                    SqlCeDataAdapter adapter;

                    // Datatableの作成
                    DataTable table = null;


                    string strQuery;

                    // SQLコマンドの作成
                    strQuery = "SELECT * FROM PropertyConv Where bunrui = @BUNRUI and kigo = @KIGO";

                    SqlCeCommand cmd = new SqlCeCommand(strQuery, con);
                    // Null inputs become "" so each parameter always carries a value; a null key
                    // therefore matches only rows whose column holds an empty string.
                    cmd.Parameters.Add(new SqlCeParameter("@BUNRUI", strBunrui ?? ""));
                    cmd.Parameters.Add(new SqlCeParameter("@KIGO", strKigo ?? ""));

                    // データアダプタの作成 or 取得

                    adapter = new SqlCeDataAdapter(cmd);

                    // データアダプタの設定
                    adapter.Fill(dataset, "Property");
                    table = dataset.Tables["Property"];
                    // If several rows match, only the first is used, and the query has no ORDER BY
                    // to fix which one that is.
                    if (table.Rows.Count > 0)
                    {
                        // Columns are read by index, so this depends on the PropertyConv column
                        // order rather than on column names.
                        result = table.Rows[0][4].ToString() + "|" + table.Rows[0][3].ToString();
                    }
                    else
                    {
                        result = null;
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    result = null;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// タイプIDを取得
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <param name="typename">項目名</param>
        /// <returns></returns>
        public static string GetTypeID(string kyokaID, string typename)
        {
            //教材DB名を取得
            string strConn = GetConnectStringTeikyo(kyokaID);
            // Returns the property_types id whose name equals typename, as a string. It returns
            // null when no row matches (ExecuteScalar gives null), when the id is DBNull, or after
            // a SqlCeException; ExcelPropertySave relies on null to skip a property.
            string id = "";

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    string query = "SELECT id FROM property_types Where name = @NAME";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@NAME",typename),
                    };
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    object obj = cmd.ExecuteScalar();
                    // No matching row makes ExecuteScalar return null, while a row with a NULL id
                    // gives DBNull; both mean the type is absent.
                    if (obj == null || obj == DBNull.Value)
                    {
                        id = null;
                    }
                    else
                    {
                        int intID;
                        intID = (int)obj;
                        id = intID.ToString();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    id = null;
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return id;

        }

        /// <summary>
        /// 分類のリストを取得
        /// </summary>
        /// <param name="kyokaID"></param>
        /// <returns></returns>
        public static string GetSashiBunrui(string kyokaID)
        {

            // Returns the input_option text of the property_types row with id 1005 in the subject
            // database. It returns null when that row is missing or after a SqlCeException has
            // been shown.
            string result = null;
            string strConn = GetConnectStringTeikyo(kyokaID);

            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();
                    string query = "SELECT input_option FROM property_types ";
                    query += " WHERE (id = 1005)";
                    SqlCeCommand cmd = new SqlCeCommand(query, con);
 
                    // The as-is cast turns a missing row (null) into a null result.
                    result = (string)cmd.ExecuteScalar();

                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                }
                finally
                {
                    if (con != null) con.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts or updates one value keyed by question_id and type_id in the
        /// GetConnectStringTeikyo database. It returns 0 on success, and also without touching the
        /// database when property is null or empty; it returns -1 after a SqlCeException. Because
        /// empty values return early, an emptied spreadsheet cell leaves any earlier stored value
        /// in place.
        /// </summary>
        public static int PropertySave(string kyokaID, string mondaiID, string typeID, string property)
        {
            int result = 0;
            if (property == null || property == "") {
                return 0;
            }

            //教材DB名を取得
            string strConn = GetConnectStringTeikyo(kyokaID);
            using (SqlCeConnection con = new SqlCeConnection(strConn))
            {
                try
                {
                    con.Open();

                    // Counting the (question, type) pair decides between INSERT and UPDATE, so
                    // re-importing the same question updates its values instead of adding more
                    // rows.
                    string query = "SELECT Count(*) FROM property_values Where question_id = @QID and type_id = @TYPEID";

                    SqlCeCommand cmd = new SqlCeCommand(query, con);
                    List<SqlCeParameter> param = new List<SqlCeParameter>()
                    {
                        new SqlCeParameter("@QID",mondaiID),
                        new SqlCeParameter("@TYPEID",typeID)
                    };
                    foreach (SqlCeParameter p in param)
                    {
                        cmd.Parameters.Add(p);
                    }
                    int cnt = (int)cmd.ExecuteScalar();
                    if (cnt == 0)
                    {
                        // A new value row gets created and modified both set to the current time.
                        string query2 = @"INSERT INTO property_values (question_id, type_id, value, created, modified) 
                        VALUES (@QID, @TYPEID, @VALUE, @CREATED, @MODIFIED)";
                        SqlCeCommand cmd2 = new SqlCeCommand(query2, con);
                        List<SqlCeParameter> param2 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@QID",mondaiID),
                            new SqlCeParameter("@TYPEID",typeID),
                            new SqlCeParameter("@VALUE",property),
                            new SqlCeParameter("@CREATED",DateTime.Now),
                            new SqlCeParameter("@MODIFIED",DateTime.Now)
                        };
                        foreach (SqlCeParameter p in param2)
                        {
                            cmd2.Parameters.Add(p);
                        }

                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        // The update changes only value and modified, so created keeps the time of
                        // the first import.
                        string query3 = @"UPDATE property_values  
                        SET value = @VALUE, modified = @MODIFIED
                        Where question_id = @QID and type_id = @TYPEID";
                        SqlCeCommand cmd3 = new SqlCeCommand(query3, con);
                        List<SqlCeParameter> param3 = new List<SqlCeParameter>()
                        {
                            new SqlCeParameter("@QID",mondaiID),
                            new SqlCeParameter("@TYPEID",typeID),
                            new SqlCeParameter("@VALUE",property),
                            new SqlCeParameter("@MODIFIED",DateTime.Now)
                        };

                        foreach (SqlCeParameter p in param3)
                        {
                            cmd3.Parameters.Add(p);
                        }
                        cmd3.ExecuteNonQuery();
                    }
                }
                catch (SqlCeException err)
                {
                    MessageBox.Show(err.Message);
                    // -1 after the message lets ExcelPropertySave report a failure, if this was
                    // the last save it ran.
                    result = -1;
                }
                finally
                {
                    if (con != null) con.Close();
                }

            }
            return result;
        }

    }
}
