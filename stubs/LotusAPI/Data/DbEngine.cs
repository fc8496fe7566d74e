// Stand-in for LotusAPI.Data's database engines: one per dialect over the real ADO.NET providers,
// with SqlKata's compilers for quoting and row limits.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using MySqlConnector;
using SqlKata.Compilers;

namespace LotusAPI.Data
{
    /// <summary>
    /// One open connection and the catalog queries of its dialect; names are passed to the
    /// catalog queries as the parameter @name.
    /// </summary>
    public abstract class DbEngine : IDisposable
    {
        private readonly DbConnection _connection;
        private readonly Compiler _compiler;

        protected DbEngine(DbConnection connection, Compiler compiler)
        {
            _connection = connection;
            _compiler = compiler;
            _connection.Open();
        }

        protected abstract string DatabasesSql { get; }
        protected abstract string TablesSql { get; }
        protected abstract string ViewsSql { get; }
        protected abstract string ColumnsSql { get; }
        protected abstract string SourceSql { get; }

        public List<string> GetDatabases() => ReadColumn(DatabasesSql, null);

        public List<string> GetTables() => ReadColumn(TablesSql, null);

        public List<string> GetViews() => ReadColumn(ViewsSql, null);

        public List<string> GetTableColumns(string table) => ReadColumn(ColumnsSql, table);

        /// <summary>
        /// The SQL that defines the view (or, on SQLite, the table); "" when there is none.
        /// </summary>
        public string GetViewSource(string name)
        {
            var rows = ReadColumn(SourceSql, name);
            return rows.Count > 0 ? rows[0] : "";
        }

        /// <summary>
        /// The name quoted for this dialect, e.g. "a"."b" on SQLite, `a`.`b` on MySQL, [a].[b] on MSSQL.
        /// </summary>
        public string FormatIdentifier(string name) => _compiler.Wrap(name);

        public QueryEngine NewQuery() => new QueryEngine(_compiler);

        public async Task<DbDataReader> ExecuteReaderAsync(string sql)
        {
            var cmd = _connection.CreateCommand();
            cmd.CommandText = sql;
            return await cmd.ExecuteReaderAsync();
        }

        private List<string> ReadColumn(string sql, string name)
        {
            var list = new List<string>();
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandText = sql;
                if (name != null)
                {
                    var p = cmd.CreateParameter();
                    p.ParameterName = "@name";
                    p.Value = name;
                    cmd.Parameters.Add(p);
                }
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(reader.IsDBNull(0) ? "" : Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
            return list;
        }

        public void Dispose() => _connection.Dispose();
    }

    public class SqliteEngine : DbEngine
    {
        public SqliteEngine(DbConInfo con) : base(new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = con.Host }.ToString()), new SqliteCompiler())
        {
        }

        protected override string DatabasesSql => "SELECT name FROM pragma_database_list";
        protected override string TablesSql => "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name";
        protected override string ViewsSql => "SELECT name FROM sqlite_master WHERE type = 'view' ORDER BY name";
        protected override string ColumnsSql => "SELECT name FROM pragma_table_info(@name)";
        protected override string SourceSql => "SELECT sql FROM sqlite_master WHERE name = @name";
    }

    public class MySqlEngine : DbEngine
    {
        public MySqlEngine(DbConInfo con) : base(new MySqlConnection(new MySqlConnectionStringBuilder { Server = con.Host, UserID = con.User, Password = con.Password, Database = con.Database }.ToString()), new MySqlCompiler())
        {
        }

        protected override string DatabasesSql => "SHOW DATABASES";
        protected override string TablesSql => "SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME";
        protected override string ViewsSql => "SELECT TABLE_NAME FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE() ORDER BY TABLE_NAME";
        protected override string ColumnsSql => "SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @name ORDER BY ORDINAL_POSITION";
        protected override string SourceSql => "SELECT VIEW_DEFINITION FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @name";
    }

    public class MsSqlEngine : DbEngine
    {
        public MsSqlEngine(DbConInfo con) : base(new SqlConnection(new SqlConnectionStringBuilder { DataSource = con.Host, UserID = con.User, Password = con.Password, InitialCatalog = con.Database }.ToString()), new SqlServerCompiler())
        {
        }

        protected override string DatabasesSql => "SELECT name FROM sys.databases ORDER BY name";
        protected override string TablesSql => "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME";
        protected override string ViewsSql => "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.VIEWS ORDER BY TABLE_NAME";
        protected override string ColumnsSql => "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @name ORDER BY ORDINAL_POSITION";
        protected override string SourceSql => "SELECT OBJECT_DEFINITION(OBJECT_ID(@name))";
    }
}
