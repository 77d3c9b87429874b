/*
 * Backs a paged WPF query screen that sends function 10312 requests, carrying only paging and
 * count settings, to the target chosen in CoreStatus and fills F10312_InfoShow with the returned
 * rows. Loading the view and switching target reset to page 1 and call
 * GetCrdtGroupConcentRatioCompany twice: action 1 sets TotalCount, then action 0 loads the first
 * page when the first call reported no error. Page changes fetch only rows, at offset (CurrIndex -
 * 1) * RequestNum. PluginLoaded must run before the other commands because it stores the view and
 * sets the CoreStatus that every request reads.
 */
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Common.Sdk.Response;
using OBLELIN.CrdtArg.Views;
using OBLELIN.Domain.Services;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// 查询客户集中度对应的同控客户号列表及集中度
    /// </summary>
    public class CrdtGroupConcentRatioCompanyQryVM : UfcViewModel
    {
        #region Field

        /// <summary>
        /// Row offset of the page last requested by PageIndexChange.
        /// </summary>
        private long nTempQueryPosition;
        /// <summary>
        /// Rows per page; it is sent as the request's row limit and also scales the page number
        /// into an offset. The constructor sets it to 50.
        /// </summary>
        private ushort RequestNum;
        /// <summary>
        /// Set by PluginLoaded and read by PageIndexChange, so paging before the view loads would
        /// hit a null view.
        /// </summary>
        private CrdtGroupConcentRatioCompanyQryView m_View;

        #endregion

        #region Property

        /// <summary>
        /// Target list filled by SetStaticData; each Value is converted to the message type byte of
        /// the request header.
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }

        /// <summary>
        /// Selected target; the Value "34" selects the backup token in the request, and every other
        /// value uses the main session token.
        /// </summary>
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        /// <summary>
        /// One-based page number used to compute the request offset.
        /// </summary>
        public uint CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        public ObservableCollection<F10312_Info> F10312_InfoShow
        {
            get { return GetValue(() => F10312_InfoShow); }
            set { SetValue(() => F10312_InfoShow, value); }
        }

        #endregion

        #region Command
        public ICommand PluginLoadedCommand
        {
            get { return new RelayCommand<CrdtGroupConcentRatioCompanyQryView>(PluginLoaded); }
        }
        public ICommand PageIndexChangeCommand
        {
            get { return new RelayCommand(PageIndexChange); }
        }
        public ICommand CoreChangedCommand
        {
            get { return new RelayCommand(CoreChanged); }
        }
        #endregion

        #region Constructor declaration

        public CrdtGroupConcentRatioCompanyQryVM()
            : base()
        {
            RequestNum = 50;
            F10312_InfoShow = new ObservableCollection<F10312_Info>();
        }

        #endregion

        #region Method

        private void SetStaticData()
        {
            // "2" and "22" are parsed as hex, giving "2" and "34"; the second is the value the
            // token choice compares against.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue{Value = Convert.ToInt32("2",16).ToString(),Name = "主机"},
                new NameValue{Value = Convert.ToInt32("22",16).ToString(),Name = "备机"},
            };
            // The first entry is selected by default, so the initial load goes to the target with
            // Value "2".
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }
        private void PluginLoaded(CrdtGroupConcentRatioCompanyQryView view)
        {
            m_View = view;
            SetStaticData();
            CurrIndex = 1;
            F10312_InfoShow.Clear();
            // The row request only runs if the count request returned true. Exceptions are logged
            // with their stack trace and reported in a message box, leaving the list empty.
            try
            {
                if (GetCrdtGroupConcentRatioCompany(1))
                {
                    GetCrdtGroupConcentRatioCompany(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        private void PageIndexChange()
        {
            // Returns early while the view is inactive; relies on PluginLoaded having stored the
            // view.
            if (!m_View.IsActivated)
                return;
            F10312_InfoShow.Clear();
            // Offset of the first row on the page, e.g. page 2 at 50 rows gives 50. TotalCount is
            // not refreshed on page changes.
            nTempQueryPosition = (CurrIndex - 1) * RequestNum;
            try
            {
                GetCrdtGroupConcentRatioCompany(0, nTempQueryPosition);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        private void CoreChanged()
        {
            // For the backup target a new token is requested first; a failure is reported, and the
            // query below is still attempted.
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

            CurrIndex = 1;
            F10312_InfoShow.Clear();
            try
            {
                if (GetCrdtGroupConcentRatioCompany(1))
                {
                    GetCrdtGroupConcentRatioCompany(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// Sends one synchronous 10312 request and returns false if the reply carries an error.
        /// Action 1 sets TotalCount and action 0 appends rows to F10312_InfoShow, starting at
        /// position with at most RequestNum rows. Exceptions reach the caller.
        /// </summary>
        public bool GetCrdtGroupConcentRatioCompany(int action, long position = 0)
        {
            Boolean bRunStatus = true;
            TcpMsgHeader header = new TcpMsgHeader()
            {
                uFuncNo = 10312,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            // The header token follows the chosen target: the backup token for "34", otherwise the
            // main TCP token.
            if (CoreStatus.Value == "34")
            {
                header.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                header.uToken = TcpToken.Head.uToken;
            }
            BizReqHeader bizreq = new BizReqHeader()
            {
                szPositionSequenceNumber = position,
                uRequestNumber = RequestNum,
            };
            _Context.CmdManger.F10312InfoCommand.ExecuteSync(new F10312_Request()
            {
                header = header,
                BizReq = bizreq,
                TotalAction = action
            }, wr =>
            {
                if (wr.Result.IsError)
                {
                    bRunStatus = false;
                    // With error number 0 there is no server message, so a generic one is shown;
                    // other errors display the server text.
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！", true);
                    }
                    else
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                }
                else
                {
                    bRunStatus = true;
                    if (action == 0)
                    {
                        // Each returned record is copied into a new F10312_Info and appended,
                        // which is why callers clear the list first.
                        foreach (var result in wr.Result.InfoList)
                        {
                            F10312_Info info = new F10312_Info
                            {
                                StockType = result.StockType,
                                ModifyDate = result.ModifyDate,
                                StockgroupNo = result.StockgroupNo,
                                AssurescaleValue = result.AssurescaleValue,
                                ConcRatioType = result.ConcRatioType,
                                FundAccount = result.FundAccount,
                                MarketForwardDateFlag = result.MarketForwardDateFlag,
                                GroupConcentRatio = result.GroupConcentRatio,
                                MarketForwardDate = result.MarketForwardDate,
                            };
                            F10312_InfoShow.Add(info);
                        }
                    }
                    else
                    {
                        // TotalCount takes the RowCount of the last item; no items leaves it as it
                        // was.
                        foreach (var result in wr.Result.InfoList)
                        {
                            TotalCount = result.RowCount;
                        }
                    }
                }

            });
            // Returns the flag assigned in the callback, true by default.
            return bRunStatus;
        }

        #endregion

    }
}
