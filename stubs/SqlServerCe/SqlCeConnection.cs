// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: the .sdf file is a SQLite file.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;
        internal SqlCeTransaction Transaction;

        // "Data Source=<path>;Password=;Persist Security Info=False": only Data Source is kept.
        // FailIfMissing: a missing file is an error and no file is made. No pooling, since the
        // files are copied while closed. WAL lets a second connection write while this one
        // holds a (reading) transaction.
        public SqlCeConnection(string connectionString)
        {
            string path = "";
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = part.Substring(eq + 1).Trim().Replace('\\', '/');
            }
            Inner = new SqliteConnection("Data Source=" + path + ";Pooling=False;FailIfMissing=True;Journal Mode=WAL");
        }

        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }

        // A deferred BEGIN (ReadCommitted): the transaction takes the write lock only when it writes.
        public SqlCeTransaction BeginTransaction()
        {
            try
            {
                Transaction = new SqlCeTransaction(this, Inner.BeginTransaction(IsolationLevel.ReadCommitted));
                return Transaction;
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }

        public void Close()
        {
            Transaction = null;
            Inner.Close();
        }

        public void Dispose()
        {
            Close();
            Inner.Dispose();
        }
    }
}
