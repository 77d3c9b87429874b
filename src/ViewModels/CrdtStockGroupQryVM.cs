/*
 * Backs a paged credit stock-group query screen that sends function 10310 over TCP and shows the
 * returned rows. Loading the view, pressing Enter or switching the core dropdown all run the same
 * refresh: go back to page 1, clear the rows, request the total count (action 1), and only if that
 * succeeds fetch the first page (action 0). Page changes fetch only rows, at an offset worked out
 * from CurrIndex and requestCount. The dropdown choice picks both the message type and the token
 * used for every request.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Common.Sdk.Response;
using OBLELIN.CrdtArg.Sdk;
using OBLELIN.CrdtArg.Views;
using OBLELIN.Domain.Services;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// View model that owns the query filters, the paging state and the list of result rows bound
    /// by the view.
    /// </summary>
    public class CrdtStockGroupQryVM : UfcViewModel
    {
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get
            {
                return base.GetValue(() => this.CoreStatus_InfoShow);
            }
            set
            {
                base.SetValue(() => this.CoreStatus_InfoShow, value);
            }
        }

        /// <summary>
        /// Selected dropdown entry; GetCrdtStockGroup reads its Value, so it must be set (by
        /// InitDropDown) before any query runs.
        /// </summary>
        public NameValue CoreStatus
        {
            get
            {
                return base.GetValue<NameValue>(() => this.CoreStatus);
            }
            set
            {
                base.SetValue(() => this.CoreStatus, value);
            }
        }

        public int StockgroupNo
        {
            get
            {
                return base.GetValue(() => this.StockgroupNo);
            }
            set
            {
                base.SetValue(() => this.StockgroupNo, value);
            }
        }

        /// <summary>
        /// Filled from RowCount when an action-1 request succeeds; the rows list is not used for
        /// this count.
        /// </summary>
        public int TotalCount
        {
            get
            {
                return base.GetValue(() => this.TotalCount);
            }
            set
            {
                base.SetValue(() => this.TotalCount, value);
            }
        }

        /// <summary>
        /// One-based page number; PageIndexChangeCommand turns it into the offset sent to the
        /// server.
        /// </summary>
        public uint CurrIndex
        {
            get
            {
                return base.GetValue(() => this.CurrIndex);
            }
            set
            {
                base.SetValue(() => this.CurrIndex, value);
            }
        }

        public ObservableCollection<F10310_Info> F10310_InfoShow
        {
            get
            {
                return base.GetValue(() => this.F10310_InfoShow);
            }
            set
            {
                base.SetValue(() => this.F10310_InfoShow, value);
            }
        }

        public ICommand PluginLoadedCommand
        {
            get
            {
                return new RelayCommand<CrdtStockGroupQryView>(o =>
                {
                    // Stores the view so PageIndexChangeCommand can check IsActivated; page
                    // changes depend on this command having run first.
                    this.crdtStockGroupQryView = o;
                    this.StockgroupNo = -1;
                    // Must come before the query, since it sets CoreStatus, which the request
                    // header needs.
                    InitDropDown();
                    this.CurrIndex = 1;
                    this.F10310_InfoShow.Clear();
                    try
                    {
                        // The row fetch runs only when the count request reports success, so an
                        // error result skips the row fetch.
                        if (this.GetCrdtStockGroup(1))
                        {
                            this.GetCrdtStockGroup(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
                    }
                });
            }
        }
        public ICommand TextEnterCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    this.CurrIndex = 1;
                    this.F10310_InfoShow.Clear();
                    try
                    {
                        if (this.GetCrdtStockGroup(1))
                        {
                            this.GetCrdtStockGroup(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
                    }
                });
            }
        }
        public ICommand PageIndexChangeCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Page changes while the view is not activated send no request.
                    if (!this.crdtStockGroupQryView.IsActivated)
                        return;
                    this.F10310_InfoShow.Clear();
                    // Offset of the first row on the page, e.g. page 3 with 50 rows per request
                    // gives (3 - 1) * 50 = 100.
                    this.position = (this.CurrIndex - 1) * requestCount;
                    try
                    {
                        GetCrdtStockGroup(0, position);
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
                    }
                });
            }
        }
        /// <summary>
        /// Bound to the core dropdown; runs ChangedCore, which fetches the second core's token
        /// first when that core is chosen.
        /// </summary>
        public ICommand CoreChangedCommand { get { return new RelayCommand(ChangedCore); } }

        /// <summary>
        /// Sends one 10310 request: action 1 updates TotalCount, and any other action appends the
        /// rows to F10310_InfoShow. Transport exceptions are not caught here and reach the calling
        /// command. The result is false only when the callback saw an error result.
        /// </summary>
        public bool GetCrdtStockGroup(int action, long position = 0)
        {
            var success = true;
            TcpMsgHeader header = new TcpMsgHeader()
            {
                uFuncNo = 10310,
                uMsgType = Convert.ToByte(this.CoreStatus.Value),
            };
            // "34" is the second dropdown entry (hex "22" is 34). That entry uses the token from
            // SlaveInfoServer, and the first entry uses the main TcpToken.
            if (this.CoreStatus.Value == "34")
            {
                header.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                header.uToken = TcpToken.Head.uToken;
            }
            BizReqHeader biz = new BizReqHeader()
            {
                szPositionSequenceNumber = position,
                uRequestNumber = this.requestCount,
            };
            _Context.CmdManger.F10310InfoCommand.ExecuteSync(new F10310_Request()
            {
                header = header,
                BizReq = biz,
                StockgroupNo = this.StockgroupNo,
                TotalAction = action,
            }, wr =>
            {
                // ErrorNo 0 with an error flag gets a fixed message, and any other error number
                // shows the server's own message text.
                if (wr.Result.IsError)
                {
                    success = false;
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！");
                    }
                    else
                    {
                        HsMessageBox.Show(wr.Result.ErrorMessage);
                    }
                }
                else
                {
                    success = true;
                    // Rows are appended, not replaced, so callers clear F10310_InfoShow before a
                    // fetch.
                    if (action == 0)
                    {
                        foreach (var resData in wr.Result.InfoList)
                        {
                            var info = new F10310_Info()
                            {
                                StockType = resData.StockType,
                                StockCode = resData.StockCode,
                                ExchangeType = resData.ExchangeType,
                                ModifyDate = resData.ModifyDate,
                                RemoveStockgroupNoStr = resData.RemoveStockgroupNoStr,
                                StockgroupName = resData.StockgroupName,
                                StockgroupNo = resData.StockgroupNo,
                            };
                            F10310_InfoShow.Add(info);
                        }
                    }
                    else
                    {
                        // Each returned item overwrites TotalCount, so the last one wins. If the
                        // list is empty, TotalCount keeps its old value.
                        foreach (var resData in wr.Result.InfoList)
                        {
                            this.TotalCount = resData.RowCount;
                        }
                    }
                }
            });
            return success;
        }

        //初始化下拉框
        void InitDropDown()
        {
            // Values are stored as decimal strings of hex numbers: "2" gives "2" and "22" gives
            // "34". This is why the token checks compare against "34".
            this.CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue { Value = Convert.ToInt32("2",16).ToString() , Name = "主机"},
                new NameValue { Value = Convert.ToInt32("22",16).ToString() , Name = "备机"}
            };
            // Selects the first entry by default, so every load starts on the message type "2" and
            // the main token.
            this.CoreStatus = this.CoreStatus_InfoShow.FirstOrDefault();
        }

        void ChangedCore()
        {
            // Switching to the second core fetches its token before querying.
            if (this.CoreStatus.Value == "34")
            {
                try
                {
                    SlaveInfoServer.GetSLAVEToken();
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    // A failed token fetch is reported here, but the refresh below still runs.
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！");
                }
            }
            // Same refresh sequence as the load and Enter commands: reset to page 1, clear the
            // rows, get the count, then the rows.
            this.CurrIndex = 1;
            this.F10310_InfoShow.Clear();
            try
            {
                if (this.GetCrdtStockGroup(1))
                {
                    this.GetCrdtStockGroup(0);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        /// <summary>
        /// Last offset sent by PageIndexChangeCommand; the other commands pass no offset, so they
        /// use the default of 0.
        /// </summary>
        private long position = 0;
        private UInt16 requestCount = 50;
        private CrdtStockGroupQryView crdtStockGroupQryView;

        public CrdtStockGroupQryVM()
        {
            this.requestCount = 50;
            // Created here so the Clear calls in the commands always have a collection to work on.
            this.F10310_InfoShow = new ObservableCollection<F10310_Info>();
        }
    }
}
