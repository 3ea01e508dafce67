// Part of the SQL Server stand-in: writes the TDS tokens of a server reply (login ack, environment changes,
// column metadata, rows, errors, done) and sends them in packets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    internal class TdsWriter
    {
        public const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        // SQL_Latin1_General_CP1_CI_AS, the collation SQL Server reports by default.
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        private readonly MemoryStream _buffer = new MemoryStream();
        private readonly BinaryWriter _w;

        public TdsWriter()
        {
            _w = new BinaryWriter(_buffer, Encoding.Unicode);
        }

        public byte[] ToArray()
        {
            return _buffer.ToArray();
        }

        private void BVarChar(string s)
        {
            _w.Write((byte)s.Length);
            _w.Write(Encoding.Unicode.GetBytes(s));
        }

        private void USVarChar(string s)
        {
            _w.Write((ushort)s.Length);
            _w.Write(Encoding.Unicode.GetBytes(s));
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + n.Length + o.Length));
            _w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeCollation()
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + Collation.Length));
            _w.Write((byte)7);
            _w.Write((byte)Collation.Length);
            _w.Write(Collation);
            _w.Write((byte)0);
        }

        public void LoginAck()
        {
            const string prog = "Microsoft SQL Server";
            _w.Write((byte)0xAD);
            _w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            _w.Write((byte)1);
            _w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(prog);
            _w.Write(new byte[] { 11, 0, 0x0C, 0x38 });
        }

        public void FeatureExtAck()
        {
            _w.Write((byte)0xAE);
            // Only the terminator is written, so no feature is acknowledged, whatever the login's
            // feature extension asked for.
            _w.Write((byte)0xFF);
        }

        public void Error(int number, byte severity, string message)
        {
            string server = Environment.MachineName;
            _w.Write((byte)0xAA);
            _w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            _w.Write(number);
            _w.Write((byte)1);
            _w.Write(severity);
            USVarChar(message);
            BVarChar(server);
            BVarChar("");
            // The line number is always 1 and the procedure name empty, where SQL Server reports
            // the line of the batch that failed.
            _w.Write(1);
        }

        public void Done(ushort status, ushort curCmd, long rowCount)
        {
            _w.Write((byte)0xFD);
            _w.Write(status);
            _w.Write(curCmd);
            _w.Write(rowCount);
        }

        /// <summary>
        /// Writes one result set: the TDS type of each column follows its .NET type (the one Npgsql reads);
        /// other types travel as text. Decimal columns take the largest scale found in their values.
        /// </summary>
        public void ResultSet(string[] names, Type[] types, List<object[]> rows)
        {
            _w.Write((byte)0x81);
            _w.Write((ushort)names.Length);
            byte[] scales = new byte[names.Length];
            for (int c = 0; c < names.Length; c++)
            {
                // Every column is flagged nullable, whatever the source column allows, where SQL
                // Server reports each column's own nullability.
                _w.Write(0);
                _w.Write((ushort)0x0001);
                Type t = types[c];
                // Integers go as INTN of their own width, and both float and double go as 8-byte
                // FLTN, so a real column arrives as float.
                if (t == typeof(int) || t == typeof(short) || t == typeof(long) || t == typeof(byte))
                {
                    _w.Write((byte)0x26);
                    _w.Write((byte)IntSize(t));
                }
                else if (t == typeof(bool))
                {
                    _w.Write((byte)0x68);
                    _w.Write((byte)1);
                }
                else if (t == typeof(double) || t == typeof(float))
                {
                    _w.Write((byte)0x6D);
                    _w.Write((byte)8);
                }
                else if (t == typeof(decimal))
                {
                    // Precision is always 38 and the scale is the largest found in the rows sent,
                    // where SQL Server reports the column's declared precision and scale.
                    foreach (object[] row in rows)
                        if (row[c] is decimal) scales[c] = Math.Max(scales[c], (byte)((decimal.GetBits((decimal)row[c])[3] >> 16) & 0xFF));
                    _w.Write((byte)0x6A);
                    _w.Write((byte)17);
                    _w.Write((byte)38);
                    _w.Write(scales[c]);
                }
                else if (t == typeof(DateTime))
                {
                    _w.Write((byte)0x6F);
                    _w.Write((byte)8);
                }
                else
                {
                    // NVARCHAR(MAX): values go as partially length-prefixed (PLP) text.
                    _w.Write((byte)0xE7);
                    // Types not matched above, such as GUIDs and times, go as text and so arrive
                    // as strings, not as the types SQL Server would send.
                    _w.Write((ushort)0xFFFF);
                    _w.Write(Collation);
                }
                BVarChar(names[c]);
            }
            foreach (object[] row in rows)
            {
                _w.Write((byte)0xD1);
                for (int c = 0; c < names.Length; c++)
                    Value(types[c], row[c], scales[c]);
            }
        }

        private static int IntSize(Type t)
        {
            return t == typeof(long) ? 8 : t == typeof(int) ? 4 : t == typeof(short) ? 2 : 1;
        }

        private void Value(Type t, object v, byte scale)
        {
            bool isNull = v == null || v is DBNull;
            if (t == typeof(int) || t == typeof(short) || t == typeof(long) || t == typeof(byte))
            {
                if (isNull) { _w.Write((byte)0); return; }
                int size = IntSize(t);
                _w.Write((byte)size);
                byte[] b = BitConverter.GetBytes(Convert.ToInt64(v));
                _w.Write(b, 0, size);
            }
            else if (t == typeof(bool))
            {
                if (isNull) { _w.Write((byte)0); return; }
                _w.Write((byte)1);
                _w.Write((byte)((bool)v ? 1 : 0));
            }
            else if (t == typeof(double) || t == typeof(float))
            {
                if (isNull) { _w.Write((byte)0); return; }
                _w.Write((byte)8);
                _w.Write(Convert.ToDouble(v));
            }
            else if (t == typeof(decimal))
            {
                if (isNull) { _w.Write((byte)0); return; }
                int[] bits = decimal.GetBits((decimal)v);
                BigInteger mantissa = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
                byte[] digits = mantissa.ToByteArray();
                byte[] value = new byte[16];
                Array.Copy(digits, value, Math.Min(digits.Length, 16));
                _w.Write((byte)17);
                _w.Write((byte)(bits[3] < 0 ? 0 : 1));
                _w.Write(value);
            }
            else if (t == typeof(DateTime))
            {
                if (isNull) { _w.Write((byte)0); return; }
                DateTime d = (DateTime)v;
                _w.Write((byte)8);
                _w.Write((int)(d.Date - SqlEpoch).TotalDays);
                _w.Write((uint)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
            }
            else
            {
                if (isNull) { _w.Write(ulong.MaxValue); return; }
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                _w.Write((ulong)text.Length);
                if (text.Length > 0)
                {
                    _w.Write(text.Length);
                    _w.Write(text);
                }
                _w.Write(0);
            }
        }

        /// <summary>Sends a message as reply packets (type 4) of at most packetSize bytes.</summary>
        public static void Send(Stream stream, byte[] message, int packetSize)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(packetSize - 8, message.Length - offset);
                bool last = offset + length >= message.Length;
                // Every session reports the same SPID in its packet headers, where SQL Server
                // gives each session its own.
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, packetId++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(message, offset, length);
                offset += length;
            } while (offset < message.Length);
            stream.Flush();
        }
    }
}
