// Stand-in for SQL Server, which can't be had here: a TDS 7.4 server on 127.0.0.1 (no TLS) that
// keeps its data in SQLite. It loads a T-SQL schema (tables and procedures), runs the procedures
// by RPC and runs sp_executesql and SQL batches after a light T-SQL to SQLite rewrite.
// Usage: SqlServer <schema.sql> <database file> [port]
using System.Net;
using System.Net.Sockets;

namespace SqlServer;

public static class Program
{
    public static void Main(string[] args)
    {
        var schemaPath = args[0];
        var databasePath = args[1];
        var port = args.Length > 2 ? int.Parse(args[2]) : 1433;

        var database = new Database(databasePath);
        database.Load(File.ReadAllText(schemaPath));

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, data in {databasePath}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, database).Run()) { IsBackground = true }.Start();
        }
    }
}
