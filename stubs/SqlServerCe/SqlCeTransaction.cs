// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: commands on the connection join its open transaction by themselves.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Unlike SQL Server Compact's class, this one is not a DbTransaction and has no Dispose;
    /// Commit detaches it only on success, Rollback always.
    /// </summary>
    public class SqlCeTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public void Commit()
        {
            try
            {
                Inner.Commit();
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
            End();
        }

        public void Rollback()
        {
            try
            {
                Inner.Rollback();
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
            finally
            {
                End();
            }
        }

        private void End()
        {
            if (connection.Transaction == this)
                connection.Transaction = null;
        }
    }
}
