// Stand-in for SQL Server, which cannot be had here. It listens on 127.0.0.1, speaks to the
// System.Data.SqlClient of Mono the part of TDS 7.4 that Tran837X223A2 uses (prelogin without
// encryption, login, SQL batches, sp_executesql RPCs, result sets, row counts, errors) and hands
// every statement to SQLite through Microsoft.Data.Sqlite. Of T-SQL it translates only what the
// project sends: "delete [T]" without FROM, a closing "SELECT scope_identity()", int IDENTITY(1,1)
// keys and the GO lines of the schema script.
//
// Usage: SqlServer [port (1433)] [database file (Tran837X223A2.db)] [schema script, run when the file is new]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

static class Program
{
    public static string sConnection;

    static void Main(string[] args)
    {
        int nPort = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string sFile = args.Length > 1 ? args[1] : "Tran837X223A2.db";
        bool bNew = !File.Exists(sFile);
        sConnection = new SqliteConnectionStringBuilder { DataSource = sFile }.ToString();
        if (bNew && args.Length > 2)
        {
            using (var oDb = new SqliteConnection(sConnection))
            {
                oDb.Open();
                foreach (string sBatch in Regex.Split(File.ReadAllText(args[2]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (sBatch.Trim().Length > 0)
                    {
                        var oCommand = oDb.CreateCommand();
                        oCommand.CommandText = Translate(sBatch);
                        oCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        // Binds to the loopback address only, so unlike a SQL Server instance reachable over the
        // network, only clients on this machine can connect.
        var oListener = new TcpListener(IPAddress.Loopback, nPort);
        oListener.Start();
        Console.WriteLine("Listening on 127.0.0.1," + nPort + ", database " + sFile);
        while (true)
        {
            TcpClient oClient = oListener.AcceptTcpClient();
            new Thread(() => new Session(oClient).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>The T-SQL of this project that SQLite does not take as it stands.</summary>
    public static string Translate(string sSql)
    {
        sSql = Regex.Replace(sSql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        return Regex.Replace(sSql, @"\bdelete\s*(?=\[)", "DELETE FROM ", RegexOptions.IgnoreCase);
    }
}

/// <summary>One client connection: its TDS messages in, its replies out, its own SQLite connection.</summary>
class Session
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Regex ScopeIdentity = new Regex(@";?\s*SELECT\s+scope_identity\(\)\s*;?\s*$", RegexOptions.IgnoreCase);

    readonly TcpClient oClient;
    readonly NetworkStream oStream;
    readonly SqliteConnection oDb = new SqliteConnection(Program.sConnection);

    public Session(TcpClient oClient)
    {
        this.oClient = oClient;
        oClient.NoDelay = true;
        oStream = oClient.GetStream();
    }

    public void Run()
    {
        using (oClient)
        using (oDb)
        {
            oDb.Open();
            byte nType;
            byte[] bMessage;
            while ((bMessage = ReadMessage(out nType)) != null)
            {
                var w = new Tokens();
                switch (nType)
                {
                    case 0x12: Prelogin(w); break;
                    case 0x10: Login(w); break;
                    case 0x01: Batch(bMessage, w); break;
                    case 0x03: Rpc(bMessage, w); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                    default: continue;
                }
                Send(w.ToArray());
            }
        }
    }

    byte[] ReadMessage(out byte nType)
    {
        var oMessage = new MemoryStream();
        byte[] bHeader = new byte[8];
        nType = 0;
        do
        {
            if (!ReadExactly(bHeader))
            {
                return null;
            }
            nType = bHeader[0];
            byte[] bPayload = new byte[((bHeader[2] << 8) | bHeader[3]) - 8];
            if (!ReadExactly(bPayload))
            {
                return null;
            }
            oMessage.Write(bPayload, 0, bPayload.Length);
        }
        while ((bHeader[1] & 0x01) == 0);
        return oMessage.ToArray();
    }

    bool ReadExactly(byte[] bBuffer)
    {
        try
        {
            oStream.ReadExactly(bBuffer, 0, bBuffer.Length);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    void Send(byte[] bPayload)
    {
        int nOffset = 0;
        byte nPacket = 1;
        do
        {
            int nLength = Math.Min(PacketSize - 8, bPayload.Length - nOffset);
            bool bLast = nOffset + nLength == bPayload.Length;
            byte[] bPacket = new byte[nLength + 8];
            bPacket[0] = 0x04;
            bPacket[1] = (byte)(bLast ? 0x01 : 0x00);
            bPacket[2] = (byte)(bPacket.Length >> 8);
            bPacket[3] = (byte)bPacket.Length;
            bPacket[6] = nPacket++;
            Array.Copy(bPayload, nOffset, bPacket, 8, nLength);
            oStream.Write(bPacket, 0, bPacket.Length);
            nOffset += nLength;
        }
        while (nOffset < bPayload.Length);
    }

    static void Prelogin(Tokens w)
    {
        // Option table (token, offset, length) of VERSION, ENCRYPTION (not supported), INSTOPT,
        // THREADID and MARS, then their data.
        w.Bytes(0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF);
        w.Bytes(0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0, 0, 0, 0, 0x00);
    }

    /// <summary>
    /// The login packet is never read: any user name, password or database is accepted and master
    /// is reported as the current database, where SQL Server checks the credentials and switches to
    /// the requested database.
    /// </summary>
    static void Login(Tokens w)
    {
        w.EnvChange(1, "master", "master");
        // The packet size is fixed at 4096 whatever size the client asks for in its login, while
        // SQL Server answers with the size the client requested.
        w.EnvChange(4, "4096", "4096");
        w.Bytes(0xE3, 8, 0, 0x07, 0x05);
        w.Bytes(Collation);
        w.Bytes(0x00);
        string sProgram = "SqlServer stand-in";
        w.Bytes(0xAD);
        w.UInt16(1 + 4 + 1 + 2 * sProgram.Length + 4);
        w.Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
        w.BVarChar(sProgram);
        w.Bytes(0x0F, 0x00, 0x07, 0xD0);
        w.Done(0xFD, 0, 0, 0);
    }

    void Batch(byte[] bMessage, Tokens w)
    {
        int nStart = BitConverter.ToInt32(bMessage, 0);
        string sSql = Encoding.Unicode.GetString(bMessage, nStart, bMessage.Length - nStart);
        Execute(sSql, new List<SqliteParameter>(), false, w);
    }

    /// <summary>sp_executesql: the statement, its declarations (skipped), then the values by name.</summary>
    void Rpc(byte[] bMessage, Tokens w)
    {
        var r = new BinaryReader(new MemoryStream(bMessage), Encoding.Unicode);
        r.BaseStream.Position = r.ReadInt32();
        // Only a call by procedure ID (0xFFFF, then 10) is recognised; an RPC that names its
        // procedure, which SQL Server accepts, gets this error.
        if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10)
        {
            w.Error("Only sp_executesql is served by this stand-in.");
            w.Done(0xFE, 0x02, 0, 0);
            return;
        }
        r.ReadUInt16();
        var oValues = new List<object>();
        var oNames = new List<string>();
        try
        {
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                oNames.Add(new string(r.ReadChars(r.ReadByte())));
                r.ReadByte();
                oValues.Add(ReadValue(r));
            }
        }
        catch (NotSupportedException e)
        {
            w.Error(e.Message);
            w.Done(0xFE, 0x02, 0, 0);
            return;
        }
        var oParameters = new List<SqliteParameter>();
        for (int i = 2; i < oValues.Count; i++)
        {
            oParameters.Add(new SqliteParameter(oNames[i], oValues[i] ?? DBNull.Value));
        }
        Execute((string)oValues[0], oParameters, true, w);
    }

    /// <summary>
    /// A parameter's TYPE_INFO and value: NVARCHAR (PLP when nvarchar(max)), NTEXT (a statement over
    /// 4000 characters) or INTN.
    /// </summary>
    static object ReadValue(BinaryReader r)
    {
        byte nType = r.ReadByte();
        if (nType == 0x26)
        {
            r.ReadByte();
            byte nLength = r.ReadByte();
            return nLength == 0 ? null : nLength == 8 ? r.ReadInt64() : nLength == 4 ? r.ReadInt32() : nLength == 2 ? r.ReadInt16() : (object)r.ReadByte();
        }
        if (nType == 0x63)
        {
            r.ReadInt32();
            r.ReadBytes(5);
            int nLength = r.ReadInt32();
            return nLength == -1 ? null : Encoding.Unicode.GetString(r.ReadBytes(nLength));
        }
        if (nType != 0xE7)
        {
            throw new NotSupportedException("Parameter type 0x" + nType.ToString("X2") + " is not served by this stand-in.");
        }
        ushort nMax = r.ReadUInt16();
        r.ReadBytes(5);
        if (nMax != 0xFFFF)
        {
            ushort nLength = r.ReadUInt16();
            return nLength == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(nLength));
        }
        if (r.ReadUInt64() == ulong.MaxValue)
        {
            return null;
        }
        var oText = new MemoryStream();
        for (int nChunk = r.ReadInt32(); nChunk != 0; nChunk = r.ReadInt32())
        {
            oText.Write(r.ReadBytes(nChunk));
        }
        return Encoding.Unicode.GetString(oText.ToArray());
    }

    /// <summary>
    /// Runs the statements and writes their result sets and row counts. A closing
    /// SELECT scope_identity() is answered as numeric(38,0), the way SQL Server types it, with the
    /// key of the row last inserted on this connection.
    /// </summary>
    void Execute(string sSql, List<SqliteParameter> oParameters, bool bRpc, Tokens w)
    {
        byte nDone = (byte)(bRpc ? 0xFF : 0xFD);
        bool bIdentity = ScopeIdentity.IsMatch(sSql);
        try
        {
            var oCommand = oDb.CreateCommand();
            oCommand.CommandText = Program.Translate(ScopeIdentity.Replace(sSql, ""));
            oCommand.Parameters.AddRange(oParameters);
            using (SqliteDataReader oReader = oCommand.ExecuteReader())
            {
                do
                {
                    if (oReader.FieldCount > 0)
                    {
                        Result(oReader, nDone, w);
                    }
                }
                while (oReader.NextResult());
                w.Done(nDone, 0x11, 0, Math.Max(oReader.RecordsAffected, 0));
            }
            if (bIdentity)
            {
                // last_insert_rowid gives this connection's last insert from any earlier statement
                // or batch, and 0 when there was none, whereas SQL Server's scope_identity() is
                // NULL unless an identity insert happened in the same scope.
                oCommand = oDb.CreateCommand();
                oCommand.CommandText = "SELECT last_insert_rowid()";
                long nKey = (long)oCommand.ExecuteScalar();
                w.Bytes(0x81, 1, 0, 0, 0, 0, 0, 0x01, 0x00, 0x6C, 17, 38, 0, 0);
                w.Bytes(0xD1, 17, 1);
                w.Int64(nKey);
                w.Int64(0);
                w.Done(nDone, 0x11, 0xC1, 1);
            }
        }
        catch (Exception e) when (e is SqliteException || e is InvalidOperationException)
        {
            w.Error(e.Message);
            w.Done(bRpc ? (byte)0xFE : nDone, 0x02, 0, 0);
            return;
        }
        if (bRpc)
        {
            w.Bytes(0x79, 0, 0, 0, 0);
            w.Done(0xFE, 0, 0, 0);
        }
        else
        {
            w.Done(0xFD, 0, 0, 0);
        }
    }

    /// <summary>A result set: int columns as INTN, all others as NVARCHAR.</summary>
    static void Result(SqliteDataReader oReader, byte nDone, Tokens w)
    {
        int nFields = oReader.FieldCount;
        bool[] bInt = new bool[nFields];
        w.Bytes(0x81);
        w.UInt16(nFields);
        for (int i = 0; i < nFields; i++)
        {
            bInt[i] = oReader.GetDataTypeName(i).ToUpperInvariant().Contains("INT");
            w.Bytes(0, 0, 0, 0, 0x01, 0x00);
            if (bInt[i])
            {
                w.Bytes(0x26, 4);
            }
            else
            {
                w.Bytes(0xE7, 0x40, 0x1F);
                w.Bytes(Collation);
            }
            w.BVarChar(oReader.GetName(i));
        }
        long nRows = 0;
        while (oReader.Read())
        {
            nRows++;
            w.Bytes(0xD1);
            for (int i = 0; i < nFields; i++)
            {
                if (oReader.IsDBNull(i))
                {
                    w.Bytes(bInt[i] ? new byte[] { 0 } : new byte[] { 0xFF, 0xFF });
                }
                else if (bInt[i])
                {
                    w.Bytes(4);
                    w.Int32(oReader.GetInt32(i));
                }
                else
                {
                    byte[] bText = Encoding.Unicode.GetBytes(oReader.GetString(i));
                    w.UInt16(bText.Length);
                    w.Bytes(bText);
                }
            }
        }
        w.Done(nDone, 0x11, 0xC1, nRows);
    }
}

/// <summary>The tokens of one reply, little-endian.</summary>
class Tokens
{
    readonly MemoryStream oBuffer = new MemoryStream();

    public byte[] ToArray() { return oBuffer.ToArray(); }
    public void Bytes(params byte[] b) { oBuffer.Write(b, 0, b.Length); }
    public void UInt16(int n) { Bytes(BitConverter.GetBytes((ushort)n)); }
    public void Int32(int n) { Bytes(BitConverter.GetBytes(n)); }
    public void Int64(long n) { Bytes(BitConverter.GetBytes(n)); }

    public void BVarChar(string s)
    {
        Bytes((byte)s.Length);
        Bytes(Encoding.Unicode.GetBytes(s));
    }

    public void EnvChange(byte nType, string sNew, string sOld)
    {
        Bytes(0xE3);
        UInt16(3 + 2 * (sNew.Length + sOld.Length));
        Bytes(nType);
        BVarChar(sNew);
        BVarChar(sOld);
    }

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(byte nToken, int nStatus, int nCommand, long nRows)
    {
        Bytes(nToken);
        UInt16(nStatus);
        UInt16(nCommand);
        Int64(nRows);
    }

    public void Error(string sMessage)
    {
        string sServer = "SqlServer stand-in";
        Bytes(0xAA);
        UInt16(4 + 1 + 1 + 2 + 2 * sMessage.Length + 1 + 2 * sServer.Length + 1 + 4);
        Int32(50000);
        Bytes(1, 16);
        UInt16(sMessage.Length);
        Bytes(Encoding.Unicode.GetBytes(sMessage));
        BVarChar(sServer);
        BVarChar("");
        Int32(1);
    }
}
