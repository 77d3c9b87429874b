/*
 * Drives each screen's query and edit functions against the back end. Paged lists are read in two
 * modes. TotalAction = 1 returns a single row whose RowCount is the match count; TotalAction = 0,
 * the default, returns the rows themselves. Type lists are read in a loop that sends each reply's
 * position back in the next request. Edits are checked by querying the edited row again. The
 * position, count and flags of a reply are read from static fields of the response types, so these
 * tests rely on the "server" collection to keep them from running in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.ViewModels;
using OBLELIN.Domain.Common;
using OBLELIN.Domain.Services;
using Xunit;
using static OBLELIN.CrdtArg.Tests.ServerFixture;

namespace OBLELIN.CrdtArg.Tests
{
    /// <summary>
    /// One test a screen: each request is built as that screen's view model builds it and sent
    /// through _Context.CmdManger to the back-end stand-in.
    /// </summary>
    [Collection("server")]
    public class ScreenTests
    {
        [Fact]
        public void Collateral_TypeListInTwoReplies_ListByType_CodeSearch()
        {
            // The loop asks for up to 50 rows per reply, starting from position. It continues
            // while a reply was full (50 rows) or uFlags is -128, which marks more rows remaining.
            // With 51 types the first reply has 50 rows and the second has 1, so the loop stops
            // after two replies.
            var types = new List<CAssureCodeRsp>();
            long position = 0;
            var replies = 0;
            do
            {
                var reply = Send(_Context.CmdManger.F11227InfoCommand, new F11227_Request { header = Header(0x2BDB), BizReq = new BizReqHeader { szPositionSequenceNumber = position, uRequestNumber = 50 } });
                types.AddRange(reply.InfoList);
                // RspPosStr is static and holds the position of the latest reply, so it must be
                // read before the next Send overwrites it.
                position = F11227_Response.RspPosStr;
                replies++;
            } while (F11227_Response.ResponseCount == 50 || F11227_Response.uFlags == -128);
            Assert.Equal(2, replies);
            Assert.Equal(51, types.Count);
            // Comparing by the type's default equality, this checks that the second reply repeated
            // no row of the first.
            Assert.Equal(51, types.Distinct().Count());

            // 0x283D is 10301, and 0x2BDB above is 11227. With TotalAction 1 the single row's
            // RowCount is the match count. The same request object is then reused with TotalAction
            // 0 to fetch the three rows, in code order.
            var request = new F10301_Request { header = Header(0x283D), BizReq = Page(1), ExchangeType = "1", StockType = "T00", StockCode = "", TotalAction = 1 };
            Assert.Equal(3, Send(_Context.CmdManger.F10301InfoCommand, request).InfoList.Single().RowCount);
            request.TotalAction = 0;
            Assert.Equal(new[] { "600000", "601318", "601988" }, Send(_Context.CmdManger.F10301InfoCommand, request).InfoList.Select(x => x.StockCode));

            // Empty ExchangeType and StockType leave those filters out, and the partial code
            // "6013" matches just one of the stocks listed above.
            var search = new F10301_Request { header = Header(0x283D), BizReq = Page(1), ExchangeType = "", StockType = "", StockCode = "6013", TotalAction = 0 };
            Assert.Equal("中国平安", Send(_Context.CmdManger.F10301InfoCommand, search).InfoList.Single().StockName);
        }

        [Fact]
        public void CollateralEdit_ChangesTheRowTheListReturns()
        {
            // The edit is sent first. The row is then found by a search on its exact code, and its
            // three edited fields are compared as boxed objects, so one Equal covers both doubles
            // and a char.
            var edit = new F10318_Request { header = Header(10318), ExchangeType = "1", StockCode = "601988", AssureRatio = 0.5, AssureStdRatio = 0.55, AssureStatus = '1' };
            Assert.False(Send(_Context.CmdManger.ModAssureCodeInfoCommand, edit).IsError);

            var search = new F10301_Request { header = Header(0x283D), BizReq = Page(1), ExchangeType = "", StockType = "", StockCode = "601988", TotalAction = 0 };
            var row = Send(_Context.CmdManger.F10301InfoCommand, search).InfoList.Single();
            Assert.Equal(new object[] { 0.5, 0.55, '1' }, new object[] { row.AssureRatio, row.AssureStdRatio, row.AssureStatus });

            // A code that is not on the list is refused with error 1005.
            edit.StockCode = "699999";
            Assert.Equal(1005, Send(_Context.CmdManger.ModAssureCodeInfoCommand, edit).ErrorNo);
        }

        [Fact]
        public void Underlying_TypeListInTwoReplies_ListByType_CodeSearch()
        {
            // Same paging loop as the collateral test: 51 types come back over successive replies
            // of up to 50.
            var types = new List<CUnderlyCodeRsp>();
            long position = 0;
            do
            {
                types.AddRange(Send(_Context.CmdManger.F10305InfoCommand, new F10305_Request { header = Header(10305), BizReq = new BizReqHeader { szPositionSequenceNumber = position, uRequestNumber = 50 } }).InfoList);
                position = F10305_Response.RspPosStr;
            } while (F10305_Response.ResponseCount == 50 || F10305_Response.uFlags == -128);
            Assert.Equal(51, types.Count);

            // Exchange "2" with type T30 matches exactly one stock, counted first and then listed
            // as 000030.
            var request = new F10302_Request { header = Header(10302), BizReq = Page(1), ExchangeType = "2", StockType = "T30", StockCode = "", TotalAction = 1 };
            Assert.Equal(1, Send(_Context.CmdManger.F10302InfoCommand, request).InfoList.Single().RowCount);
            request.TotalAction = 0;
            Assert.Equal("000030", Send(_Context.CmdManger.F10302InfoCommand, request).InfoList.Single().StockCode);

            // A non-numeric term in StockCode still finds exactly one stock, 601988.
            var search = new F10302_Request { header = Header(10302), BizReq = Page(1), ExchangeType = "", StockType = "", StockCode = "银行", TotalAction = 0 };
            Assert.Equal("601988", Send(_Context.CmdManger.F10302InfoCommand, search).InfoList.Single().StockCode);
        }

        [Fact]
        public void UnderlyingEdit_ChangesTheRowTheListReturns()
        {
            // All seven fields set by the edit come back unchanged in the row the list query
            // returns.
            var edit = new F10319_Request { header = Header(10319), ExchangeType = "1", StockCode = "601318", FinRatio = 0.8, FinStdRatio = 0.9, FinStatus = '1', SloRatio = 0.6, SloStdRatio = 0.7, SloStatus = '1', SloLackFlag = '1' };
            Assert.False(Send(_Context.CmdManger.ModUnderlyCodeInfoCommand, edit).IsError);

            var search = new F10302_Request { header = Header(10302), BizReq = Page(1), ExchangeType = "", StockType = "", StockCode = "601318", TotalAction = 0 };
            var row = Send(_Context.CmdManger.F10302InfoCommand, search).InfoList.Single();
            Assert.Equal(new object[] { 0.8, 0.9, '1', 0.6, 0.7, '1', '1' }, new object[] { row.FinRatio, row.FinStdRatio, row.FinStatus, row.SloRatio, row.SloStdRatio, row.SloStatus, row.SloLackFlag });
        }

        [Fact]
        public void TransferFares_TypeTree_ThenFaresOfOneSubtype()
        {
            // Only uRequestNumber is set, so the position is 0 and the list starts at its
            // beginning. FareSubType is turned into a string for the F10306_Info rows the tree is
            // built from.
            var types = Send(_Context.CmdManger.F10306InfoCommand, new F10306_Request { header = Header(10306), BizReq = new BizReqHeader { uRequestNumber = 50 } }).InfoList
                .Select(x => new F10306_Info { ExchangeType = x.ExchangeType, FareSubType = x.FareSubType.ToString() }).ToList();
            // Per the asserts, the top level holds one node per exchange and the second level
            // holds that exchange's fare subtypes, named by their prompts. Each child points to
            // its parent, and a leaf's Field is "FareSubType". The second exchange has only one
            // subtype.
            var tree = types.ListGroupbyOblelinTree("ExchangeType", "FareSubType", "1301", "FareSubType");
            Assert.Equal(new[] { "上海", "深圳" }, tree.Select(x => x.Name));
            Assert.Equal(new[] { "融资", "融券" }, tree[0].Children.Select(x => x.Name));
            Assert.Same(tree[0], tree[0].Children[1].Parent);
            Assert.Equal("FareSubType", tree[1].Children.Single().Field);

            // Exchange "1" with subtype '2' has two fares, and their TransferFare2 values come
            // back in the order asserted.
            var request = new F10303_Request { header = Header(10303), BizReq = Page(1), ExchangeType = "1", FareSubType = '2', TotalAction = 1 };
            Assert.Equal(2, Send(_Context.CmdManger.F10303InfoCommand, request).InfoList.Single().RowCount);
            request.TotalAction = 0;
            Assert.Equal(new[] { 0.1035, 0.1 }, Send(_Context.CmdManger.F10303InfoCommand, request).InfoList.Select(x => x.TransferFare2));
        }

        [Fact]
        public void CreditLevelRates_CountAndSecondPage()
        {
            // There are 52 credit levels. Page 1 lists 50 of them, and page 2 lists the remaining
            // 52 - 50 = 2, L50 and L51.
            Assert.Equal(52, Send(_Context.CmdManger.F10304InfoCommand, new F10304_Request { header = Header(10304), BizReq = Page(1), TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal(50, Send(_Context.CmdManger.F10304InfoCommand, new F10304_Request { header = Header(10304), BizReq = Page(1) }).InfoList.Count);
            Assert.Equal(new[] { "L50", "L51" }, Send(_Context.CmdManger.F10304InfoCommand, new F10304_Request { header = Header(10304), BizReq = Page(2) }).InfoList.Select(x => x.CrdtLevel));
        }

        [Fact]
        public void Blacklist_CountAndCodeFilter()
        {
            // An empty code counts the whole blacklist (3). Code 000002 returns that single
            // entry's row.
            Assert.Equal(3, Send(_Context.CmdManger.F10307InfoCommand, new F10307_Request { header = Header(10307), BizReq = Page(1), StockCode = "", TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal("黑名单二", Send(_Context.CmdManger.F10307InfoCommand, new F10307_Request { header = Header(10307), BizReq = Page(1), StockCode = "000002" }).InfoList.Single().StockName);
        }

        [Fact]
        public void SpecialBusinessDates_LoadedThroughTheViewModel()
        {
            // Running the command directly loads F10309_InfoShow before Execute returns. The first
            // row's DateType is a text label while the others stay as the codes "1" and "2", and
            // InitDate is read as a uint.
            var viewModel = new CrdtSpecialBusiDateQryVM();
            viewModel.PluginLoadedCommand.Execute(null);
            Assert.Equal(new[] { "T-90自然日", "1", "2" }, viewModel.F10309_InfoShow.Select(x => x.DateType));
            Assert.Equal(20240501u, viewModel.F10309_InfoShow[1].InitDate);
        }

        [Fact]
        public void SecurityGroups_OneGroupAndAll()
        {
            // Group 1 has two stocks. StockgroupNo -1 lists the stocks of every group, three in
            // the order asserted.
            Assert.Equal(2, Send(_Context.CmdManger.F10310InfoCommand, new F10310_Request { header = Header(10310), BizReq = Page(1), StockgroupNo = 1, TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal(new[] { "600001", "000030", "600002" }, Send(_Context.CmdManger.F10310InfoCommand, new F10310_Request { header = Header(10310), BizReq = Page(1), StockgroupNo = -1 }).InfoList.Select(x => x.StockCode));
        }

        [Fact]
        public void SecurityConcentrationRatios_CountAndRows()
        {
            // Two rows are counted, then listed with StockConcRatio 0.3 and then 0.2.
            Assert.Equal(2, Send(_Context.CmdManger.F10311InfoCommand, new F10311_Request { header = Header(10311), BizReq = Page(1), TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal(new[] { 0.3, 0.2 }, Send(_Context.CmdManger.F10311InfoCommand, new F10311_Request { header = Header(10311), BizReq = Page(1) }).InfoList.Select(x => x.StockConcRatio));
        }

        [Fact]
        public void GroupConcentrationRatios_CountAndRows()
        {
            // Two rows are counted, then listed with GroupConcentRatio 0.5 and then 0.4.
            Assert.Equal(2, Send(_Context.CmdManger.F10312InfoCommand, new F10312_Request { header = Header(10312), BizReq = Page(1), TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal(new[] { 0.5, 0.4 }, Send(_Context.CmdManger.F10312InfoCommand, new F10312_Request { header = Header(10312), BizReq = Page(1) }).InfoList.Select(x => x.GroupConcentRatio));
        }

        [Fact]
        public void PackageTemplates_OnePackageAndAll()
        {
            // PackageNo 0 counts three templates in all. PackageNo 2 lists the two templates of
            // that one package, with kinds "1" and "2".
            Assert.Equal(3, Send(_Context.CmdManger.F10323InfoCommand, new F10323_Request { header = Header(10323), BizReq = Page(1), PackageNo = 0, TotalAction = 1 }).InfoList.Single().RowCount);
            Assert.Equal(new[] { "1", "2" }, Send(_Context.CmdManger.F10323InfoCommand, new F10323_Request { header = Header(10323), BizReq = Page(1), PackageNo = 2 }).InfoList.Select(x => x.PackageKindStr));
        }

        [Fact]
        public void BackupCore_RefusedBeforeLogin_ServesAfter_RefusesEdits()
        {
            // A second argument of 0x22 sends the request to the backup core. Until that core has
            // issued a token, it answers with an error reply instead of rows.
            var before = Send(_Context.CmdManger.F10307InfoCommand, new F10307_Request { header = Header(10307, 0x22), BizReq = Page(1), StockCode = "", TotalAction = 1 });
            Assert.True(before.IsError);
            Assert.Equal("备机未登录或令牌无效", before.ErrorMessage);

            // Once the backup token is obtained, the same count query returns the full blacklist
            // count of 3.
            SlaveInfoServer.GetSLAVEToken();
            Assert.Equal(3, Send(_Context.CmdManger.F10307InfoCommand, new F10307_Request { header = Header(10307, 0x22), BizReq = Page(1), StockCode = "", TotalAction = 1 }).InfoList.Single().RowCount);

            // The backup core serves queries but refuses any edit, returning an error message
            // instead of applying it.
            var edit = new F10318_Request { header = Header(10318, 0x22), ExchangeType = "1", StockCode = "600001", AssureRatio = 0.1, AssureStatus = '1' };
            Assert.Equal("备机不允许更新数据", Send(_Context.CmdManger.ModAssureCodeInfoCommand, edit).ErrorMessage);
        }
    }
}
