/*
 * Queries credit level rate records from a backend function over TCP and shows them one page at a
 * time in a bound collection. Loading the view and switching cores both reset the page and count,
 * then send a count request through DoQry. They send a data request only when the resulting
 * TotalCount is positive. A page change sends just the data request. DoQry reads the page from
 * CurrIndex itself and builds the header from the selected core and its token, so CoreStatus must
 * be set by CoreStatus_Init, run from PluginLoadedCommand, before any request.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Windows.Input;
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Core;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.Framework.Models;
using HSUCF.WPF.Controls;
using OBLELIN.Domain.Services;
using OBLELIN.CrdtArg.Views;
using OBLELIN.CrdtArg.Sdk.Model;


namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// View model for CrdtlevelrateQryView; each property stores its value through the base class
    /// GetValue/SetValue calls, keyed by a lambda naming that property.
    /// </summary>
    public class CrdtlevelrateQryVM : UfcViewModel
    {
        public CrdtlevelrateQryVM()
        {
            // Created once and afterwards only cleared and refilled, so the bound view keeps the
            // same collection instance.
            CrdtlevelrateViewData = new ObservableCollection<F10304_Info>();
        }

        /// <summary>
        /// One-based page number that DoQry turns into a record offset.
        /// </summary>
        public uint CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        /// <summary>
        /// Total record count from the count reply; callers use it to decide whether to fetch rows
        /// at all.
        /// </summary>
        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        public ObservableCollection<F10304_Info> CrdtlevelrateViewData
        {
            get { return GetValue(() => CrdtlevelrateViewData); }
            set { SetValue(() => CrdtlevelrateViewData, value); }
        }

        /// <summary>
        /// 核心状态显示
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }

        /// <summary>
        /// 核心状态
        /// </summary>
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        public ICommand PluginLoadedCommand
        {
            get
            {
                // Receives the view on load and keeps it for page changes, rebuilds the core
                // choices with the host selected, and returns to the first page before querying.
                return new RelayCommand<Views.CrdtlevelrateQryView>((o) =>
                {
                    _view = o;
                    CoreStatus_Init();
                    CurrIndex = CurrIndexDefault;
                    // Cleared before the count request, so a failed count leaves it at 0 and
                    // skips the data request.
                    TotalCount = 0;

                    CrdtlevelrateViewData.Clear();
                    try
                    {
                        // DoQry returns nothing, so the outcome is read from TotalCount: a
                        // positive count means the count reply was valid and reported records.
                        DoQry(TotalAction);
                        if (TotalCount > 0)
                        {
                            // Data request with the default action, at the offset for CurrIndex,
                            // which was just reset to page 1.
                            DoQry();
                        }
                    }
                    catch (Exception e)
                    {
                        UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 页码改变，查询数据
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            // Fetches only the rows for the page already in CurrIndex, without recounting; _view
            // is set only by PluginLoadedCommand, which must run first.
            get
            {
                return new RelayCommand(() =>
                {
                    //未激活时界面不处理
                    if (this._view.IsActivated == false)
                        return;

                    CrdtlevelrateViewData.Clear();
                    try
                    {
                        // DoQry computes the offset from CurrIndex itself, so no position is
                        // passed.
                        DoQry();
                    }
                    catch (Exception e)
                    {
                        UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 核心切换事件
        /// </summary>
        public ICommand CoreChangedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Value "34" is the backup core; switching to it fetches the backup token that
                    // DoQry puts in the header.
                    if (CoreStatus.Value == "34")
                    {
                        try
                        {
                            SlaveInfoServer.GetSLAVEToken();
                        }
                        catch (Exception e)
                        {
                            UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                            // A failed backup login is only reported; the requery below still
                            // runs.
                            HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                        }

                    }
                    // Reset before the recount, so a failed count against the new core leaves 0
                    // and skips the data request.
                    TotalCount = 0;
                    CurrIndex = CurrIndexDefault;     
                    CrdtlevelrateViewData.Clear();
                    try
                    {
                        DoQry(TotalAction);
                        if (TotalCount > 0)
                        {
                            DoQry();
                        }
                    }
                    catch (Exception e)
                    {
                        UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }
        /// <summary>
        /// Function number written into every request header to select the backend function.
        /// </summary>
        readonly UInt16 _funcNo = 10304; //功能号
        UInt16 _pageRecordCount = 50;//每页记录数
        /// <summary>
        /// Sent as the request's TotalAction field to ask for the record count; DoQry's default
        /// Action of 0 asks for rows.
        /// </summary>
        readonly Int32 TotalAction = 1; //记录条数0，条数1

        readonly Int32 DataAction = 0;
        /// <summary>
        /// Page that loading and core switching return to.
        /// </summary>
        readonly UInt32 CurrIndexDefault = 1; //默认当前页
        private Views.CrdtlevelrateQryView _view;

        /// <summary>
        /// Sends one request, a count when Action equals TotalAction and a row fetch otherwise, and
        /// the reply callback writes the result into TotalCount or CrdtlevelrateViewData.
        /// </summary>
        private void DoQry(Int32 Action = 0)
        {
            // Offset is page size times (page - 1), e.g. page 4 gives 50 * 3 = 150; the count
            // request sends this offset too, and CurrIndex must be at least 1.
            long position = _pageRecordCount * (CurrIndex - 1);  //起始位置

            #region  组包
            //构建请求体
            TcpMsgHeader tcpHeader = new TcpMsgHeader(); //报文头 
            tcpHeader.uFuncNo = _funcNo;
            // The selected core's value doubles as the message type byte, 2 for the host or 34 for
            // the backup; CoreStatus must not be null here.
            tcpHeader.uMsgType = Convert.ToByte(CoreStatus.Value);
            // Backup requests use the token from CoreChangedCommand; host requests use the shared
            // session token.
            if (CoreStatus.Value == "34")
            {
                tcpHeader.uToken = SlaveInfoServer.SlaveToken
                    ;
            }
            else
            {
                tcpHeader.uToken = TcpToken.Head.uToken;

            }
            //构建业务请求头
            BizReqHeader BizReq = new BizReqHeader();
            BizReq.szPositionSequenceNumber = position;
            BizReq.uRequestNumber = _pageRecordCount;//每页请求记录数       
            #endregion

            #region 收包

            // No package number is sent; the request carries only the header, the paging fields
            // and the action.
            _Context.CmdManger.F10304InfoCommand.ExecuteSync(new F10304_Request
                                                                                        {
                                                                                            header = tcpHeader,
                                                                                            BizReq = BizReq,
                                                                                            TotalAction = Action
                                                                                        }, (wr =>
                                                                                        {
                                                                                            
                                                                                            // On an error result the user sees the server's
                                                                                            // message, or a generic one when the error number is
                                                                                            // 0, and TotalCount and the rows stay as they were.
                                                                                            if (wr.Result.IsError)
                                                                                            {
                                                                                                if (wr.Result.ErrorNo == 0)
                                                                                                    HsMessageBox.Show("应答异常！", true);
                                                                                                else
                                                                                                    HsMessageBox.Show(wr.Result.ErrorMessage, true);

                                                                                                return;
                                                                                            }
                                                                                            // The count is the first reply item's RowCount; this
                                                                                            // relies on the reply holding at least one item,
                                                                                            // since FirstOrDefault yields null on an empty list.
                                                                                            if (Action == TotalAction)
                                                                                            {
                                                                                                //总条数返回
                                                                                                TotalCount = wr.Result.InfoList.FirstOrDefault()
                                                                                                    .RowCount;
                                                                                            }
                                                                                            else
                                                                                            {

                                                                                                //记录返回
                                                                                                foreach (COblelinCrdtlevelrateRsp crdtlevelrate in wr.Result.InfoList)
                                                                                                {
                                                                                                    // The two ratios are converted to decimal for
                                                                                                    // display, while CrdtLevel and OrganFlag are copied
                                                                                                    // as received.
                                                                                                    F10304_Info info = new F10304_Info
                                                                                                    {
                                                                                                        CrdtLevel = crdtlevelrate.CrdtLevel,
                                                                                                        FinRatio = Convert.ToDecimal(crdtlevelrate.FinRatio),
                                                                                                        OrganFlag = crdtlevelrate.OrganFlag,
                                                                                                        SloRatio = Convert.ToDecimal(crdtlevelrate.SloRatio)
                                                                                                    };
                                                                                                    CrdtlevelrateViewData.Add(info);
                                                                                                }

                                                                                            }
                                                                                        }));
            #endregion
        }
        private void CoreStatus_Init()
        {
            // Base-16 parsing turns "2" into 2 and "22" into 34, giving the values "2" for the
            // host and "34" for the backup that the checks above compare against.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue() {Value = Convert.ToInt32("2", 16).ToString(), Name = "主机"},
                new NameValue() {Value = Convert.ToInt32("22", 16).ToString(), Name = "备机"}
            };

            // Selects the host entry, so each plugin load starts on the host core.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }
    }
}
