// The stand-in's database (part of stubs/SqlServer): SQLite with the schema's procedures and the T-SQL rewrite.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

/// <summary>A result set as it is sent: column names, their SQL Server types, and the rows.</summary>
public sealed class ResultSet
{
    public List<string> Names { get; } = new();

    public List<string> Types { get; } = new();

    public List<object[]> Rows { get; } = new();
}

/// <summary>A stored procedure of the schema: its parameters with their T-SQL types, and its body.</summary>
public sealed class Procedure
{
    public List<(string Name, string Type)> Parameters { get; } = new();

    public string Body { get; set; }
}

/// <summary>A T-SQL error that goes back to the client as a TDS error.</summary>
public sealed class SqlError : Exception
{
    public SqlError(int number, string message) : base(message) => Number = number;

    public int Number { get; }
}

/// <summary>
/// The SQLite database behind the stand-in, with the schema's procedures and the T-SQL to SQLite
/// rewrite.
/// </summary>
public sealed class Database
{
    private static readonly Regex ProcedurePattern = new(
        @"^(?:\s*--[^\n]*)*\s*CREATE\s+PROC(?:EDURE)?\s+(?:(?:\[dbo\]|dbo)\.)?\[?(\w+)\]?(.*?)\bAS\b\s*(?:BEGIN\b(.*)\bEND|(.*))\s*$",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);

    private static readonly Regex ParameterPattern = new(@"(@\w+)\s+(\w+)", RegexOptions.IgnoreCase);

    private static readonly Regex MergePattern = new(
        @"\bMERGE\s+(?<table>\S+)\s+USING\s*\(\s*VALUES\s*(?<rows>.*?)\)\s*AS\s+(?<alias>\w+)\s*\((?<columns>[^)]*)\)\s*ON\s+1\s*=\s*0\s+"
        + @"WHEN\s+NOT\s+MATCHED\s+THEN\s+INSERT\s*(?<insert>\([^)]*\))\s*VALUES\s*\((?<values>[^)]*)\)\s*OUTPUT\s+(?<output>.*?)\s+INTO\s+(?<into>\w+)\s*;",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);

    private readonly string _connectionString;

    public Database(string path)
    {
        File.Delete(path);
        _connectionString = new SqliteConnectionStringBuilder { DataSource = path, ForeignKeys = true, Pooling = false }.ToString();
    }

    public Dictionary<string, Procedure> Procedures { get; } = new(StringComparer.OrdinalIgnoreCase);

    public SqliteConnection Open()
    {
        var connection = new SqliteConnection(_connectionString);
        connection.Open();
        return connection;
    }

    /// <summary>Runs the schema batch by batch (split at GO); procedures are kept, not run.</summary>
    public void Load(string schema)
    {
        using var connection = Open();
        Execute(connection, null, "PRAGMA journal_mode=WAL", new Dictionary<string, object>(), out _);
        foreach (var batch in Regex.Split(schema, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            var procedure = ProcedurePattern.Match(batch);
            if (procedure.Success)
            {
                var entry = new Procedure { Body = procedure.Groups[3].Success ? procedure.Groups[3].Value : procedure.Groups[4].Value };
                foreach (Match parameter in ParameterPattern.Matches(procedure.Groups[2].Value))
                {
                    entry.Parameters.Add((parameter.Groups[1].Value, parameter.Groups[2].Value));
                }

                Procedures[procedure.Groups[1].Value] = entry;
            }
            else if (!string.IsNullOrWhiteSpace(batch))
            {
                Execute(connection, null, batch, new Dictionary<string, object>(), out _);
            }
        }
    }

    /// <summary>
    /// Runs T-SQL on the connection with named parameters (without their @) and returns every
    /// result set it gives.
    /// </summary>
    public static List<ResultSet> Execute(SqliteConnection connection, SqliteTransaction transaction, string tsql,
        IDictionary<string, object> parameters, out int recordsAffected)
    {
        using var command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = ToSqlite(tsql);
        foreach (var parameter in parameters)
        {
            command.Parameters.AddWithValue("@" + parameter.Key.ToLowerInvariant(), ToSqliteValue(parameter.Value));
        }

        var results = new List<ResultSet>();
        try
        {
            using var reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0)
                {
                    continue;
                }

                var result = new ResultSet();
                var declared = new string[reader.FieldCount];
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    result.Names.Add(reader.GetName(i));
                    declared[i] = reader.GetDataTypeName(i).ToLowerInvariant();
                }

                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (var i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }

                    result.Rows.Add(row);
                }

                for (var i = 0; i < declared.Length; i++)
                {
                    result.Types.Add(SqlServerType(declared[i], result.Rows.Select(r => r[i]).Where(v => v != null).ToList()));
                }

