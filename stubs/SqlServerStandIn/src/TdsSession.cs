// Part of the SQL Server stand-in: one client connection. Reads TDS messages, logs in to PostgreSQL with the
// login7 user, password and database, runs SQL batches there and answers with result sets or errors.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    internal class TdsSession
    {
        private const byte SqlBatch = 0x01, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;

        // SQL Server's INFORMATION_SCHEMA lists the database's own tables only: the batches read these views instead.
        private const string InformationSchemaViews =
            "CREATE OR REPLACE TEMP VIEW information_schema_tables AS SELECT table_catalog::text, table_schema::text, table_name::text, table_type::text " +
            "FROM information_schema.tables WHERE table_schema <> 'information_schema' AND table_schema NOT LIKE 'pg\\_%' ORDER BY table_schema, table_name;" +
            "CREATE OR REPLACE TEMP VIEW information_schema_columns AS SELECT table_catalog::text, table_schema::text, table_name::text, column_name::text, " +
            "ordinal_position::int, column_default::text, is_nullable::text, data_type::text, character_maximum_length::int, numeric_precision::int, numeric_scale::int " +
            "FROM information_schema.columns WHERE table_schema <> 'information_schema' AND table_schema NOT LIKE 'pg\\_%' ORDER BY table_schema, table_name, ordinal_position;";

        private readonly TcpClient _client;
        private Stream _stream;
        private int _packetSize = 4096;
        private NpgsqlConnection _pg;

        public TdsSession(TcpClient client)
        {
            _client = client;
        }

        public void Run()
        {
            try
            {
                _stream = _client.GetStream();
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    if (type == PreLogin)
                        TdsWriter.Send(_stream, PreLoginReply(), _packetSize);
                    else if (type == Login7)
                    {
                        if (!Login(message)) break;
                    }
                    else if (type == SqlBatch && _pg != null)
                        TdsWriter.Send(_stream, Batch(message), _packetSize);
                    else if (type == Attention)
                    {
                        TdsWriter w = new TdsWriter();
                        // Each batch is answered before the next message is read, so there is
                        // nothing to cancel and the attention is only acknowledged.
                        w.Done(TdsWriter.DoneAttn, 0, 0);
                        TdsWriter.Send(_stream, w.ToArray(), _packetSize);
                    }
                    else
                    {
                        // RPC requests, which SqlClient sends for parameterized commands and
                        // stored procedure calls, get this error, while SQL Server runs them.
                        TdsWriter w = new TdsWriter();
                        w.Error(40000, 16, "The SQL Server stand-in does not handle TDS messages of type " + type + ".");
                        w.Done(TdsWriter.DoneError, 0, 0);
                        TdsWriter.Send(_stream, w.ToArray(), _packetSize);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
            finally
            {
                if (_pg != null) _pg.Dispose();
                _client.Close();
            }
        }

        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            message = null;
            do
            {
                if (!ReadExactly(header, 8)) return false;
                type = header[0];
                byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(payload, payload.Length)) return false;
                body.Write(payload, 0, payload.Length);
            } while ((header[1] & 0x01) == 0);
            message = body.ToArray();
            return true;
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Version 11.0, encryption not supported, no instance, no MARS.</summary>
        private static byte[] PreLoginReply()
        {
            // Encryption is answered as not supported, so a client that requires encryption cannot
            // connect here as it could to SQL Server.
            byte[][] options = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream reply = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (byte[] option in options) reply.Write(option, 0, option.Length);
            return reply.ToArray();
        }

        private static string LoginString(byte[] login, int at)
        {
            int offset = BitConverter.ToUInt16(login, at), length = BitConverter.ToUInt16(login, at + 2);
            return Encoding.Unicode.GetString(login, offset, length * 2);
        }

        private bool Login(byte[] login)
        {
            int packetSize = BitConverter.ToInt32(login, 8);
            string user = LoginString(login, 40);
            int passwordOffset = BitConverter.ToUInt16(login, 44), passwordLength = BitConverter.ToUInt16(login, 46) * 2;
            byte[] password = new byte[passwordLength];
            for (int i = 0; i < passwordLength; i++)
            {
                int b = login[passwordOffset + i] ^ 0xA5;
                password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            string database = LoginString(login, 68);
            bool featureExt = (login[27] & 0x10) != 0;

            NpgsqlConnectionStringBuilder csb = new NpgsqlConnectionStringBuilder();
            csb.Host = ConfigurationManager.AppSettings["PostgresHost"];
            csb.Port = int.Parse(ConfigurationManager.AppSettings["PostgresPort"]);
            csb.Username = user;
            csb.Password = Encoding.Unicode.GetString(password);
            // With no database in the login, the user's name is taken as the database, where SQL
            // Server opens the login's default database.
            csb.Database = database.Length > 0 ? database : user;
            csb.SearchPath = "dbo,public";
            TdsWriter w = new TdsWriter();
            try
            {
                _pg = new NpgsqlConnection(csb.ConnectionString);
                _pg.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(InformationSchemaViews, _pg)) cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (_pg != null) _pg.Dispose();
                _pg = null;
                PostgresException pex = ex as PostgresException;
                if (pex != null && pex.SqlState == "3D000")
                    w.Error(4060, 11, "Cannot open database \"" + csb.Database + "\" requested by the login. The login failed.");
                else
                    w.Error(18456, 14, "Login failed for user '" + user + "'.");
                w.Done(TdsWriter.DoneError, 0, 0);
                TdsWriter.Send(_stream, w.ToArray(), _packetSize);
                return false;
            }
            if (packetSize >= 512 && packetSize <= 32767) _packetSize = packetSize;
            w.EnvChange(1, csb.Database, "master");
            w.EnvChangeCollation();
            w.LoginAck();
            if (featureExt) w.FeatureExtAck();
            w.EnvChange(4, _packetSize.ToString(), "4096");
            w.Done(TdsWriter.DoneFinal, 0, 0);
            TdsWriter.Send(_stream, w.ToArray(), _packetSize);
            return true;
        }

        private byte[] Batch(byte[] message)
        {
            // TDS 7.2 and later put ALL_HEADERS (its total length first) before the SQL text.
            int headers = BitConverter.ToInt32(message, 0);
            string sql = SqlTranslator.Translate(Encoding.Unicode.GetString(message, headers, message.Length - headers));
            TdsWriter w = new TdsWriter();
            try
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, _pg))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        string[] names = new string[reader.FieldCount];
                        Type[] types = new Type[reader.FieldCount];
                        for (int c = 0; c < names.Length; c++)
                        {
                            // PostgreSQL names an unnamed expression ?column?, while SQL Server
                            // sends an empty name for such a column.
                            names[c] = reader.GetName(c) == "?column?" ? "" : reader.GetName(c);
                            types[c] = reader.GetFieldType(c);
                        }
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[names.Length];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        w.ResultSet(names, types, rows);
                        w.Done(TdsWriter.DoneMore | TdsWriter.DoneCount, 0xC1, rows.Count);
                    } while (reader.NextResult());
                    int affected = reader.RecordsAffected;
                    w.Done(affected >= 0 ? TdsWriter.DoneCount : TdsWriter.DoneFinal, 0xC3, Math.Max(affected, 0));
                }
            }
            catch (Exception ex)
            {
                PostgresException pex = ex as PostgresException;
                // Every failure is reported as error 50000 at severity 16 with PostgreSQL's
                // message, not the number SQL Server would give for that failure.
                w.Error(50000, 16, pex != null ? pex.MessageText : ex.Message);
                w.Done(TdsWriter.DoneError, 0, 0);
            }
            return w.ToArray();
        }
    }
}
