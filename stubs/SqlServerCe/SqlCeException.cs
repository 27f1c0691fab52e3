// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: the one exception type the code catches; every provider error is wrapped in it.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception inner) : base(message, inner)
        {
        }

        internal static SqlCeException Wrap(Exception e)
        {
            return e as SqlCeException ?? new SqlCeException(e.Message, e);
        }
    }
}
