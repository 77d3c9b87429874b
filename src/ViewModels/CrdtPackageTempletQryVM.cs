/*
 * Queries credit package templates from a backend function over TCP and shows them one page at a
 * time in a bound collection. Each view load, Enter-key query and core switch first sends a count
 * request. The data request for the first page follows only when that count request reports
 * success. A page change sends just the data request, at the offset of the chosen page. Both
 * requests go through GetCrdtPackageTemplet, which builds the message header from the selected
 * core, the token for that core, the page offset and the typed package number. CoreStatus must be
 * set by CoreStatus_Init, and _view stored, both from PluginLoadedCommand, before any other
 * command runs.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Windows.Input;
using HSUF.Framework.Core.Plugin;
using HSUCF.WPF.Core;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Common.Sdk.Response;
using HSUF.Framework.Models;
using HSUCF.WPF.Controls;
using OBLELIN.Domain.Services;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Views;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// View model for CrdtPackageTempletQryView; each property stores its value through the base
    /// class GetValue/SetValue calls, keyed by a lambda naming that property.
    /// </summary>
    public class CrdtPackageTempletQryVM : UfcViewModel
    {
        public CrdtPackageTempletQryVM()
        {
            // The result collection is created once here and afterwards only cleared and refilled,
            // so a view bound to it keeps the same instance.
            F10323_InfoShow = new ObservableCollection<F10323_Info>();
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

        /// <summary>
        /// Package number typed by the user; it is sent as an integer with every request, and text
        /// that does not parse is sent as 0.
        /// </summary>
        public string PackageNo
        {
            get { return GetValue(() => PackageNo); }
            set { SetValue(() => PackageNo, value); }
        }

        /// <summary>
        /// Total record count, set from the count reply; it is not reset before a new count, so a
        /// count reply with no items leaves the previous value.
        /// </summary>
        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }

        /// <summary>
        /// One-based page number; page 1 maps to record offset 0 in PageIndexChangeCommand.
        /// </summary>
        public UInt32 CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        public ObservableCollection<F10323_Info> F10323_InfoShow
        {
            get { return GetValue(() => F10323_InfoShow); }
            set { SetValue(() => F10323_InfoShow, value); }
        }

        public ICommand PluginLoadedCommand
        {
            get
            {
                // Runs when the view has loaded and receives the view itself, which page changes
                // read later; it resets the package filter to "0", rebuilds the core choices with
                // the first one selected, then loads page 1.
                return new RelayCommand<Views.CrdtPackageTempletQryView>((o) =>
                {
                    _view = o;

                    PackageNo = "0";
                    CoreStatus_Init();
                    CurrIndex = 1;

                    F10323_InfoShow.Clear();

                    try
                    {
                        // The data request runs only if the count request returned true; neither
                        // call passes a position, so rows come from offset 0, which matches page
                        // 1.
                        if (GetCrdtPackageTemplet(TotalAction))
                        { GetCrdtPackageTemplet(DataAction); }
                    }
                    catch (Exception e)
                    {
                        // An exception from either request is logged with its stack trace and
                        // reported in one generic message box.
                        UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 回车查询
        /// </summary>
        public ICommand TextEnterCommand
        {
            get
            {
                // Requeries with the current PackageNo and core; the page returns to 1 and the
                // shown rows are cleared first so new rows do not pile onto old ones.
                return new RelayCommand(() =>
                {
                    CurrIndex = 1;
                    F10323_InfoShow.Clear();
                    try
                    {
                        if (GetCrdtPackageTemplet(TotalAction))
                        {
                            GetCrdtPackageTemplet(DataAction);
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
            // The handler reads _view, which only PluginLoadedCommand sets, so that command must
            // have run before a page change arrives.
            get
            {
                // Fetches one page at the offset of the current page. It does not re-count.
                return new RelayCommand(() =>
                {
                    //未激活时界面不处理
                    if (this._view.IsActivated == false)
                        return;

                    F10323_InfoShow.Clear();
                    // Offset is (page - 1) times page size, e.g. page 3 with 50 rows per page
                    // gives 100; CurrIndex must be at least 1 for the unsigned subtraction.
                    _positionNo = (CurrIndex - 1) * _pageRecordCount;
                    try
                    {
                        // The return value is ignored here; an error reply has already shown its
                        // own message.
                        this.GetCrdtPackageTemplet(DataAction, _positionNo); //主台送数据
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
                    // Value "34" is the backup core (hex "22" in CoreStatus_Init); switching to it
                    // fetches a backup token first, which GetCrdtPackageTemplet then puts in the
                    // header.
                    if (CoreStatus.Value == "34")
                    {
                        try
                        {
                            SlaveInfoServer.GetSLAVEToken();
                        }
                        catch (Exception e)
                        {
                            UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                            // A failed backup login is only reported; the requery below still runs
                            // with whatever token SlaveInfoServer holds.
                            HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                        }

                    }
                    // Same reset and requery as TextEnterCommand, so the table shows the newly
                    // selected core from page 1.
                    CurrIndex = 1;
                    F10323_InfoShow.Clear();
                    try
                    {
                        if (GetCrdtPackageTemplet(TotalAction))
                        { GetCrdtPackageTemplet(DataAction); }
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
        const UInt32 _funcNo = 10323; //功能号
        /// <summary>
        /// Page size, sent as the requested record count and used to turn a page number into an
        /// offset.
        /// </summary>
        UInt16 _pageRecordCount = 50;//每页记录数
        /// <summary>
        /// Values for the request's TotalAction field: TotalAction asks for the record count,
        /// DataAction for the rows.
        /// </summary>
        const Int32 TotalAction = 1; //记录条数0，条数1
        const Int32 DataAction = 0;
        /// <summary>
        /// Offset last computed by PageIndexChangeCommand; the other commands pass position
        /// directly or use the default.
        /// </summary>
        long _positionNo = 0;
        private Views.CrdtPackageTempletQryView _view;

        /// <summary>
        /// Sends one request for the given action and fills either TotalCount or F10323_InfoShow
        /// from the reply, starting at record offset position. success starts true and only the
        /// reply callback sets it false, on an error result, so the return value shows an error
        /// only if the callback has run by the time the method returns.
        /// </summary>
        public bool GetCrdtPackageTemplet(Int32 action, Int64 position = 0)
        {
            bool success = true;
            #region  组包
            //构建请求体
            TcpMsgHeader tcpHeader = new TcpMsgHeader(); //报文头 
            tcpHeader.uFuncNo = _funcNo;
            // The selected core's value doubles as the message type byte: "2" gives 2 for the host
            // and "34" gives 34 for the backup; CoreStatus must not be null here.
            tcpHeader.uMsgType = Convert.ToByte(CoreStatus.Value);
            // Backup requests use the token fetched in CoreChangedCommand; host requests use the
            // shared session token.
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

            // Offset of the first record to return, paired with the page size on the next line.
            BizReq.szPositionSequenceNumber = position;
            BizReq.uRequestNumber = _pageRecordCount;//每页请求记录数           
            #endregion
            #region 收包
            Int32 iPackageNo = 0;
            // Int32.Parse throws on null, empty, non-numeric or out-of-range text, and each such
            // case falls back to 0, e.g. "12" sends 12 and "abc" sends 0.
            try
            {
                iPackageNo = Int32.Parse(PackageNo);
            }
            catch (Exception)
            {
                iPackageNo = 0;
            }
            _Context.CmdManger.F10323InfoCommand.ExecuteSync(new F10323_Request
                                                                                        {
                                                                                            header = tcpHeader,
                                                                                            BizReq = BizReq,
                                                                                            PackageNo = iPackageNo,
                                                                                            TotalAction = action
                                                                                        }, ((wr) =>
                                                                                       {
                                                                                           // On an error result the user sees the server's
                                                                                           // message, or a generic one when the error number is
                                                                                           // 0, and nothing is added or counted.
                                                                                           if (wr.Result.IsError)
                                                                                           {
                                                                                               success = false;
                                                                                               if (wr.Result.ErrorNo == 0)
                                                                                                   HsMessageBox.Show("应答异常！", true);
                                                                                               else
                                                                                                   HsMessageBox.Show(wr.Result.ErrorMessage, true);

                                                                                               return;
                                                                                           }

                                                                                           success = true;

                                                                                           if (action == DataAction)//记录查询
                                                                                           {
                                                                                               // Each returned template becomes one display row
                                                                                               // appended to the bound collection; callers clear it
                                                                                               // first so only the current page shows.
                                                                                               foreach (CrdtPackageTempletData packagetemplet in wr.Result.InfoList)
                                                                                               {
                                                                                                   F10323_Info info = new F10323_Info
                                                                                                   {
                                                                                                       MaxDebitBalance = packagetemplet.MaxDebitBalance,
                                                                                                       MinDebitBalance = packagetemplet.MinDebitBalance,
                                                                                                       PackageNo = packagetemplet.PackageNo,
                                                                                                       PackageKindStr = packagetemplet.PackageKindStr,
                                                                                                       PackageName = packagetemplet.PackageName
                                                                                                   };
                                                                                                   F10323_InfoShow.Add(info);
                                                                                               }
                                                                                           }
                                                                                           else //总记录查询
                                                                                           {
                                                                                               // The count arrives as the RowCount field of the
                                                                                               // reply items; with several items the last one's
                                                                                               // value wins, and with none TotalCount is left
                                                                                               // unchanged.
                                                                                               foreach (CrdtPackageTempletData packagetemplet in wr.Result.InfoList)
                                                                                               {
                                                                                                   TotalCount = packagetemplet.RowCount;
                                                                                               }
                                                                                           }

                                                                                       }));
            #endregion

            return success;
        }

        private void CoreStatus_Init()
        {
            // Convert.ToInt32 with base 16 turns "2" into 2 and "22" into 34, so the stored values
            // are "2" for the host and "34" for the backup, matching the "34" checks elsewhere.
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
