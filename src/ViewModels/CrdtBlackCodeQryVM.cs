/*
 * Backs a paged WPF query screen that sends function 10307 requests, filtered by the entered
 * StockCode, to the target chosen in CoreStatus and fills F10307_InfoShow with the returned rows.
 * Loading the view, pressing Enter in the code box and switching target all reset to page 1 and
 * call GetCrdtBlackCode twice: action 1 sets TotalCount, then action 0 loads the first page, but
 * only if the first call reported no error. Page changes fetch only rows, at offset (CurrIndex -
 * 1) * RequestNum. PluginLoaded must run before the other commands, since it stores the view and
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
    public class CrdtBlackCodeQryVM : UfcViewModel
    {
        #region Field

        /// <summary>
        /// Row offset of the page last requested by PageIndexChange.
        /// </summary>
        private long nTempQueryPosition;
        /// <summary>
        /// Page size: the row limit sent with each request and the step that turns a page number
        /// into an offset; set to 50 in the constructor.
        /// </summary>
        private ushort RequestNum;
        /// <summary>
        /// View passed in by PluginLoaded; PageIndexChange reads its IsActivated flag, so this is
        /// null until the view has loaded.
        /// </summary>
        private CrdtBlackCodeQryView m_View;

        #endregion

        #region Property

        /// <summary>
        /// Target choices built by SetStaticData; each Value is a decimal string that
        /// GetCrdtBlackCode converts to the message type byte.
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }

        /// <summary>
        /// Selected target; a Value of "34" makes requests use the backup token, and any other
        /// value uses the main TCP session token.
        /// </summary>
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        public string StockCode
        {
            get { return GetValue(() => StockCode); }
            set { SetValue(() => StockCode, value); }
        }

        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        /// <summary>
        /// One-based page number; page 1 maps to row offset 0.
        /// </summary>
        public uint CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        public ObservableCollection<F10307_Info> F10307_InfoShow
        {
            get { return GetValue(() => F10307_InfoShow); }
            set { SetValue(() => F10307_InfoShow, value); }
        }

        #endregion

        #region Command
        public ICommand PluginLoadedCommand
        {
            get { return new RelayCommand<CrdtBlackCodeQryView>(PluginLoaded); }
        }
        public ICommand TextEnterCommand
        {
            get { return new RelayCommand(TextEnter); }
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

        public CrdtBlackCodeQryVM()
            : base()
        {
            RequestNum = 50;
            F10307_InfoShow = new ObservableCollection<F10307_Info>();
        }

        #endregion

        #region Method

        private void SetStaticData()
        {
            // The hex strings parse to 2 and 34 ("22" in base 16 is 2 * 16 + 2), so the second
            // entry carries the "34" that the request code checks for.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue{Value = Convert.ToInt32("2",16).ToString(),Name = "主机"},
                new NameValue{Value = Convert.ToInt32("22",16).ToString(),Name = "备机"},
            };
            // Defaults to the first entry (Value "2"), so queries use the main token until the
            // user picks the other target.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }
        private void PluginLoaded(CrdtBlackCodeQryView view)
        {
            m_View = view;
            // The first load queries with an empty stock code.
            StockCode = "";
            SetStaticData();
            CurrIndex = 1;
            F10307_InfoShow.Clear();
            // The count request goes first and rows are fetched only when it succeeded. An
            // exception from either call is logged with its stack trace and shown to the user, and
            // the list stays empty as cleared above.
            try
            {
                if (GetCrdtBlackCode(1))
                {
                    GetCrdtBlackCode(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        private void TextEnter()
        {
            // A new filter restarts at page 1 and refreshes TotalCount before loading rows.
            CurrIndex = 1;
            F10307_InfoShow.Clear();
            try
            {
                if (GetCrdtBlackCode(1))
                {
                    GetCrdtBlackCode(0);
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
            // Page changes are ignored while the view is not active; m_View must already have been
            // set by PluginLoaded.
            if (!m_View.IsActivated)
                return;
            F10307_InfoShow.Clear();
            // First row of the page, e.g. page 3 with 50 rows per page gives (3 - 1) * 50 = 100.
            // Only rows are fetched here, so TotalCount keeps the value from the last count
            // request.
            nTempQueryPosition = (CurrIndex - 1) * RequestNum;
            try
            {
                GetCrdtBlackCode(0, nTempQueryPosition);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        private void CoreChanged()
        {
            // Choosing the backup target fetches a fresh backup token first; if that fails the
            // error is shown, but the query below still runs.
            if (CoreStatus.Value == "34")
            {
                try
                {
                    SlaveInfoServer.GetSLAVEToken();
                }
                catch(Exception ex)
                {
                    UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                }
            }

            CurrIndex = 1;
            F10307_InfoShow.Clear();
            try
            {
                if (GetCrdtBlackCode(1))
                {
                    GetCrdtBlackCode(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// Sends one synchronous 10307 request. It returns false when the reply reports an error
        /// and true otherwise, and leaves exceptions to the caller. Action 1 only updates
        /// TotalCount, while action 0 appends rows to F10307_InfoShow; position is the starting row
        /// offset and RequestNum the row limit.
        /// </summary>
        public bool GetCrdtBlackCode(int action, long position = 0)
        {
            Boolean bRunStatus = true;
            TcpMsgHeader header = new TcpMsgHeader()
            {
                uFuncNo = 10307,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            // The token has to match the target: the backup token for "34", otherwise the main
            // session token.
            if(CoreStatus.Value == "34")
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
            _Context.CmdManger.F10307InfoCommand.ExecuteSync(new F10307_Request()
            {
                header = header,
                BizReq = bizreq,
                StockCode = this.StockCode,
                TotalAction = action
            }, wr =>
            {
                if (wr.Result.IsError)
                {
                    bRunStatus = false;
                    // Error number 0 comes with no server text, so a generic message is shown
                    // instead; otherwise the server's own message is displayed.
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
                    if(action == 0)
                    {
                        // Rows are appended, so each caller clears F10307_InfoShow before asking
                        // for a page.
                        foreach (var result in wr.Result.InfoList)
                        {
                            F10307_Info info = new F10307_Info
                            {
                                StockType = result.StockType,
                                StockName = result.StockName,
                                StockCode = result.StockCode,
                                ExchangeType = result.ExchangeType
                            };
                            F10307_InfoShow.Add(info);
                        }
                    }
                    else
                    {
                        // Every item carries RowCount and the last one assigned wins; an empty
                        // list leaves TotalCount unchanged.
                        foreach (var result in wr.Result.InfoList)
                        {
                            TotalCount = result.RowCount;
                        }
                    }
                }

            });
            // Holds the flag set inside the callback, and stays true if the callback never
            // assigned it.
            return bRunStatus;
        }

        #endregion

    }
}
