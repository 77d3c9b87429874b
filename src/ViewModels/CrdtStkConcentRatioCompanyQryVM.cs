/*
 * Shows paged single-client, single-security position concentration records fetched with request
 * 10311 from the 主机 or the 备机. The same request serves two purposes: action 1 returns the total
 * row count, and action 0 returns rows starting at an offset. On load and on a core switch the
 * page resets to 1. A count request runs first, and the first page is fetched only if the count
 * succeeded. A page change fetches rows at the offset derived from CurrIndex and the page size of
 * 50, but only while the captured view is activated.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Views;
using OBLELIN.Domain.Services;


namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// 负债单客户单证券持仓集中度查询功能[10311]
    /// </summary>
    public class CrdtStkConcentRatioCompanyQryVM : UfcViewModel
    {
        /// <summary>
        /// Holds the offset of the first record on the current page, sent as
        /// szPositionSequenceNumber.
        /// </summary>
        private long _PositionStrStart;
        /// <summary>
        /// The page size sent as uRequestNumber, which is also the multiplier in the offset
        /// calculation.
        /// </summary>
        private ushort _RequestNum = 50;

        /// <summary>
        /// The view is captured by the load command and checked for IsActivated on page changes.
        /// </summary>
        CrdtStkConcentRatioCompanyQryView _View;
        public CrdtStkConcentRatioCompanyQryVM()
        {
            F10311_InfoShow = new ObservableCollection<F10311_Info>();
        }
        #region Property

        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int TotalCount
        {
            // The action-1 response sets this from the row count.
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public uint CurrIndex
        {
            // This is a 1-based page number, reset to 1 on load and on a core switch.
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        public ObservableCollection<F10311_Info> F10311_InfoShow
        {
            get { return GetValue(() => F10311_InfoShow); }
            set { SetValue(() => F10311_InfoShow, value); }
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 加载命令
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            // The command receives the view as its parameter so the VM can keep a reference to it.
            get { return new RelayCommand<CrdtStkConcentRatioCompanyQryView>(PluginLoadedCommand_Action); }
        }
        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            get { return new RelayCommand(PageIndexChangeCommand_Action); }
        }
        /// <summary>
        /// 核心状态切换命令
        /// </summary>
        public ICommand CoreChangedCommand
        {
            get { return new RelayCommand(CoreChangedCommand_Action); }
        }
        #endregion

        #region Method

        /// <summary>
        /// 负债单客户单证券持仓集中度查询功能
        /// </summary>
        /// <param name="action"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool GetCrdtStkConcentRatioCompany(int action, long position = 0)
        {
            // With action 0 the response rows are added to the list; any other action only updates
            // TotalCount. Position is the record offset and defaults to 0, which means the first
            // page.
            bool Result = true;
            F10311_Request DataRequest = new F10311_Request();
            TcpMsgHeader header = new TcpMsgHeader
            {
                uFuncNo = 10311,

                uMsgType = System.Convert.ToByte(CoreStatus.Value),
            };
            // "34" is the 备机 value built by GetCoreStatus, so that option uses the slave token.
            if (CoreStatus.Value == "34")//从机
                header.uToken = SlaveInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;

            //请求表头信息
            BizReqHeader bizHeader = new BizReqHeader
            {
                szPositionSequenceNumber = position,

                uRequestNumber = _RequestNum,
            };
            DataRequest.header = header;
            DataRequest.BizReq = bizHeader;
            // TotalAction tells the server whether to return the count or the rows.
            DataRequest.TotalAction = action;
            //发送功能査询请求
            _Context.CmdManger.F10311InfoCommand.ExecuteSync(DataRequest, wr =>
            {

                if (wr.Result.IsError)
                {
                    Result = false;
                    if (wr.Result.ErrorNo == 0)
                        HsMessageBox.Show("应答异常！", true);
                    else
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                }
                else
                {
                    Result = true;
                    // Rows are appended field by field, so callers clear the list first.
                    if (action == 0)//全量
                    {
                        foreach (CrdtStkConcentRatioCompanyData item in wr.Result.InfoList) //循环赋值
                        {
                            F10311_Info DataInfo = new F10311_Info
                            {
                                StockType = item.StockType,
                                StockCode = item.StockCode,
                                ExchangeType = item.ExchangeType,
                                ModifyDate = item.ModifyDate,
                                StockgroupNo = item.StockgroupNo,
                                AssurescaleValue = item.AssurescaleValue,
                                ConcRatioType = item.ConcRatioType,
                                FundAccount = item.FundAccount,
                                MarketForwardDateFlag = item.MarketForwardDateFlag,
                                StockConcRatio = item.StockConcRatio,
                                CompanyNo = item.CompanyNo,
                            };
                            F10311_InfoShow.Add(DataInfo);
                        }

                    }
                    else
                    {
                        // Each item overwrites TotalCount, so it ends as the last item's RowCount.
                        // An empty list leaves it unchanged.
                        foreach (CrdtStkConcentRatioCompanyData item in wr.Result.InfoList) //循环赋值
                        {
                            TotalCount = item.RowCount;
                        }
                    }
                }
            });
            return Result;
        }


        private void GetCoreStatus()
        {
            // The hex strings become decimal text: "2" gives "2" for 主机, and "22" gives "34" for
            // 备机.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                 new NameValue() { Value =System.Convert.ToInt32("2",16).ToString(), Name = "主机" },
                new NameValue() { Value =System.Convert.ToInt32("22",16).ToString(), Name = "备机" },
            };
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        #endregion

        #region ICommand Action

        /// <summary>
        /// 加载命令
        /// </summary>
        private void PluginLoadedCommand_Action(CrdtStkConcentRatioCompanyQryView obj)
        {
            // The view must be stored before any page change, because
            // PageIndexChangeCommand_Action reads _View.IsActivated.
            _View = obj;
            GetCoreStatus();
            CurrIndex = 1;
            F10311_InfoShow.Clear();
            //查询
            try
            {
                // The count request runs first, and the first page is loaded only when it returned
                // without error.
                if (GetCrdtStkConcentRatioCompany(1))
                {
                    GetCrdtStkConcentRatioCompany(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }

        }
        /// <summary>
        /// 查询命令
        /// </summary>
        private void PageIndexChangeCommand_Action()
        {
            // Page-change events are ignored while the view is not activated.
            if (!_View.IsActivated)
                return;
            F10311_InfoShow.Clear();
            // For example, CurrIndex 3 gives (3 - 1) * 50 = 100, so records are requested from
            // offset 100.
            _PositionStrStart = (CurrIndex - 1) * _RequestNum;

            try
            {
                // Only rows are fetched here; TotalCount keeps the value from the last count
                // request.
                GetCrdtStkConcentRatioCompany(0, _PositionStrStart);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        /// <summary>
        /// 核心状态切换命令
        /// </summary>
        private void CoreChangedCommand_Action()
        {
            // A switch to 备机 fetches the slave token first. On failure the message is shown and
            // the query below still runs.
            if (CoreStatus.Value == "34")
            {
                try
                {
                    SlaveInfoServer.GetSLAVEToken();
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                }
            }
            // The page is reset so that the count and the first-page query start from offset 0 on
            // the new core.
            CurrIndex = 1;
            F10311_InfoShow.Clear();
            //查询
            try
            {
                if (GetCrdtStkConcentRatioCompany(1))
                {
                    GetCrdtStkConcentRatioCompany(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        #endregion
    }
}
