// The TDS wire format of the SQL Server stand-in (stubs/SqlServer): packets, request reader, response writer.
using System.Buffers.Binary;
using System.Text;

namespace SqlServer;

/// <summary>TDS packets: a message is read whole and written in packets of the agreed size.</summary>
public static class Packets
{
    public static (byte Type, byte[] Payload)? Read(Stream stream)
    {
        var payload = new MemoryStream();
        var header = new byte[8];
        byte type;
        do
        {
            if (!ReadExactly(stream, header))
            {
                return null;
            }

            type = header[0];
            var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(stream, body))
            {
                return null;
            }

            payload.Write(body);
        }
        while ((header[1] & 0x01) == 0);

        return (type, payload.ToArray());
    }

    public static void Write(Stream stream, byte type, byte[] payload, int packetSize)
    {
        var offset = 0;
        byte id = 1;
        do
        {
            var length = Math.Min(packetSize - 8, payload.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = type;
            packet[1] = (byte)(offset + length == payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = id++;
            Array.Copy(payload, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        }
        while (offset < payload.Length);
    }

    private static bool ReadExactly(Stream stream, byte[] buffer)
    {
        try
        {
            stream.ReadExactly(buffer);
            return true;
        }
        catch (Exception e) when (e is EndOfStreamException or IOException)
        {
            return false;
        }
    }
}

/// <summary>Reads the little-endian fields and typed values of a request.</summary>
public sealed class TdsReader
{
    private readonly byte[] _data;

    public TdsReader(byte[] data, int position)
    {
        _data = data;
        Position = position;
    }

    public int Position { get; private set; }

    public bool End => Position >= _data.Length;

    public byte Peek() => _data[Position];

    public byte Byte() => _data[Position++];

    public ushort UShort() => BinaryPrimitives.ReadUInt16LittleEndian(Take(2));

    public int Int() => BinaryPrimitives.ReadInt32LittleEndian(Take(4));

    public ReadOnlySpan<byte> Take(int count)
    {
        var span = _data.AsSpan(Position, count);
        Position += count;
        return span;
    }

    public string Chars(int count) => Encoding.Unicode.GetString(Take(count * 2));

    public string BVarChar() => Chars(Byte());

    /// <summary>TYPE_INFO followed by its value, as a CLR value (null for NULL).</summary>
    public object TypedValue()
    {
        var type = Byte();
        switch (type)
        {
            case 0x1F: return null;
            case 0x26: case 0x68: case 0x6D: case 0x6F:
            {
                Byte();
                var length = Byte();
                return length == 0 ? null : FixedValue(type, Take(length));
            }
            case 0xA5: case 0xA7: case 0xE7:
            {
                var maxLength = UShort();
                if (type is 0xA7 or 0xE7) Take(5);
                byte[] data;
                if (maxLength == 0xFFFF)
                {
                    data = Plp();
                }
                else
                {
                    var length = UShort();
                    data = length == 0xFFFF ? null : Take(length).ToArray();
                }

                return Decode(type, data);
            }
            case 0x63:
            {
                Int();
                Take(5);
                var length = Int();
                return Decode(type, length == -1 ? null : Take(length).ToArray());
            }
            default:
                throw new SqlError(8016, $"The stand-in does not take parameters of TDS type 0x{type:X2}.");
        }
    }

    private byte[] Plp()
    {
        var total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
        if (total == ulong.MaxValue) return null;
        var data = new MemoryStream();
        int chunk;
        while ((chunk = Int()) != 0) data.Write(Take(chunk));
        return data.ToArray();
    }

    private static object Decode(byte type, byte[] data) => data == null ? null : type switch
    {
        0xA5 => data,
        0xA7 => Encoding.Latin1.GetString(data),
        _ => Encoding.Unicode.GetString(data)
    };

    private static object FixedValue(byte type, ReadOnlySpan<byte> data) => type switch
    {
        0x68 => data[0] != 0,
        0x6D => data.Length == 4 ? BinaryPrimitives.ReadSingleLittleEndian(data) : BinaryPrimitives.ReadDoubleLittleEndian(data),
        0x6F => DateTimeValue(data),
        _ => data.Length switch
        {
            1 => (long)data[0],
            2 => (long)BinaryPrimitives.ReadInt16LittleEndian(data),
            4 => (long)BinaryPrimitives.ReadInt32LittleEndian(data),
            _ => BinaryPrimitives.ReadInt64LittleEndian(data)
        }
    };

    private static DateTime DateTimeValue(ReadOnlySpan<byte> data)
    {
        var days = BinaryPrimitives.ReadInt32LittleEndian(data);
        var ticks = BinaryPrimitives.ReadUInt32LittleEndian(data[4..]);
        return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }
}

/// <summary>Writes the tokens of a response.</summary>
public sealed class TdsWriter
{
    /// <summary>SQL_Latin1_General_CP1_CI_AS.</summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    private readonly MemoryStream _stream = new();

    public byte[] ToArray() => _stream.ToArray();

    public TdsWriter Byte(byte value)
    {
        _stream.WriteByte(value);
        return this;
    }

    public TdsWriter Bytes(ReadOnlySpan<byte> value)
    {
        _stream.Write(value);
        return this;
    }

    public TdsWriter UShort(int value) => Bytes(BitConverter.GetBytes((ushort)value));

    public TdsWriter Int(int value) => Bytes(BitConverter.GetBytes(value));

    public TdsWriter Long(long value) => Bytes(BitConverter.GetBytes(value));

    public TdsWriter BVarChar(string value) => Byte((byte)value.Length).Bytes(Encoding.Unicode.GetBytes(value));

    public TdsWriter UsVarChar(string value) => UShort(value.Length).Bytes(Encoding.Unicode.GetBytes(value));

    /// <summary>A token whose body is preceded by its length in two bytes.</summary>
    public TdsWriter Token(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        var bytes = inner.ToArray();
        return Byte(token).UShort(bytes.Length).Bytes(bytes);
    }

    public TdsWriter EnvChange(byte type, string newValue, string oldValue) =>
        Token(0xE3, w => w.Byte(type).BVarChar(newValue).BVarChar(oldValue));

    public TdsWriter Done(byte token, int status, long count) => Byte(token).UShort(status).UShort(0xC1).Long(count);

    public TdsWriter Error(SqlError error) =>
        Token(0xAA, w => w.Int(error.Number).Byte(1).Byte(16).UsVarChar(error.Message).BVarChar("SQLSTANDIN").BVarChar("").Int(1));

    public TdsWriter Results(ResultSet result, byte doneToken)
    {
        var plp = new bool[result.Types.Count];
        Byte(0x81).UShort(result.Names.Count);
        for (var i = 0; i < result.Names.Count; i++)
        {
            Int(0).UShort(0x0001);
            var type = result.Types[i];
            plp[i] = type is "varchar" or "nvarchar" or "varbinary"
                && result.Rows.Any(r => r[i] != null && Encode(type, r[i]).Length > 8000);
            switch (type)
            {
                case "bit": Byte(0x68).Byte(1); break;
                case "tinyint": Byte(0x26).Byte(1); break;
                case "int": Byte(0x26).Byte(4); break;
                case "datetime": Byte(0x6F).Byte(8); break;
                case "varbinary": Byte(0xA5).UShort(plp[i] ? 0xFFFF : 8000); break;
                case "varchar": Byte(0xA7).UShort(plp[i] ? 0xFFFF : 8000).Bytes(Collation); break;
                default: Byte(0xE7).UShort(plp[i] ? 0xFFFF : 8000).Bytes(Collation); break;
            }

            BVarChar(result.Names[i]);
        }

        foreach (var row in result.Rows)
        {
            Byte(0xD1);
            for (var i = 0; i < row.Length; i++)
            {
                Value(result.Types[i], row[i], plp[i]);
            }
        }

        return Done(doneToken, 0x11, result.Rows.Count);
    }

    private void Value(string type, object value, bool plp)
    {
        switch (type)
        {
            case "bit": case "tinyint": case "int": case "datetime":
                if (value == null)
                {
                    Byte(0);
                    return;
                }

                var data = type switch
                {
                    "bit" => new[] { (byte)(Convert.ToInt64(value) != 0 ? 1 : 0) },
                    "tinyint" => new[] { Convert.ToByte(value) },
                    "int" => BitConverter.GetBytes(Convert.ToInt32(value)),
                    _ => DateTimeBytes(value)
                };
                Byte((byte)data.Length).Bytes(data);
                return;
        }

        if (plp)
        {
            if (value == null)
            {
                Long(-1);
                return;
            }

            var bytes = Encode(type, value);
            Long(bytes.Length);
            if (bytes.Length > 0) Int(bytes.Length).Bytes(bytes);
            Int(0);
        }
        else if (value == null)
        {
            UShort(0xFFFF);
        }
        else
        {
            var bytes = Encode(type, value);
            UShort(bytes.Length).Bytes(bytes);
        }
    }

    private static byte[] Encode(string type, object value) => value is byte[] bytes ? bytes : type switch
    {
        "varchar" => Encoding.Latin1.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)),
        "varbinary" => Encoding.UTF8.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)),
        _ => Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture))
    };

    private static byte[] DateTimeBytes(object value)
    {
        var date = value is string text ? DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture) : Convert.ToDateTime(value);
        var days = (int)(date.Date - new DateTime(1900, 1, 1)).TotalDays;
        var ticks = (uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 3 / 10);
        return BitConverter.GetBytes(days).Concat(BitConverter.GetBytes(ticks)).ToArray();
    }
}
