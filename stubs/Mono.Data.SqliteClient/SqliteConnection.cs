/*
 * Stand-in for the old Mono SQLite client (Mono.Data.SqliteClient): a SqliteConnection of
 * Microsoft.Data.Sqlite that takes Mono's "URI=file:PATH" connection strings. The served package
 * does the real work.
 */
namespace Mono.Data.SqliteClient
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base(connectionString.Replace("URI=file:", "Data Source="))
        {
        }
    }
}
