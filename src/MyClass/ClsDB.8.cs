using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace CalriTix.MyClass
{
    public sealed partial class ClsDB
    {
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
    }
}