                results.Add(result);
            }
            while (reader.NextResult());

            recordsAffected = reader.RecordsAffected;
        }
        catch (SqliteException e)
        {
            throw new SqlError(e.SqliteExtendedErrorCode switch
            {
                1555 or 2067 => 2627, // primary key or unique constraint
                787 => 547, // foreign key constraint
                _ => 50000
            }, e.Message);
        }

        return results;
    }

    /// <summary>
    /// The light rewrite: [names], N'text', dbo., SET options, @@ROWCOUNT, scope_identity(),
    /// getdate(), TOP(n), table variables, EF Core's batched insert (MERGE), and in DDL identity,
    /// (max) and (NON)CLUSTERED. Parameter names are made lower case, as T-SQL compares them
    /// without case.
    /// </summary>
    public static string ToSqlite(string tsql)
    {
        var sql = Regex.Replace(tsql, @"\[([^\]]*)\]", "\"$1\"");
        sql = Regex.Replace(sql, @"(?<!\w)N'", "'");
        sql = Regex.Replace(sql, @"(\bdbo|""dbo"")\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bSET\s+\w+\s+(ON|OFF)\b\s*;?", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"@@ROWCOUNT", "changes()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bscope_identity\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bgetdate\(\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\b(NON)?CLUSTERED\b|\(max\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"@(\w+)", m => "@" + m.Groups[1].Value.ToLowerInvariant());
        foreach (Match table in Regex.Matches(sql, @"\bDECLARE\s+@(\w+)\s+TABLE\b", RegexOptions.IgnoreCase))
        {
            sql = Regex.Replace(sql, "@" + table.Groups[1].Value + @"\b", table.Groups[1].Value);
        }

        sql = Regex.Replace(sql, @"\bDECLARE\s+(\w+)\s+TABLE\b", "DROP TABLE IF EXISTS temp.$1; CREATE TEMP TABLE $1", RegexOptions.IgnoreCase);
        sql = MergePattern.Replace(sql, Merge);
        Match top;
        while ((top = Regex.Match(sql, @"\bTOP\s*\(\s*([^)]+?)\s*\)|\bTOP\s+(\d+)", RegexOptions.IgnoreCase)).Success)
        {
            // The limit goes at the end of the query that holds TOP: where its parenthesis
            // closes, at a semicolon, or at the end of the text.
            var end = top.Index + top.Length;
            for (var depth = 0; end < sql.Length; end++)
            {
                if (sql[end] == '(') depth++;
                else if (sql[end] == ')' && depth-- == 0) break;
                else if (sql[end] == ';' && depth == 0) break;
            }

            var limit = top.Groups[1].Success ? top.Groups[1].Value : top.Groups[2].Value;
            sql = sql[..top.Index] + sql[(top.Index + top.Length)..end] + " LIMIT " + limit + " " + sql[end..];
        }

        return sql;
    }

    /// <summary>
    /// MERGE ... USING (VALUES rows) AS i (columns) ON 1=0 WHEN NOT MATCHED THEN INSERT ... OUTPUT
    /// ... INTO a table variable: every row is inserted, so each becomes an INSERT, followed by an
    /// INSERT of its OUTPUT columns, read from the row just inserted, into the table variable.
    /// </summary>
    private static string Merge(Match merge)
    {
        var table = merge.Groups["table"].Value;
        var columns = merge.Groups["columns"].Value.Split(',');
        var output = Regex.Replace(merge.Groups["output"].Value, @"\bINSERTED\.", table + ".", RegexOptions.IgnoreCase);
        var text = new StringBuilder();
        foreach (Match row in Regex.Matches(merge.Groups["rows"].Value, @"\(([^()]*)\)"))
        {
            var values = row.Groups[1].Value.Split(',').Select((value, i) => value.Trim() + " AS " + columns[i].Trim());
            var source = $"(SELECT {string.Join(", ", values)}) AS {merge.Groups["alias"].Value}";
            text.Append($"INSERT INTO {table} {merge.Groups["insert"].Value} SELECT {merge.Groups["values"].Value} FROM {source};\n");
            text.Append($"INSERT INTO {merge.Groups["into"].Value} SELECT {output} FROM {table}, {source} WHERE {table}.rowid = last_insert_rowid();\n");
        }

        return text.ToString();
    }

    /// <summary>What SQLite stores for a value that came in a TDS request.</summary>
    public static object ToSqliteValue(object value) => value switch
    {
        null => DBNull.Value,
        bool b => b ? 1L : 0L,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        _ => value
    };

    /// <summary>
    /// The SQL Server type a column is sent as: the declared type of a table column, else one
    /// that fits the values of an expression.
    /// </summary>
    private static string SqlServerType(string declared, List<object> values)
    {
        switch (declared)
        {
            case "bit":
            case "tinyint":
            case "int":
            case "datetime":
            case "varchar":
            case "nvarchar":
            case "varbinary":
                return declared;
        }

        return values.FirstOrDefault() switch
        {
            long => "int",
            byte[] => "varbinary",
            _ => "nvarchar"
        };
    }
}
