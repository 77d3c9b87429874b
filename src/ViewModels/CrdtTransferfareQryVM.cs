/*
 * Drives a query screen for transfer-fare discount rows. On load it fetches the category list with
 * function 10306 in batches of 50, groups it into a two-level tree and selects the first leaf. It
 * then asks function 10303 for a row count and, only when that count is positive, for one page of
 * detail rows. Selecting in the tree, changing the page and switching between the primary and
 * standby core each rerun part of that sequence. The chosen category pair is kept in _exchangeType
 * and _fareSubtype, the page in CurrIndex and the core in CoreStatus, and every request header is
 * built from CoreStatus, so PageLoadProc must run before any request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtArg.Sdk;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.Views;
using OBLELIN.Domain.Common;
using OBLELIN.Domain.Models;
using OBLELIN.Domain.Services;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// 交易城市转乘优惠查询 - ViewModel
    /// </summary>
    public class CrdtTransferfareQryVM: UfcViewModel
    {
        /// <summary>
        /// 交易功能号
        /// </summary>
        private readonly UInt16 _uFuncNoGetType = 10306;

        /// <summary>
        /// 交易功能号
        /// </summary>
        private readonly UInt16 _uFuncNoGetInfo = 10303;

        /// <summary>
        /// 交易请求条数
        /// </summary>
        private UInt16 _uRequestNumber = 50;

        /// <summary>
        /// 交易位置序列号
        /// </summary>
        private Int64 _szPositionSequenceNumber = 0;

        /// <summary>
        /// 业务类型组信息
        /// </summary>
        private List<F10306_Info> _F10306List = new List<F10306_Info>();

        /// <summary>
        /// 当前选择交易业务类型大类
        /// </summary>
        private string _exchangeType;

        /// <summary>
        /// 当前选择交易业务类型子类
        /// </summary>
        private string _fareSubtype;

        /// <summary>
        /// 查询交易次数，总数
        /// </summary>
        private readonly Int32 QueryGetTotalCount = 1;

        /// <summary>
        /// 查询交易次数，明细信息
        /// </summary>
        private readonly Int32 QueryGetDetailInfo = 0;

        /// <summary>
        /// 当前界面
        /// </summary>
        private CrdtCashInfoQryView _View;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CrdtTransferfareQryVM()
        {
            // The commands only clear TransferfareViewData and refill it in place, while
            // SendTransferfareTypeRequest replaces the tree collection with a new instance.
            TreeDataTransferfaretype = new ObservableCollection<OblelinTreeModel>();
            TransferfareViewData = new ObservableCollection<F10303_Info>();
        }

        /// <summary>
        /// Tree菜单数据
        /// </summary>
        public ObservableCollection<OblelinTreeModel> TreeDataTransferfaretype
        {
            get { return GetValue(() => TreeDataTransferfaretype); }
            set { SetValue(() => TreeDataTransferfaretype, value); }
        }

        /// <summary>
        /// 查询条件
        /// 查询内容
        /// </summary>
        public string SearchKey
        {
            get { return GetValue(() => SearchKey); }
            set { SetValue(() => SearchKey, value); }
        }

        /// <summary>
        /// 核心状态显示（主机、备机）
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }

        /// <summary>
        /// 核心状态（主机、备机）
        /// </summary>
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        /// <summary>
        /// 交易总数
        /// </summary>
        public Int32 TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        /// <summary>
        /// 查询交易次数
        /// 当前应答次数
        /// </summary>
        public uint CurrIndex
        {
            // This is a 1-based page number, which SendRequestGetInfo turns into a row offset, so
            // page 1 starts at row 0.
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        /// <summary>
        /// 转乘优惠指导折扣查询结果信息
        /// </summary>
        public ObservableCollection<F10303_Info> TransferfareViewData
        {
            get { return GetValue(() => TransferfareViewData); }
            set { SetValue(() => TransferfareViewData, value); }
        }

        /// <summary>
        /// 激活
        /// 初始化时执行
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            get
            {
                return new RelayCommand<CrdtCashInfoQryView>(o =>
                {
                    // The view passed as the command parameter is kept in _View, which
                    // PageIndexChangeCommand reads to ignore paging while the view is not
                    // activated.
                    _View = o;
                    // Category batches are appended across the recursive requests, so earlier
                    // content is removed first, and the category query starts again from position
                    // 0, to avoid duplicate or missing tree nodes on reload.
                    _F10306List.Clear();
                    _szPositionSequenceNumber = 0;
                    // Detail results are appended, so the grid is emptied before the first page,
                    // and a failed count leaves the total at 0.
                    TransferfareViewData.Clear();
                    TotalCount = 0;
                    try
                    {
                        // This must run before SendTransferfareTypeRequest, because building the
                        // request header reads CoreStatus.
                        PageLoadProc();
                        // On success this also sets _exchangeType and _fareSubtype to the first
                        // tree node and its first child, which the guard below then tests.
                        SendTransferfareTypeRequest();
                        // 城市、业务类型选择后开始查询
                        if (!string.IsNullOrEmpty(_exchangeType) && !string.IsNullOrEmpty(_fareSubtype))
                        {
                            // A fresh load always starts at page 1, which SendRequestGetInfo turns
                            // into row offset 0.
                            CurrIndex = 1;
                            SendRequestGetInfo(QueryGetTotalCount);
                            // This reads the TotalCount set by the count reply handler, so it
                            // depends on that handler having run by the time SendRequestGetInfo
                            // returns. A count of 0, or a failed count request, skips the detail
                            // request.
                            if (TotalCount > 0)
                            {
                                SendRequestGetInfo(QueryGetDetailInfo);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // An exception from any step of the load sequence, including the category
                        // request, is logged with its stack trace and reported with one generic
                        // message, and the steps after the throwing one do not run.
                        UcfContext.LogError(exp.Message + Environment.NewLine + exp.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 分页操作
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (!_View.IsActivated)
                    {
                        return;
                    }
                    // Only the detail request is sent for the new page. TotalCount is kept from
                    // the last count query, and the row offset comes from the current CurrIndex.
                    TransferfareViewData.Clear();
                    //执行分页操作
                    try
                    {
                        SendRequestGetInfo(QueryGetDetailInfo);
                    }
                    catch (Exception exp)
                    {
                        UcfContext.LogError(exp.Message + Environment.NewLine + exp.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 菜单选择事件
        /// </summary>
        public ICommand OblelinTreeSelectCommand
        {
            get
            {
                return new RelayCommand<OblelinTreeModel>(o =>
                {
                    if (o == null)
                    {
                        return;
                    }
                    // A category node selects itself plus its first child's code, and a
                    // subcategory node takes its parent's code and its own. A node whose Field is
                    // neither keeps the previous selection but still clears the grid and reruns
                    // the query below.
                    if (o.Field == "ExchangeType")
                    {
                        _exchangeType = o.Value;
                        _fareSubtype = o.Children.FirstOrDefault().Value;
                    }
                    else if (o.Field == "FareSubType")
                    {
                        _exchangeType = o.Parent.Value;
                        _fareSubtype = o.Value;
                    }
                    // 清空原有数据
                    TotalCount = 0;
                    // Resetting CurrIndex to 1 starts the new selection on its first page.
                    // _szPositionSequenceNumber is read only by the category request.
                    CurrIndex = 1;
                    _szPositionSequenceNumber = 0;
                    SearchKey = "";
                    TransferfareViewData.Clear();
                    try
                    {
                        // 城市、业务类型选择后开始查询
                        if (!string.IsNullOrEmpty(_exchangeType) && !string.IsNullOrEmpty(_fareSubtype))
                        {
                            // This uses the same count-then-detail order as the load command, and
                            // no detail request is sent when the count is 0.
                            SendRequestGetInfo(QueryGetTotalCount);
                            if (TotalCount > 0)
                            {
                                SendRequestGetInfo(QueryGetDetailInfo);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        UcfContext.LogError(exp.Message + Environment.NewLine + exp.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 核心状态切换
        /// 主机、备机查询切换
        /// </summary>
        public ICommand CoreChangedCommand
        {
            get
            {
                return new RelayCommand (() =>
                {
                    // 业务类型未确认
                    if (string.IsNullOrEmpty(_fareSubtype))
                    {
                        return;
                    }
                    // "34" is the standby entry built in PageLoadProc, because hexadecimal "22" is
                    // 34, and the primary entry is "2".
                    if (CoreStatus.Value == "34")
                    {
                        // 备机查询需备机激活
                        try
                        {
                            // This gets the standby token that both request builders read from
                            // SlaveInfoServer.SlaveToken. If it throws, the failure is logged and
                            // shown, and execution then continues to the queries below.
                            SlaveInfoServer.GetSLAVEToken();
                        }
                        catch (Exception exp)
                        {
                            UcfContext.LogError(exp.Message + Environment.NewLine + exp.StackTrace + Environment.NewLine);
                            HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                        }
                    }
                    // 查询信息
                    TotalCount = 0;
                    // Switching core resets the grid to page 1 and fetches the count again before
                    // any detail page is requested.
                    CurrIndex = 1;
                    TransferfareViewData.Clear();
                    try
                    {
                        SendRequestGetInfo(QueryGetTotalCount);
                        if (TotalCount > 0)
                        {
                            SendRequestGetInfo(QueryGetDetailInfo);
                        }
                    }
                    catch (Exception exp)
                    {
                        UcfContext.LogError(exp.Message + Environment.NewLine + exp.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 初始化核心状态界面显示
        /// </summary>
        private void PageLoadProc()
        {
            // The hexadecimal strings are converted to decimal text: "02" gives "2" for the
            // primary core and "22" gives "34" for the standby core. These are the strings
            // compared with "34" and passed to Convert.ToByte as the message type.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>()
            {
                new NameValue() { Value = Convert.ToInt32("02", 16).ToString(), Name = "主机" },
                new NameValue() { Value = Convert.ToInt32("22", 16).ToString(), Name = "备机" }
            };
            // The primary entry is selected by default, so the first requests after load use
            // message type 2 and the token from TcpToken.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        /// <summary>
        /// 发送转乘优惠业务类型查询
        /// </summary>
        private void SendTransferfareTypeRequest()
        {
            // 组合交易
            var tcpMsgHeader = new TcpMsgHeader(); // 消息头
            tcpMsgHeader.uFuncNo = _uFuncNoGetType; // 功能号
            // CoreStatus.Value is decimal text, so Convert.ToByte yields 2 or 34 here.
            tcpMsgHeader.uMsgType = Convert.ToByte(CoreStatus.Value); // 主备机  
            if (CoreStatus.Value == "34")
            {
                // 备机
                tcpMsgHeader.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                // 主机
                tcpMsgHeader.uToken = TcpToken.Head.uToken;
            }
            var bizReqHeader = new BizReqHeader();
            // Unlike the detail request, this offset is the cursor returned by the previous batch
            // rather than one derived from a page number. PluginLoadedCommand resets it to 0
            // before the first batch.
            bizReqHeader.szPositionSequenceNumber = _szPositionSequenceNumber;
            bizReqHeader.uRequestNumber = _uRequestNumber;
            // More batches are requested by recursing from inside the reply handler, and
            // PluginLoadedCommand reads the selection this handler sets as soon as the method
            // returns.
            _Context.CmdManger.F10306InfoCommand.ExecuteSync(new F10306_Request()
            {
                header = tcpMsgHeader,
                BizReq = bizReqHeader,
            },
            wr =>
            {
                if (wr.Result.IsError)
                {
                    // An error reply with ErrorNo 0 gets a generic message, and any other error
                    // number shows the reply's ErrorMessage. No tree is built on error.
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！", true);
                    }
                    else
                    {
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                    }
                }
                else
                {
                    foreach (CTransferfareTypeRsp item in wr.Result.InfoList)
                    {
                        var newItem = new F10306_Info()
                        {
                            ExchangeType = item.ExchangeType,
                            FareSubType = item.FareSubType.ToString(),
                        };
                        // Batches build up in _F10306List until the last one arrives, so the tree
                        // is built once from every batch.
                        _F10306List.Add(newItem);
                    }
                    // A full batch, where ResponseCount equals the requested 50, or a uFlags value
                    // of -128, makes the code request another batch starting from RspPosStr. For
                    // example, 120 categories arrive as 50, 50 and 20, and only the short third
                    // batch builds the tree.
                    if (_uRequestNumber == F10306_Response.ResponseCount || F10306_Response.uFlags == -128)
                    {
                        _szPositionSequenceNumber = F10306_Response.RspPosStr;
                        SendTransferfareTypeRequest();
                    }
                    else
                    {
                        //处理Tree菜单数据
                        TreeDataTransferfaretype = _F10306List.ListGroupbyOblelinTree("ExchangeType", "FareSubType", "1301", "FareSubType");
                        // The first category and its first subcategory become the default
                        // selection, which PluginLoadedCommand queries right after this.
                        _exchangeType = TreeDataTransferfaretype.FirstOrDefault().Value;
                        _fareSubtype = TreeDataTransferfaretype.FirstOrDefault().Children.FirstOrDefault().Value;
                    }
                }
            });
        }

        /// <summary>
        /// 发送查询转乘优惠指导价数据
        /// </summary>
        /// <param name="Action">总数/明细</param>
        private void SendRequestGetInfo(int Action = 0)
        {
            // 组合交易
            var tcpMsgHeader = new TcpMsgHeader(); // 消息头
            tcpMsgHeader.uFuncNo = _uFuncNoGetInfo; // 功能号
            // Headers follow the same rules as the category request: message type 2 or 34 comes
            // from CoreStatus, and the standby token is used only when 34 is selected.
            tcpMsgHeader.uMsgType = Convert.ToByte(CoreStatus.Value); // 主备机  
            if (CoreStatus.Value == "34")
            {
                // 备机
                tcpMsgHeader.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                // 主机
                tcpMsgHeader.uToken = TcpToken.Head.uToken;
            }
            var bizReqHeader = new BizReqHeader();
            // This is the row offset for the page. With 50 rows per page, CurrIndex 1 gives 0 and
            // CurrIndex 3 gives 100.
            bizReqHeader.szPositionSequenceNumber = _uRequestNumber * (CurrIndex - 1);
            bizReqHeader.uRequestNumber = _uRequestNumber;
            // Only the first character of _fareSubtype is sent, so a code such as "1" goes out as
            // the char '1'. TotalAction is 1 to ask for the count and 0 to ask for detail rows.
            _Context.CmdManger.F10303InfoCommand.ExecuteSync(new F10303_Request()
            {
                header = tcpMsgHeader,
                BizReq = bizReqHeader,
                ExchangeType = _exchangeType,
                FareSubType = _fareSubtype[0],
                TotalAction = Action
            },
            wr =>
            {
                if (wr.Result.IsError)
                {
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！", true);
                    }
                    else
                    {
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                    }
                }
                else
                {
                    // 总数
                    if (Action == QueryGetTotalCount)
                    {
                        // The count reply carries the total in the first element's RowCount. An
                        // empty list gives the default row, whose RowCount is 0.
                        TotalCount = wr.Result.InfoList.FirstOrDefault().RowCount;
                    }
                    else
                    {
                        // Detail rows are appended, and every command clears TransferfareViewData
                        // before calling this, so the grid shows only the current page's rows.
                        foreach (COblelinTransferfareRsp item in wr.Result.InfoList)
                        {
                            // FareSubTypeStr is the display text looked up in the "FareSubType"
                            // dictionary for the row's code.
                            var newItem = new F10303_Info()
                            {
                                ExchangeType = item.ExchangeType,
                                FareSubType = item.FareSubType,
                                TransferFare1 = item.TransferFare1,
                                TransferFare2 = item.TransferFare2,
                                FareSubTypeStr = OblelinUtility.GetDictPrompt("FareSubType", item.FareSubType.ToString())
                            };
                            TransferfareViewData.Add(newItem);
                        }
                    }
                }
            });
        }
    }
}
