// Stand-in for LotusAPI.Data's connection settings: the saved connections are kept in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace LotusAPI.Data
{
    public enum SqlDialect
    {
        SQLite,
        MSSQL,
        MySQL
    }

    public class DbConInfo
    {
        /// <summary>
        /// The file that LoadConList reads and SaveConList writes.
        /// </summary>
        public static string ConListFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LotusAPI", "DbConnections.json");

        public static List<DbConInfo> ConnectionList { get; private set; } = new List<DbConInfo>();

        public SqlDialect Dialect { get; set; } = SqlDialect.SQLite;

        /// <summary>
        /// The server, or the database file for SQLite.
        /// </summary>
        public string Host { get; set; } = "";
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
        public string Database { get; set; } = "";
        public string Comment { get; set; } = "";

        /// <summary>
        /// Replaces ConnectionList with the saved list; no file gives an empty list.
        /// </summary>
        public static void LoadConList()
        {
            ConnectionList = File.Exists(ConListFile)
                ? JsonConvert.DeserializeObject<List<DbConInfo>>(File.ReadAllText(ConListFile)) ?? new List<DbConInfo>()
                : new List<DbConInfo>();
        }

        public static void SaveConList()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ConListFile)));
            File.WriteAllText(ConListFile, JsonConvert.SerializeObject(ConnectionList, Formatting.Indented));
        }

        /// <summary>
        /// Opens a connection with these settings; throws when the database can't be reached.
        /// </summary>
        public DbEngine CreateEngine()
        {
            switch (Dialect)
            {
                case SqlDialect.MSSQL: return new MsSqlEngine(this);
                case SqlDialect.MySQL: return new MySqlEngine(this);
                default: return new SqliteEngine(this);
            }
        }

        public override string ToString() => Dialect == SqlDialect.SQLite ? $"[{Dialect}] {Host}" : $"[{Dialect}] {User}@{Host}/{Database}";
    }
}
