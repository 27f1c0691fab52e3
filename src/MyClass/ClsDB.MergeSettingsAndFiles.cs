/*
 * Imports worksheet list rows, name sheets and templates into SQL Server Compact tables, deletes
 * rows by fixed id filters, round-trips user settings through text files, and copies folders,
 * files and access rules. For name sheets and templates, each import row that is not already
 * present gets a new id and sort value, is inserted, has matching prints rows re-pointed from the
 * old id to the new one, and then has its files copied out of the user's subfolder. The settings
 * readers fill the shared Globals.ThisAddIn properties, and the file copier builds its paths from
 * UserID and CurrentKyokaID, so settings must be loaded before importing. The settings writers
 * save the same key＝value format the readers parse and then mirror the files to NetworkPath.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlServerCe;

using System.IO;
using System.Security;
using System.Security.AccessControl;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
        //*******ADD JOTAI*******
        private static void AddInstallPrintList2(string strConnMy, DataTable dtbl1, int sw)
        {
            // Appends every row of dtbl1 to print_list by copying each ItemArray by position, so
            // dtbl1's columns must match print_list's SELECT * columns in count and order. The
            // DataSet table name "Text" is only a local label shared by Fill and Update.
            DataSet dst1 = new DataSet("Update");
            SqlCeDataAdapter sda1;
            DataTable dtblCr;

            int i;
            int iMax;

            int ii = 0;

            //Sysavel-ES.sdf の print_list テーブルを作る
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();
                    string strSQL;
                    strSQL = "SELECT * FROM print_list";
                    sda1 = new SqlCeDataAdapter(strSQL, myCon);
                    // The command builder attached to sda1 derives the INSERT command from the
                    // SELECT, which is what lets Update below write the added rows.
                    SqlCeCommandBuilder sbd1 = new SqlCeCommandBuilder(sda1);
                    // Fill loads the rows already in print_list with state Unchanged, so the later
                    // Update sends only the rows added in the loop.
                    sda1.Fill(dst1, "Text");

                    //dst1に抽出したデータを格納する
                    dtblCr = dst1.Tables["Text"];
                    iMax = dtbl1.Rows.Count;
                    for (i = 0; i < iMax; i++)
                    {
                        // Setting ItemArray with more values than dtblCr has columns raises
                        // ArgumentException, which is not a SqlCeException and so leaves this
                        // method.
                        DataRow dr1= dtblCr.NewRow();

                        //dst1で作った行に、input.mdb　の1行すべてのデータを格納
                        dr1.ItemArray = dtbl1.Rows[i].ItemArray;

                        //CRの行セットに行を追加
                        dtblCr.Rows.Add(dr1);
                        ii = ii + 1;
                    }
                    // Any exception from Update is shown here; the message box below shows the
                    // SqlCeExceptions raised while opening or filling.
                    try
                    {
                        SqlCeCommandBuilder sbd2 = new SqlCeCommandBuilder(sda1);
                        sda1.Update(dst1, "Text");
                        dtblCr.AcceptChanges();
                    }
                    catch (Exception e2) { MessageBox.Show(e2.Message); }
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                   myCon.Close();
                }
            }
        }


        /// <summary>
        /// For each import row, inserts a names record unless IsNameTitleExist (mode 2) finds the
        /// title and path already present, then moves references from the row's old id to the new
        /// one. For example, if a row has id 5 and is given new id 12, every prints row with id
        /// above 200000 and name_id or name_ans_id 5 is changed to 12. Then its files are copied.
        /// </summary>
        private static void AddInstallNames(string strConnMy, string strConnCr, DataTable dtbl1, int sw)
        {
            int i;
            int iMax;
            int ii = 0;

            string strKey0;
            string strKey1;
            string strKey2;
            bool bn;

            iMax = dtbl1.Rows.Count;
            for (i = 0; i < iMax; i++)
            {
                strKey0 = dtbl1.Rows[i]["id"].ToString();
                strKey1 = dtbl1.Rows[i]["title"].ToString(); //問題テーブルの、科目
                strKey2 = dtbl1.Rows[i]["path"].ToString();

                //root\names\の先の、ページ名「names」をチェックする
                bn = IsNameTitleExist(strConnCr, strKey1, strKey2, 2);
                if(bn == false)
                {

                    //newidを割り出す
                    string strNewidCr = GetNamesID2(strConnCr, "id");

                    //newsortを割り出す
                    string strSort = GetNamesID2(strConnCr, "sort");


                    //Sysavel-ES.sdf の names テーブルを作る
                    using (SqlCeConnection myCon = new SqlCeConnection(strConnCr))
                    {
                        // Each row opens its own connection, so a SqlCeException on one row shows
                        // a message and the loop goes on with the next row.
                        try
                        {
                            myCon.Open();


                            string strSQL;
                            strSQL = "Insert into names (id, title, path, sort, created, modified)";
                            strSQL = strSQL + " Values(";
                            strSQL = strSQL + strNewidCr + ", ";
                            strSQL = strSQL + "@title, ";
                            strSQL = strSQL + "@path, ";
                            strSQL = strSQL + strSort + ", ";
                            // The created and modified values go into the SQL as their ToString
                            // text between quotes, so that text must be something the database
                            // accepts for those columns.
                            strSQL = strSQL + "'" + dtbl1.Rows[i]["created"].ToString() + "', ";
                            strSQL = strSQL + "'" + dtbl1.Rows[i]["modified"].ToString() + "'";
                            strSQL = strSQL + ");";
                            SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                            cmd1.Parameters.AddWithValue("@title", strKey1);
                            cmd1.Parameters.AddWithValue("@path", strKey2);
                            // The insert runs before the two updates and before the file copy. A
                            // file error from CopyWordPing is not a SqlCeException, so it leaves
                            // the method after the rows were already written.
                            cmd1.ExecuteNonQuery();

                            //keyのモンダイを更新
                            strSQL = "UPDATE prints Set name_id =" + strNewidCr;
                            // Only prints rows with id above 200000 are re-pointed. Rows at or
                            // below that id keep their name_id even if it equals strKey0.
                            strSQL = strSQL + " where id > 200000 AND name_id =" + strKey0 + ";";
                            SqlCeCommand cmd2 = new SqlCeCommand(strSQL, myCon);
                            cmd2.ExecuteNonQuery();

                            //keyのモンダイを更新
                            strSQL = "UPDATE prints Set name_ans_id =" + strNewidCr;
                            // name_ans_id is remapped separately from name_id, because a prints
                            // row can refer to the same names record through either column.
                            strSQL = strSQL + " where id > 200000 AND name_ans_id =" + strKey0 + ";";
                            SqlCeCommand cmd3 = new SqlCeCommand(strSQL, myCon);
                            cmd3.ExecuteNonQuery();

                            //names copy
                            CopyWordPing(strKey2,"names");
                        }
                        catch (SqlCeException e1)
                        {
                            MessageBox.Show(e1.Message);
                        }
                        finally
                        {
                            myCon.Close();
                        }
                    }
                }
                ii = ii + 1;
            }
        }




        /// <summary>
        /// Copies one file from the user's own subfolder to the shared subject folder under the
        /// root. Example: strPath ending in a.docx with kubun "names" copies
        /// &lt;root&gt;\…\&lt;KID&gt;\&lt;UID&gt;\names\a.docx to
        /// &lt;root&gt;\…\&lt;KID&gt;\names\a.docx, and then a-0.png the same way.
        /// </summary>
        private static void CopyWordPing(string strPath, string kubun)
        {
            //root
            string root = GetSysavelRoot();
            strPath.Replace("{root}", root);

            // Only the file-name part of strPath is used below, so the folders in strPath do not
            // change where files are copied from or to.
            string strFileName2 = System.IO.Path.GetFileName(strPath); //filename.ext

            string strFileName3 = System.IO.Path.GetFileNameWithoutExtension(strPath); //filename

            string strTemplates = "";
            // Any kubun other than "names" selects the templates folder.
            if (kubun == "names")
            {
                strTemplates = "\\names\\";
            }
            else
            {
                strTemplates = "\\templates\\";
            }

             // These shared properties must already be set, normally by GetSettei, or the paths
             // are built with empty or stale folder names.
             string strUID = Globals.ThisAddIn.UserID;
            string strKID = Globals.ThisAddIn.CurrentKyokaID;

            //word複製 from your folder -> template folder
            //テンプレートのファイルをコピーする　D:\Sysavel\SysavelES\1\root\templates\filename.ext
            string sourcePath;
            string destPathProperty;
            sourcePath = root + "\\SysavelES\\"  + strKID + "\\" + strUID + strTemplates + strFileName2;
            destPathProperty = root + "\\SysavelES\\" + strKID + strTemplates + strFileName2;
            // The copy overwrites an existing target. A missing source file or target folder
            // throws an IO exception that this method does not catch.
            System.IO.File.Copy(sourcePath, destPathProperty, true);


            //収録ファイルのPNGをコピーする
            sourcePath = root + "\\SysavelES\\" + strKID + "\\" + strUID + strTemplates + strFileName3 + "-0.png";
            destPathProperty = root + "\\SysavelES\\" + strKID + strTemplates + strFileName3 + "-0.png";

            // For templates, only the Word file is copied; the PNG copy runs for names.
            if (kubun == "names")
            {
                System.IO.File.Copy(sourcePath, destPathProperty, true);
            }


        }

        /// <summary>
        /// Same flow as AddInstallNames, but against the templates table. Existence is checked with
        /// IsNameTitleExist mode 1, ids come from GetTemplatesID2, and only prints.template_id is
        /// re-pointed from the old id to the new one for rows with id above 200000.
        /// </summary>
        private static void AddInstallTemplates(string strConnMy, string strConnCr, DataTable dtbl1, int sw)
        {
            int i;
            int iMax;

            int ii = 0;

            string strKey0;
            string strKey1;
            string strKey2;
            bool bn;

            iMax = dtbl1.Rows.Count;
            for (i = 0; i < iMax; i++)
            {
                strKey0 = dtbl1.Rows[i]["id"].ToString();
                strKey1 = dtbl1.Rows[i]["title"].ToString(); //問題テーブルの、科目
                strKey2 = dtbl1.Rows[i]["path"].ToString();

                //root\templates\の先の、L-names.docxをチェックする
                bn = IsNameTitleExist(strConnCr, strKey1, strKey2, 1);
                if (bn == false)
                {

                    //newidを割り出す
                    string strNewidCr = GetTemplatesID2(strConnCr, "id");

                    //newsortを割り出す
                    string strSort = GetTemplatesID2(strConnCr, "sort");


                    //Sysavel-ES.sdf の templates テーブルを作る
                    using (SqlCeConnection myCon = new SqlCeConnection(strConnCr))
                    {
                        // One connection per row, so a failing row is reported and skipped while
                        // later rows are still processed.
                        try
                        {
                            myCon.Open();

                            string strSQL;
                            strSQL = "Insert into templates (id, title, path, sort, created, modified)";
                            strSQL = strSQL + " Values(";
                            strSQL = strSQL + strNewidCr + ", ";
                            strSQL = strSQL + "@title, ";
                            strSQL = strSQL + "@path, ";
                            strSQL = strSQL + strSort + ", ";
                            strSQL = strSQL + "'" + dtbl1.Rows[i]["created"].ToString() + "', ";
                            strSQL = strSQL + "'" + dtbl1.Rows[i]["modified"].ToString() + "'";
                            strSQL = strSQL + ");";
                            SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                            cmd1.Parameters.AddWithValue("@title", strKey1);
                            cmd1.Parameters.AddWithValue("@path", strKey2);
                            cmd1.ExecuteNonQuery();

                            //keyのモンダイを更新
                            strSQL = "UPDATE prints Set "; 
                            // Unlike names, templates are referenced from prints through the
                            // single template_id column.
                            strSQL = strSQL + " template_id =" + strNewidCr;
                            strSQL = strSQL + " where id > 200000 AND "; 
                            strSQL = strSQL + " template_id =" + strKey0 + ";";
                            SqlCeCommand cmd3 = new SqlCeCommand(strSQL, myCon);
                            cmd3.ExecuteNonQuery();

                            //templates copy
                            CopyWordPing(strKey2,"templates");
                        }
                        catch (SqlCeException e1)
                        {
                            MessageBox.Show(e1.Message);
                        }
                        finally
                        {
                            myCon.Close();
                        }
                    }
                }
                ii = ii + 1;
            }
        }


        //*********************************

        public class DbSettings
        {
            /// <summary>
            /// Plain holder whose properties mirror most settings-file keys. InstallKamoku has no
            /// line in the file that SetSettei writes, and none of the methods here read or fill
            /// this class.
            /// </summary>
            private string _UserID;
            private string _UserName;
            private string _UserPath;
            private string _NetworkPath;
            private string _LocalPath;
            private string _CurrentKyoka;
            private string _InstallKyoka;
            private string _InstallKamoku;

            public string UserID
            {
                get { return _UserID; }
                set { _UserID = value; }
            }
            public string UserName
            {
                get { return _UserName; }
                set { _UserName = value; }
            }
            public string UserPath
            {
                get { return _UserPath; }
                set { _UserPath = value; }
            }
            public string NetworkPath
            {
                get { return _NetworkPath; }
                set { _NetworkPath = value; }
            }
            public string LocalPath
            {
                get { return _LocalPath; }
                set { _LocalPath = value; }
            }
            public string CurrentKyoka
            {
                get { return _CurrentKyoka; }
                set { _CurrentKyoka = value; }
            }
            public string InstallKyoka
            {
                get { return _InstallKyoka; }
                set { _InstallKyoka = value; }
            }
            public string InstallKamoku
            {
                get { return _InstallKamoku; }
                set { _InstallKamoku = value; }
            }

        }

        //マイデータ削除
        public static void DellGridMydata(string strConnMy)
        {
            // Deletes GridTbl rows with id above 200000 and keeps all others. Like the other
            // delete methods, it opens its own connection and reports only SqlCeExceptions.
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();

                    //マイデータ削除
                    string strSQL;
                    strSQL = "DELETE FROM GridTbl WHERE (id > 200000)";
                    SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                    cmd1.ExecuteNonQuery();
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                    myCon.Close();
                }
            }
        }

        public static void DellMondaiMydata(string strConnMy)
        {
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();

                    //マイデータ削除
                    string strSQL;
                    // Rows with id of 200000 or less in questions are kept.
                    strSQL = "DELETE FROM questions WHERE (id > 200000)";
                    SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                    cmd1.ExecuteNonQuery();
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                    myCon.Close();
                }
            }
        }

        public static void DellPropertyMydata(string strConnMy)
        {
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();

                    //マイデータ削除
                    string strSQL;
                    // Filters on question_id rather than id, so it removes the property rows that
                    // belong to the questions DellMondaiMydata deletes.
                    strSQL= "DELETE FROM property_values WHERE (question_id > 200000)";
                    SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                    cmd1.ExecuteNonQuery();
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                    myCon.Close();
                }
            }
        }

        public static void DellPrintsMydata(string strConnMy)
        {
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();

                    //マイデータ削除
                    string strSQL;
                    // A prints row is removed if either condition holds: the my_flg marker matches
                    // or the id is above 200000.
                    strSQL = "DELETE FROM prints WHERE (my_flg = N'マイデータ') OR (id > 200000)";
                    SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                    cmd1.ExecuteNonQuery(); 
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                    myCon.Close();
                }
            }
        }

        public static void DellPrintListMydata(string strConnMy)
        {
            using (SqlCeConnection myCon = new SqlCeConnection(strConnMy))
            {
                try
                {
                    myCon.Open();

                    //マイデータ削除
                    string strSQL;
                    // The subquery uses the same filter as DellPrintsMydata. This method must run
                    // before that one, because once those prints rows are gone the subquery
                    // matches nothing and no print_list rows are deleted.
                    strSQL = "DELETE FROM print_list WHERE print_id in (SELECT id FROM prints WHERE (my_flg = N'マイデータ') OR (id > 200000))";
                    SqlCeCommand cmd1 = new SqlCeCommand(strSQL, myCon);
                    cmd1.ExecuteNonQuery();
                }
                catch (SqlCeException e1)
                {
                    MessageBox.Show(e1.Message);
                }
                finally
                {
                    myCon.Close();
                }
            }
        }

        //*******************************************************************
        //機能：ルートパスを取得する
        //
        //返り値：ルートフォルダ
        //*******************************************************************
        public static string ReadReg()
        {
            // Returns the DataPath string value from the HKLM key, opened read-only. If the key is
            // missing, rk is null and GetValue throws. If the value is not a string, the cast
            // throws. Either way the error is shown and "" is returned.
            string sVal = "";
            string subKeyPath = @"SOFTWARE\Sysavel";
            //Sysavel-TBたち
            string subVal = "DataPath";
            //ルートフォルダ
            //参照Keyを取得
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKeyPath, false);
                //"DataPath"の値が返される
                sVal = (string)rk.GetValue(subVal);
                //閉じる
                rk.Close();
            }

            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }

            return sVal;
        }


        //環境設定ファイルを取得する
        public static string GetSettei(string strFileName)
        {
            // Returns "" on success or the exception message on failure, so callers test for an
            // empty result. Properties set before a failure keep their new values.
            string str = "";
            string strRoot = GetSysavelRoot();

            string strPath;
            string strIn;
            string[] arrLine;
            string strFileName2;
            string[] arrLine2;

            //------------------------------------
            //環境設定ファイルを設定にコピーする

            //ファイルのフルパス
            strPath = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;

            try
            {

                //環境設定ファイル
                strIn = "";
                // The file is read as Shift_JIS, the same encoding SetSettei writes.
                using (StreamReader sr = new StreamReader(strPath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((strIn = sr.ReadLine()) != null)
                    {
                        if (strIn.Length > 0)
                        {
                            //ファイルの１行を「＝」で分割する
                            arrLine = strIn.Split('＝');
                            // Keys not listed here are ignored. Matching is exact and
                            // case-sensitive.
                            switch (arrLine[0])
                            {
                                case "UserID":
                                    Globals.ThisAddIn.UserID = arrLine[1].ToString();
                                    break;
                                case "UserName":
                                    Globals.ThisAddIn.UserName = arrLine[1].ToString();
                                    break;
                                case "UserPath":
                                    Globals.ThisAddIn.UserPath = arrLine[1].ToString();
                                    break;
                                case "NetworkPath":
                                    Globals.ThisAddIn.NetworkPath = arrLine[1].ToString();
                                    break;
                                case "LocalPath":
                                    // The LocalPath value in the file is not used; the property is
                                    // always reset to the current root.
                                    Globals.ThisAddIn.LocalPath = GetSysavelRoot(); ;
                                    break;
                                case "CurrentKyoka":
                                    Globals.ThisAddIn.CurrentKyokaID = arrLine[1].ToString();
                                    break;
                                case "InstallKyoka":
                                    Globals.ThisAddIn.InstallKyoka = arrLine[1].ToString();
                                    break;
                                case "PrintTemplate_M":
                                    Globals.ThisAddIn.PrintTemplate_M = arrLine[1].ToString();
                                    break;
                                case "PrintTemplate_S":
                                    Globals.ThisAddIn.PrintTemplate_S = arrLine[1].ToString();
                                    break;
                            }
                        }
                    }
                }

                //******************************

                //入力切替用利用者辞書の設定

                Globals.ThisAddIn.UsersDic.Clear();

                //ファイル
                strFileName2 = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID  + "\\Users.txt";

                // A missing Users.txt throws here, after the settings above were already applied.
                // Its message is returned.
                using (StreamReader sr2 = new StreamReader(strFileName2, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((strIn = sr2.ReadLine()) != null)
                    {
                        if (strIn.Length > 0)
                        {
                            //ファイルの１行を「|」で分割する
                            arrLine2 = strIn.Split('|');
                            Globals.ThisAddIn.UsersDic.Add(arrLine2[0], arrLine2[1]);
                        }
                    }
                }
            }

            catch (Exception e1)
            {
                str = e1.Message;
                return str;
            }
            return str;
        }


        //環境設定ファイルを設定にコピーする 校外・自己用
        public static string GetSettei2(string strFileName)
        {
            // Applies the same settings-file parsing as GetSettei, but does not touch Users.txt,
            // so the user dictionary keeps its current contents.
            string str = "";
            string strRoot = GetSysavelRoot();

            string strPath;
            string strIn;
            string[] arrLine;

            //------------------------------------
            //環境設定ファイルを設定にコピーする

            //ファイルのフルパス
            strPath = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;

            try
            {

                //環境設定ファイル
                strIn = "";
                using (StreamReader sr = new StreamReader(strPath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((strIn = sr.ReadLine()) != null)
                    {
                        if (strIn.Length > 0)
                        {
                            //ファイルの１行を「＝」で分割する
                            arrLine = strIn.Split('＝');
                            switch (arrLine[0])
                            {
                                case "UserID":
                                    Globals.ThisAddIn.UserID = arrLine[1].ToString();
                                    break;
                                case "UserName":
                                    Globals.ThisAddIn.UserName = arrLine[1].ToString();
                                    break;
                                case "UserPath":
                                    Globals.ThisAddIn.UserPath = arrLine[1].ToString();
                                    break;
                                case "NetworkPath":
                                    Globals.ThisAddIn.NetworkPath = arrLine[1].ToString();
                                    break;
                                case "LocalPath":
                                    Globals.ThisAddIn.LocalPath = GetSysavelRoot(); ;
                                    break;
                                case "CurrentKyoka":
                                    Globals.ThisAddIn.CurrentKyokaID = arrLine[1].ToString();
                                    break;
                                case "InstallKyoka":
                                    Globals.ThisAddIn.InstallKyoka = arrLine[1].ToString();
                                    break;
                                case "PrintTemplate_M":
                                    Globals.ThisAddIn.PrintTemplate_M = arrLine[1].ToString();
                                    break;
                                case "PrintTemplate_S":
                                    Globals.ThisAddIn.PrintTemplate_S = arrLine[1].ToString();
                                    break;
                            }
                        }
                    }
                }
            }
            catch(Exception e1)
            {
                str = e1.Message;
                return str;
            }
            return str;
        }


        //環境設定ファイルのパラメータを設定する
        public static string SetSettei(string strFileName)
        {
            // Writes the current shared settings to the local file, writes the user dictionary to
            // the local Users.txt, then copies both to NetworkPath. Returns "" on success or early
            // exit, and the exception message on failure.
            string str = "";
            string strRoot = GetSysavelRoot();

            string strPath;
            string strPath2;
            string strPath3;

            string NewPath;
            string NewFile;

            // With no UserID nothing is saved and "" is returned.
            if (Globals.ThisAddIn.UserID.Length == 0) return "";

            //------------------------------------
            //環境設定ファイルを設定にコピーする

            //ファイルのフルパス
            strPath = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;

            // A missing settings.txt is not recreated; the method returns "" without writing.
            // Other missing file names are created by the writer below.
            if (!System.IO.File.Exists(strPath))
            {

                if (strFileName == "settings.txt")
                {
                    return "";
                }
                
            }

            //ネットワークを含まないとき
            strPath2 = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;

            try
            {

                // Overwrites the file (append false) with nine key＝value lines in the format
                // GetSettei parses. For example, UserID T01 is written as "UserID＝T01".
                using (StreamWriter sw = new StreamWriter(strPath, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    sw.WriteLine("UserID＝" + Globals.ThisAddIn.UserID);
                    sw.WriteLine("UserName＝" + Globals.ThisAddIn.UserName);
                    sw.WriteLine("UserPath＝" + Globals.ThisAddIn.UserPath);
                    sw.WriteLine("NetworkPath＝" + Globals.ThisAddIn.NetworkPath);
                    // LocalPath is saved, but GetSettei replaces it with the current root when
                    // reading.
                    sw.WriteLine("LocalPath＝" + Globals.ThisAddIn.LocalPath);
                    sw.WriteLine("CurrentKyoka＝" + Globals.ThisAddIn.CurrentKyokaID);
                    sw.WriteLine("InstallKyoka＝" + Globals.ThisAddIn.InstallKyoka);
                    sw.WriteLine("PrintTemplate_M＝" + Globals.ThisAddIn.PrintTemplate_M);
                    sw.WriteLine("PrintTemplate_S＝" + Globals.ThisAddIn.PrintTemplate_S);
                }

                //****************************************************

                //入力切替用利用者辞書のファイル処理


                //ファイル(local)
                NewPath = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID + "\\Users.txt";

                //マシン名を取得
                NewFile = System.Environment.MachineName;

                // The network copy of Users.txt is named after the machine, for example
                // PC01_Users.txt, so several machines can save to the same school folder without
                // overwriting one another.
                strPath3 = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + NewFile + "_Users.txt";


                //ローカルパソコンに出力
                using (StreamWriter sw2 = new StreamWriter(NewPath, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    foreach (var value in Globals.ThisAddIn.UsersDic)
                    {
                        // Writes key|value lines, the format GetSettei splits on '|'.
                        sw2.WriteLine(value.Key + "|" + value.Value);
                    }
                }

                //******* COPY *******


                File.Copy(strPath, strPath2, true);

                //個人のファイルもコピー
                File.Copy(NewPath, strPath3, true);
            }

            catch (Exception e1)
            {
                str = e1.Message;
                return str;
            }
            return str;
        }



        //環境設定ファイルのパラメータを設定する (校外・自己用)
        public static string SetSettei2(string strFileName)
        {
            // Same as SetSettei without the Users.txt handling. It writes the settings file
            // locally and copies it to NetworkPath.
            string str = "";
            string strRoot = GetSysavelRoot();

            string strPath;
            string strPath2;

            if (Globals.ThisAddIn.UserID.Length == 0) return "";

            //------------------------------------
            //環境設定ファイルを設定にコピーする

            //ファイルのフルパス
            strPath = strRoot + "\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;

            if (!System.IO.File.Exists(strPath))
            {

                if (strFileName == "settings.txt")
                {
                    return "";
                }

            }

            //ネットワークを含まないとき
            strPath2 = Globals.ThisAddIn.NetworkPath + "\\SysavelDB\\" + Globals.ThisAddIn.CurrentGakkouID + "\\" + strFileName;
            try
            {

                using (StreamWriter sw = new StreamWriter(strPath, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    sw.WriteLine("UserID＝" + Globals.ThisAddIn.UserID);
                    sw.WriteLine("UserName＝" + Globals.ThisAddIn.UserName);
                    sw.WriteLine("UserPath＝" + Globals.ThisAddIn.UserPath);
                    sw.WriteLine("NetworkPath＝" + Globals.ThisAddIn.NetworkPath);
                    sw.WriteLine("LocalPath＝" + Globals.ThisAddIn.LocalPath);
                    sw.WriteLine("CurrentKyoka＝" + Globals.ThisAddIn.CurrentKyokaID);
                    sw.WriteLine("InstallKyoka＝" + Globals.ThisAddIn.InstallKyoka);
                    sw.WriteLine("PrintTemplate_M＝" + Globals.ThisAddIn.PrintTemplate_M);
                    sw.WriteLine("PrintTemplate_S＝" + Globals.ThisAddIn.PrintTemplate_S);
                }

                // Overwrites the network copy. A failure here returns the message after the local
                // file was already written.
                File.Copy(strPath, strPath2, true);
            }

            catch (Exception e1)
            {
                str = e1.Message;
                return str;
            }
            return str;
        }


        //フォルダのコピー
        public static void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite, ArrayList ExList)
        {
            // Recursively copies stSourcePath into stDestPath. Subfolders whose final name is in
            // ExList are skipped at any depth. If the destination already exists and bOverwrite is
            // false, files at this level are not copied, but subfolders are still visited with
            // overwrite true, so their files are always copied.
            try
            {
                // コピーするデータが格納された「入力」フォルダが出力先にもなければ、作成する。
                if (!Directory.Exists(stDestPath))
                {
                    Directory.CreateDirectory(stDestPath);
                    //  入力」フォルダの属性情報を出力フォルダにも付加する。
                    File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath) & ~FileAttributes.ReadOnly);
                    // A newly created folder is empty, so its files are always copied even if the
                    // caller passed false.
                    bOverwrite = true;
                }
                if (bOverwrite)
                {
                    //入力」フォルダにある全てのファイルをiFileNameIndexに格納して
                    string[] iFileIndex = Directory.GetFiles(stSourcePath);
                    int iFileNameIndex = 0;
                    int iTryCount = 0;
                    bool bError = false;
                    foreach (string stFile in Directory.GetFiles(stSourcePath))
                    {
                        // The test is Contains on the full path, so any file whose path includes
                        // that text is skipped.
                        if (!stFile.Contains("Thumbs.db"))
                        {
                            iFileNameIndex++;

                            //出力フォルダに「ファイル名」というファイルを作成し
                            string iDestFile = Path.Combine(stDestPath, Path.GetFileName(stFile));
                            //出力フォルダにコピー入力フォルダのファイルを上書きでコピーして、
                            //コピーが失敗した場合にはbError値をtrueとして返すようにする。
                            iTryCount = 0;
                            bError = false;
                            // Tries each copy up to six times with no pause. The count reaches 6
                            // after the sixth try, and 6 <= 5 ends the loop. A file that still
                            // fails is not reported here.
                            do
	                        {
                                try
                                {
                                    bError = false;
                                    File.Copy(stFile, iDestFile, true);
                                }
                                catch
                                {
                                    bError = true;
                                }
                                iTryCount++;
	                        } while ((iTryCount <= 5) && (bError != false));

                            //出力先にコピーしたファイルの属性情報を、入力フォルダにあるファイル属性情報にする。
                            FileAttributes iSourceAtt = File.GetAttributes(stFile);
                            // Builds the destination path by swapping the source folder prefix in
                            // the file path for the destination folder.
                            string stDestAtt = stFile.Replace(stSourcePath, stDestPath);
                            // The copied file gets the source attributes minus ReadOnly, so it can
                            // be overwritten on later runs.
                            File.SetAttributes(stDestAtt, iSourceAtt & ~FileAttributes.ReadOnly);
                        }
                    }
                }
                //入力フォルダにあるフォルダを、ディレクトリ「入力」から順にiChildFolderIndexに格納して、
                foreach (string stFolder in Directory.GetDirectories(stSourcePath))
                {
                        // Each recursive call has its own catch, so a failure inside one subfolder
                        // is shown and the loop moves on to the next sibling folder.
                        if (!IsExFolder(stFolder, ExList))
                        {

                            //出力フォルダに、フォルダ「ディレクトリ名」を作成し、
                            string stDestSundir = Path.Combine(stDestPath, Path.GetFileName(stFolder));
                            //変数ディレクトリ名に入力フォルダのディレクトリを上書きでコピーして
                            CopyDirectory(stFolder, stDestSundir, true, ExList);
                        }

                }

            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.Message);
            }
        }


        //フォルダのチェック
        public static bool IsExFolder(string inFolder,ArrayList ExList)
        {
            bool bn = false;
            // Takes the text after the last backslash. A path ending in a backslash gives an empty
            // name.
            string stFolder = inFolder.Substring(inFolder.LastIndexOf("\\") + 1);

            for (int i = 0; i < ExList.Count; i++)
            {
                // The comparison is exact and case-sensitive: "Temp" does not match "temp". An
                // ExList item that is not a string makes the cast throw.
                if (stFolder == (string)ExList[i])
                {
                    return true;
                }
            }
            return bn;

            
        }

        //ファイルのコピー
        private static void CopyAFile(string strSorce, string strDest)
        {
            //WordがREADONLYで作られるので出す
            try
            {
                // The target is overwritten, and then its ReadOnly flag is cleared using the
                // source's attributes. Any failure shows a message naming the source and is not
                // rethrown.
                File.Copy(strSorce, strDest, true);
                FileAttributes iSourceAtt = File.GetAttributes(strSorce);
                File.SetAttributes(strDest, iSourceAtt & ~FileAttributes.ReadOnly);
            }
            catch
            {
                MessageBox.Show(strSorce + " のコピーに失敗しました。");
            }
        }

        //ファイルのアクセス権を追加する
        public static void AddFileSecurity(string fileName, string account, FileSystemRights rights, AccessControlType controlType)
        {
            try
            {
                // Reads the file's ACL, adds an allow or deny rule for account, and writes the ACL
                // back. Every exception is swallowed, so the caller gets no sign of whether the
                // rule was applied.
                FileSecurity fSecurity = File.GetAccessControl(fileName);
                fSecurity.AddAccessRule(new FileSystemAccessRule(account, rights, controlType));
                File.SetAccessControl(fileName, fSecurity);
            }
            catch (Exception)
            {
            }
        }

        //半角から全角
        public static string HanToZen(string strHankaku)
        {
            // Replaces each ASCII digit 0–9 with its full-width form and leaves every other
            // character as it is. Example: "A12-3" becomes "A１２-３". Input is walked one UTF-16
            // unit at a time, so a surrogate pair passes through unchanged. Null input throws at
            // Length.
            string str = "";

            int iMax = 0;
            int i = 0;
            string strIn = "";

            iMax = strHankaku.Length;
            for (i = 0; i < iMax; i++)
            {
                strIn = strHankaku.Substring(i, 1);

                switch (strIn)
                {
                    case "0":
                        str = str + "０";
                        break;
                    case "1":
                        str = str + "１";
                        break;
                    case "2":
                        str = str + "２";
                        break;
                    case "3":
                        str = str + "３";
                        break;
                    case "4":
                        str = str + "４";
                        break;
                    case "5":
                        str = str + "５";
                        break;
                    case "6":
                        str = str + "６";
                        break;
                    case "7":
                        str = str + "７";
                        break;
                    case "8":
                        str = str + "８";
                        break;
                    case "9":
                        str = str + "９";
                        break;
                    default:
                        str = str + strIn;
                        break;

                }
            }
            // An empty input returns "".
            return str;
        }



    }


}
