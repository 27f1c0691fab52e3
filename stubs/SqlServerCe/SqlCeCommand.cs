// Stand-in (replacement) for SQL Server Compact (System.Data.SqlServerCe), working over SQLite
// through Mono.Data.Sqlite: each run makes one SQLite command and disposes of it at once.
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        private readonly string commandText;
        internal readonly SqlCeConnection Connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.commandText = commandText;
            Connection = connection;
            Parameters = new SqlCeParameterCollection();
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand command = Create())
                    return command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }

        // The first column of the first row, read as Fill reads it; null when there is no row.
        public object ExecuteScalar()
        {
            try
            {
                using (SqliteCommand command = Create())
                using (SqliteDataReader reader = command.ExecuteReader())
                    return reader.Read() ? ReadValue(reader, 0) : null;
            }
            catch (Exception e)
            {
                throw SqlCeException.Wrap(e);
            }
        }

        public void Dispose()
        {
        }

        // The command joins the connection's open transaction.
        internal SqliteCommand Create()
        {
            SqliteCommand command = new SqliteCommand(DropUnicodePrefix(commandText), Connection.Inner);
            if (Connection.Transaction != null)
                command.Transaction = Connection.Transaction.Inner;
            foreach (SqlCeParameter p in Parameters.Items)
                command.Parameters.Add(new SqliteParameter(p.Name, p.Value));
            return command;
        }

        // N'...' becomes '...'. An N that ends a word, or stands inside quotes or brackets, stays.
        private static string DropUnicodePrefix(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            char close = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (close != '\0')
                {
                    if (c == close)
                        close = '\0';
                }
                else if (c == '\'' || c == '"')
                {
                    close = c;
                }
                else if (c == '[')
                {
                    close = ']';
                }
                else if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''
                    && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || "_@#$".IndexOf(sql[i - 1]) >= 0)))
                {
                    continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        // Values as SQL Server Compact gives them: Int32 where SQLite gives Int64. A datetime
        // column holding text that is not ISO (DateTime.ToString() of the current culture) is
        // parsed in the current culture, or else given as the text.
        internal static object ReadValue(SqliteDataReader reader, int i)
        {
            object value;
            try
            {
                value = reader.GetValue(i);
            }
            catch (FormatException)
            {
                string text = reader.GetString(i);
                DateTime date;
                value = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date : text;
            }
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                value = (int)(long)value;
            return value;
        }
    }
}
