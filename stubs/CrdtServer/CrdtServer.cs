// Stand-in for the trading back end ("core"), which can't be had here: a primary core (message
// type 2) and a backup core (0x22) on one TCP port. Every reply is computed from the rows loaded
// from the CSV files of the data folder (one file per row struct, header row = field names) and
// from the request. The wire types are the plug-in's and the framework stand-in's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;

namespace CrdtServer
{
    public class CrdtServer
    {
        private const byte PrimaryCore = 2;
        private const byte BackupCore = 0x22;

        private readonly TcpListener _listener;
        private readonly object _lock = new object();
        private readonly Random _random = new Random();
        private readonly Dictionary<byte, HashSet<uint>> _tokens = new Dictionary<byte, HashSet<uint>>
        {
            { PrimaryCore, new HashSet<uint>() },
            { BackupCore, new HashSet<uint>() },
        };
        private readonly Dictionary<uint, Func<byte[], byte[]>> _functions;

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: CrdtServer.exe <port> <data folder>");
                Environment.Exit(2);
            }
            var server = new CrdtServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("CrdtServer listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public CrdtServer(int port, string dataFolder)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            var collateral = Load<COblelinAssurecodeRsp>(dataFolder);
            var underlying = Load<COblelinUnderlycodeRsp>(dataFolder);
            var fares = Load<COblelinTransferfareRsp>(dataFolder);
            var levels = Load<COblelinCrdtlevelrateRsp>(dataFolder);
            var black = Load<CrdtBlackCodeData>(dataFolder);
            var dates = Load<CrdtSpecialBusiDateData>(dataFolder);
            var groups = Load<CrdtStockGroupData>(dataFolder);
            var stockRatios = Load<CrdtStkConcentRatioCompanyData>(dataFolder);
            var groupRatios = Load<CrdtGroupConcentRatioCompanyData>(dataFolder);
            var packages = Load<CrdtPackageTempletData>(dataFolder);
            _functions = new Dictionary<uint, Func<byte[], byte[]>>
            {
                { 11227, Query<F11227_Request, CAssureCodeRsp>(r => collateral.Select(c => new CAssureCodeRsp { ExchangeType = c.ExchangeType, StockType = c.StockType }).Distinct()) },
                { 10305, Query<F10305_Request, CUnderlyCodeRsp>(r => underlying.Select(c => new CUnderlyCodeRsp { ExchangeType = c.ExchangeType, StockType = c.StockType }).Distinct()) },
                { 10306, Query<F10306_Request, CTransferfareTypeRsp>(r => fares.Select(c => new CTransferfareTypeRsp { ExchangeType = c.ExchangeType, FareSubType = c.FareSubType }).Distinct()) },
                { 10301, Query<F10301_Request, COblelinAssurecodeRsp>(r => collateral.Where(c => Filter(r.ExchangeType, c.ExchangeType) && Filter(r.StockType, c.StockType) && Search(r.StockCode, c.StockCode, c.StockName))) },
                { 10302, Query<F10302_Request, COblelinUnderlycodeRsp>(r => underlying.Where(c => Filter(r.ExchangeType, c.ExchangeType) && Filter(r.StockType, c.StockType) && Search(r.StockCode, c.StockCode, c.StockName))) },
                { 10303, Query<F10303_Request, COblelinTransferfareRsp>(r => fares.Where(c => c.ExchangeType == r.ExchangeType && c.FareSubType == r.FareSubType)) },
                { 10304, Query<F10304_Request, COblelinCrdtlevelrateRsp>(r => levels) },
                { 10307, Query<F10307_Request, CrdtBlackCodeData>(r => black.Where(c => Filter(r.StockCode, c.StockCode))) },
                { 10309, Query<F10309_Request, CrdtSpecialBusiDateData>(r => dates) },
                { 10310, Query<F10310_Request, CrdtStockGroupData>(r => groups.Where(c => r.StockgroupNo == -1 || c.StockgroupNo == r.StockgroupNo)) },
                { 10311, Query<F10311_Request, CrdtStkConcentRatioCompanyData>(r => stockRatios) },
                { 10312, Query<F10312_Request, CrdtGroupConcentRatioCompanyData>(r => groupRatios) },
                { 10323, Query<F10323_Request, CrdtPackageTempletData>(r => packages.Where(c => r.PackageNo == 0 || c.PackageNo == r.PackageNo)) },
                { 10318, Update<F10318_Request, COblelinAssurecodeRsp>(collateral) },
                { 10319, Update<F10319_Request, COblelinUnderlycodeRsp>(underlying) },
            };
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var head = TcpApiHandler.ReadExactly(stream, new byte[Marshal.SizeOf(typeof(TcpMsgHeader))], 0);
                    var request = new byte[Math.Max(head.Length, StructUtil.BytesToStruct<TcpMsgHeader>(head).uMsgLen)];
                    Array.Copy(head, request, head.Length);
                    var reply = Handle(TcpApiHandler.ReadExactly(stream, request, head.Length));
                    stream.Write(reply, 0, reply.Length);
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Answers one framed request: the sign-in, or a function on the core its header names.
        /// </summary>
        public byte[] Handle(byte[] request)
        {
            var header = StructUtil.BytesToStruct<TcpMsgHeader>(request);
            lock (_lock)
            {
                HashSet<uint> issued;
                if (!_tokens.TryGetValue(header.uMsgType, out issued))
                    return Error(header, 1001, "未知的核心类型 " + header.uMsgType);
                if (header.uFuncNo == TcpApiHandler.LoginFuncNo)
                {
                    uint token;
                    do
                    {
                        token = (uint)_random.Next(1, int.MaxValue);
                    } while (!issued.Add(token));
                    header.uToken = token;
                    header.uMsgLen = Marshal.SizeOf(typeof(TcpMsgHeader));
                    return StructUtil.StructToBytes(header);
                }
                if (!issued.Contains(header.uToken))
                    return Error(header, 1002, (header.uMsgType == BackupCore ? "备机" : "主机") + "未登录或令牌无效");
                Func<byte[], byte[]> function;
                if (!_functions.TryGetValue(header.uFuncNo, out function))
                    return Error(header, 1003, "不支持的功能号 " + header.uFuncNo);
                if (header.uMsgType == BackupCore && (header.uFuncNo == 10318 || header.uFuncNo == 10319))
                    return Error(header, 1004, "备机不允许更新数据");
                return function(request);
            }
        }

        /// <summary>
        /// A list function: a count request (TotalAction 1) gets one row whose RowCount is the
        /// number of matching rows; otherwise the rows from the request's position, at most
        /// uRequestNumber of them (all when it is 0).
        /// </summary>
        private static Func<byte[], byte[]> Query<TReq, TRow>(Func<TReq, IEnumerable<TRow>> select) where TRow : struct
        {
            return bytes =>
            {
                var request = StructUtil.BytesToStruct<TReq>(bytes);
                var rows = select(request).ToList();
                var biz = (BizReqHeader)typeof(TReq).GetField("BizReq").GetValue(request);
                var action = typeof(TReq).GetField("TotalAction");
                if (action != null && (int)action.GetValue(request) == 1)
                {
                    object count = new TRow();
                    typeof(TRow).GetField("RowCount").SetValue(count, rows.Count);
                    return Reply(bytes, biz.szPositionSequenceNumber, new List<TRow> { (TRow)count }, false);
                }
                var page = rows.Skip((int)biz.szPositionSequenceNumber)
                    .Take(biz.uRequestNumber == 0 ? rows.Count : biz.uRequestNumber).ToList();
                var next = biz.szPositionSequenceNumber + page.Count;
                return Reply(bytes, next, page, next < rows.Count);
            };
        }

        /// <summary>
        /// An edit: the row with the request's ExchangeType and StockCode takes the request's other
        /// fields; the reply is the header alone.
        /// </summary>
        private static Func<byte[], byte[]> Update<TReq, TRow>(List<TRow> table) where TRow : struct
        {
            return bytes =>
            {
                var request = StructUtil.BytesToStruct<TReq>(bytes);
                var header = StructUtil.BytesToStruct<TcpMsgHeader>(bytes);
                var exchangeType = (string)typeof(TReq).GetField("ExchangeType").GetValue(request);
                var stockCode = (string)typeof(TReq).GetField("StockCode").GetValue(request);
                var index = table.FindIndex(row => exchangeType == (string)typeof(TRow).GetField("ExchangeType").GetValue(row)
                                                   && stockCode == (string)typeof(TRow).GetField("StockCode").GetValue(row));
                if (index < 0)
                    return Error(header, 1005, "证券不存在：" + exchangeType + "-" + stockCode);
                object updated = table[index];
                foreach (var field in typeof(TReq).GetFields().Where(f => f.Name != "header"))
                    typeof(TRow).GetField(field.Name).SetValue(updated, field.GetValue(request));
                table[index] = (TRow)updated;
                header.uMsgLen = Marshal.SizeOf(typeof(TcpMsgHeader));
                return StructUtil.StructToBytes(header);
            };
        }

        private static bool Filter(string wanted, string value)
        {
            return string.IsNullOrEmpty(wanted) || wanted == value;
        }

        private static bool Search(string key, string code, string name)
        {
            return string.IsNullOrEmpty(key) || (code ?? "").Contains(key) || (name ?? "").Contains(key);
        }

        private static byte[] Reply<TRow>(byte[] request, long position, List<TRow> rows, bool more)
        {
            var header = StructUtil.BytesToStruct<TcpMsgHeader>(request);
            var biz = new BizRspHeader
            {
                uResponseStructCount = rows.Count,
                szPositionSequenceNumber = position,
                uFlags = (sbyte)(more ? -128 : 0)
            };
            var parts = new List<byte[]> { null, StructUtil.StructToBytes(biz) };
            parts.AddRange(rows.Select(row => StructUtil.StructToBytes(row)));
            header.uMsgLen = Marshal.SizeOf(typeof(TcpMsgHeader)) + parts.Skip(1).Sum(p => p.Length);
            parts[0] = StructUtil.StructToBytes(header);
            return parts.SelectMany(p => p).ToArray();
        }

        private static byte[] Error(TcpMsgHeader header, int errorNo, string message)
        {
            header.uMsgType = TcpError.ErrorMsgType;
            header.uMsgLen = Marshal.SizeOf(typeof(TcpError));
            return StructUtil.StructToBytes(new TcpError { header = header, ErrorNo = errorNo, ErrorMessage = message });
        }

        /// <summary>
        /// Reads the table of row struct T from T's CSV file: a header row of field names, then one
        /// row a line.
        /// </summary>
        private static List<T> Load<T>(string folder) where T : struct
        {
            var lines = File.ReadAllLines(Path.Combine(folder, typeof(T).Name + ".csv"), Encoding.UTF8);
            var fields = lines[0].Split(',').Select(name => typeof(T).GetField(name.Trim())).ToArray();
            return lines.Skip(1).Where(line => line.Trim().Length > 0).Select(line =>
            {
                object row = new T();
                var values = line.Split(',');
                for (var i = 0; i < fields.Length; i++)
                {
                    var text = values[i].Trim();
                    fields[i].SetValue(row, fields[i].FieldType == typeof(char)
                        ? (text.Length > 0 ? text[0] : '\0')
                        : Convert.ChangeType(text, fields[i].FieldType, CultureInfo.InvariantCulture));
                }
                return (T)row;
            }).ToList();
        }
    }
}
