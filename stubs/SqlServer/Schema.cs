// Part of the SQL Server stand-in: the declared column types of the SQLite database, which
// decide the TDS types sent to the client.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public enum SqlKind { Int, BigInt, Bit, Guid, DateTime, Decimal, Float, Real, NVarChar, Binary }

    public class SqlType
    {
        public SqlKind Kind;
        public int Length = 4000;
        public byte Precision = 18;
        public byte Scale = 4;

        public static SqlType FromDeclared(string declared)
        {
            string type = (declared ?? "").Trim().ToLowerInvariant();
            Match m = Regex.Match(type, @"^(decimal|numeric)\s*\(\s*(\d+)\s*(?:,\s*(\d+))?\s*\)");
            if (m.Success)
                return new SqlType { Kind = SqlKind.Decimal, Precision = byte.Parse(m.Groups[2].Value), Scale = m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0 };
            if (type.StartsWith("varbinary")) return new SqlType { Kind = SqlKind.Binary };
            // char, varchar, nchar and nvarchar with a length all become nvarchar of that length
            // here, unlike SQL Server, which keeps fixed-length and non-Unicode types apart.
            m = Regex.Match(type, @"^n?(var)?char\s*\(\s*(\d+)\s*\)");
            if (m.Success)
                return new SqlType { Kind = SqlKind.NVarChar, Length = int.Parse(m.Groups[2].Value) };
            if (type == "int" || type == "integer") return new SqlType { Kind = SqlKind.Int };
            if (type == "bit") return new SqlType { Kind = SqlKind.Bit };
            if (type == "uniqueidentifier") return new SqlType { Kind = SqlKind.Guid };
            if (type == "datetime") return new SqlType { Kind = SqlKind.DateTime };
            // A bare decimal gets scale 4 here, whereas SQL Server treats decimal without
            // arguments as decimal(18,0).
            if (type == "decimal") return new SqlType { Kind = SqlKind.Decimal };
            if (type == "float") return new SqlType { Kind = SqlKind.Float };
            if (type == "real") return new SqlType { Kind = SqlKind.Real };
            // Any other declared type, such as bigint, smallint, date or nvarchar(max), is
            // reported as nvarchar(4000) here, whereas SQL Server reports each column with its own
            // type.
            return new SqlType { Kind = SqlKind.NVarChar };
        }

        public bool IsText
        {
            get { return Kind == SqlKind.NVarChar; }
        }
    }

    public class SchemaColumn
    {
        public string Name;
        public SqlType Type;
        public bool NotNull;
        public bool Key;
        public bool Identity;
    }

    public class Schema
    {
        private readonly Dictionary<string, Dictionary<string, SchemaColumn>> tables = new Dictionary<string, Dictionary<string, SchemaColumn>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SqlType> columnsByName = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);

        public static Schema Read(string connectionString)
        {
            Schema schema = new Schema();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                List<string> names = new List<string>();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
                    using (SqliteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            names.Add(reader.GetString(0));
                }
                foreach (string name in names)
                {
                    Dictionary<string, SchemaColumn> columns = new Dictionary<string, SchemaColumn>(StringComparer.OrdinalIgnoreCase);
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "PRAGMA table_info(\"" + name + "\")";
                        using (SqliteDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                            {
                                string declared = reader.GetString(2);
                                bool key = reader.GetInt64(5) > 0;
                                SchemaColumn column = new SchemaColumn
                                {
                                    Name = reader.GetString(1),
                                    Type = SqlType.FromDeclared(declared),
                                    Key = key,
                                    NotNull = key || reader.GetInt64(3) != 0,
                                    // int IDENTITY(1,1) is created as an INTEGER PRIMARY KEY
                                    Identity = key && declared == "INTEGER",
                                };
                                columns[column.Name] = column;
                                if (!schema.columnsByName.ContainsKey(column.Name))
                                    schema.columnsByName[column.Name] = column.Type;
                            }
                    }
                    schema.tables[name] = columns;
                }
            }
            return schema;
        }

        public SchemaColumn Find(string table, string column)
        {
            Dictionary<string, SchemaColumn> columns;
            SchemaColumn found;
            if (table != null && column != null && tables.TryGetValue(table, out columns) && columns.TryGetValue(column, out found))
                return found;
            return null;
        }

        // the type of a column named in an expression, from any table that has it
        public SqlType TypeOfColumnName(string column)
        {
            SqlType type;
            return columnsByName.TryGetValue(column, out type) ? type : null;
        }
    }
}
