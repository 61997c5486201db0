// One client connection of the SQL Server stand-in (stubs/SqlServer): login, batches, RPCs, transactions.
using System.Buffers.Binary;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServer;

/// <summary>One client connection: pre-login, login, then SQL batches, RPCs and transactions.</summary>
public sealed class Session
{
    private const byte Done = 0xFD;

    private const byte DoneProc = 0xFE;

    private const byte DoneInProc = 0xFF;

    private readonly TcpClient _client;

    private readonly Database _database;

    private SqliteTransaction _transaction;

    private long _transactionId;

    private int _packetSize = 4096;

    public Session(TcpClient client, Database database)
    {
        _client = client;
        _database = database;
    }

    public void Run()
    {
        using var client = _client;
        using var connection = _database.Open();
        var stream = client.GetStream();
        while (Packets.Read(stream) is var (type, payload))
        {
            var response = new TdsWriter();
            try
            {
                switch (type)
                {
                    case 0x12: PreLogin(response); break;
                    case 0x10: Login(response, payload); break;
                    case 0x01: Batch(response, connection, payload); break;
                    case 0x03: Rpc(response, connection, payload); break;
                    case 0x0E: Transaction(response, connection, payload); break;
                    case 0x06: response.Done(Done, 0x20, 0); break;
                    default: throw new SqlError(50000, $"The stand-in does not take TDS messages of type 0x{type:X2}.");
                }
            }
            catch (SqlError error)
            {
                response = new TdsWriter().Error(error).Done(type == 0x03 ? DoneProc : Done, 0x02, 0);
            }

            Packets.Write(stream, 0x04, response.ToArray(), _packetSize);
        }

        _transaction?.Dispose();
    }

    /// <summary>Version 11.0, and no encryption: the client goes on without TLS.</summary>
    private static void PreLogin(TdsWriter response)
    {
        byte[][] options = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        var offset = options.Length * 5 + 1;
        for (var i = 0; i < options.Length; i++)
        {
            response.Byte((byte)i).Bytes(BigEndian(offset)).Bytes(BigEndian(options[i].Length));
            offset += options[i].Length;
        }

        response.Byte(0xFF);
        foreach (var option in options)
        {
            response.Bytes(option);
        }
    }

    /// <summary>Takes any user and password; answers with the client's own TDS version.</summary>
    private void Login(TdsWriter response, byte[] payload)
    {
        var tdsVersion = BinaryPrimitives.ReadUInt32LittleEndian(payload.AsSpan(4));
        var packetSize = BinaryPrimitives.ReadInt32LittleEndian(payload.AsSpan(8));
        var databaseOffset = BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(68));
        var databaseLength = BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(70));
        var databaseName = Encoding.Unicode.GetString(payload, databaseOffset, databaseLength * 2);
        var newPacketSize = packetSize > 512 ? packetSize : 4096;

        response.EnvChange(1, databaseName.Length > 0 ? databaseName : "master", "master")
            .Token(0xE3, w => w.Byte(7).Byte(5).Bytes(TdsWriter.Collation).Byte(0))
            .EnvChange(2, "us_english", "")
            .EnvChange(4, newPacketSize.ToString(CultureInfo.InvariantCulture), "4096")
            .Token(0xAD, w =>
            {
                var version = new byte[4];
                BinaryPrimitives.WriteUInt32BigEndian(version, tdsVersion);
                w.Byte(1).Bytes(version).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            })
            .Done(Done, 0, 0);
        _packetSize = newPacketSize;
    }

    private void Batch(TdsWriter response, SqliteConnection connection, byte[] payload)
    {
        var start = SkipAllHeaders(payload);
        var text = Encoding.Unicode.GetString(payload, start, payload.Length - start);
        var results = Database.Execute(connection, _transaction, text, new Dictionary<string, object>(), out var affected);
        foreach (var result in results)
        {
            response.Results(result, Done);
        }

        response.Done(Done, affected > 0 ? 0x10 : 0, Math.Max(affected, 0));
    }

    /// <summary>sp_executesql, or a procedure of the schema by name.</summary>
    private void Rpc(TdsWriter response, SqliteConnection connection, byte[] payload)
    {
        var reader = new TdsReader(payload, SkipAllHeaders(payload));
        var nameLength = reader.UShort();
        var name = nameLength == 0xFFFF ? (reader.UShort() == 10 ? "sp_executesql" : "") : reader.Chars(nameLength);
        name = name.Replace("[", "").Replace("]", "");
        name = name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase) ? name[4..] : name;
        reader.UShort();
        var arguments = new List<(string Name, object Value)>();
        while (!reader.End && reader.Peek() != 0x80 && reader.Peek() != 0xFF)
        {
            var argumentName = reader.BVarChar().TrimStart('@');
            reader.Byte();
            arguments.Add((argumentName, reader.TypedValue()));
        }

        string text;
        var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            text = (string)arguments[0].Value;
            foreach (var argument in arguments.Skip(2))
            {
                parameters[argument.Name] = argument.Value;
            }
        }
        else if (_database.Procedures.TryGetValue(name, out var procedure))
        {
            text = procedure.Body;
            for (var i = 0; i < procedure.Parameters.Count; i++)
            {
                var (parameterName, parameterType) = procedure.Parameters[i];
                var match = arguments.FindIndex(a => ("@" + a.Name).Equals(parameterName, StringComparison.OrdinalIgnoreCase));
                var value = match >= 0 ? arguments[match].Value : i < arguments.Count && arguments[i].Name.Length == 0 ? arguments[i].Value : null;
                parameters[parameterName.TrimStart('@')] = Convert(value, parameterType);
            }
        }
        else
        {
            throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        }

        var results = Database.Execute(connection, _transaction, text, parameters, out var affected);
        foreach (var result in results)
        {
            response.Results(result, DoneInProc);
        }

        if (affected > 0)
        {
            response.Done(DoneInProc, 0x11, affected);
        }

        response.Byte(0x79).Int(0).Done(DoneProc, 0, 0);
    }

    private void Transaction(TdsWriter response, SqliteConnection connection, byte[] payload)
    {
        var request = BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(SkipAllHeaders(payload)));
        var descriptor = BitConverter.GetBytes(_transactionId);
        switch (request)
        {
            case 5:
                _transaction = connection.BeginTransaction();
                descriptor = BitConverter.GetBytes(++_transactionId);
                response.Token(0xE3, w => w.Byte(8).Byte(8).Bytes(descriptor).Byte(0));
                break;
            case 7:
            case 8:
                if (request == 7) _transaction?.Commit();
                else _transaction?.Rollback();
                _transaction?.Dispose();
                _transaction = null;
                response.Token(0xE3, w => w.Byte((byte)(request == 7 ? 9 : 10)).Byte(0).Byte(8).Bytes(descriptor));
                break;
            default:
                throw new SqlError(50000, $"The stand-in does not take transaction requests of type {request}.");
        }

        response.Done(Done, 0, 0);
    }

    /// <summary>A procedure argument in the parameter's declared type, as SQL Server converts it.</summary>
    private static object Convert(object value, string type)
    {
        if (value == null || !type.Contains("int", StringComparison.OrdinalIgnoreCase) || value is long)
        {
            return value;
        }

        if (long.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
        {
            return number;
        }

        throw new SqlError(8114, $"Error converting data type nvarchar to {type}.");
    }

    private static int SkipAllHeaders(byte[] payload) => BinaryPrimitives.ReadInt32LittleEndian(payload);

    private static byte[] BigEndian(int value) => new[] { (byte)(value >> 8), (byte)value };
}
