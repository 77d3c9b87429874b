/*
 * Shows the special business dates of a liability book in a list, fetched with request 10309 from
 * either the 主机 or the 备机. Loading the plugin builds the two core options, selects 主机 and runs the
 * query. The page-change and core-switch commands clear the list and query again, and a switch to
 * 备机 first fetches the slave token. GetCrdtSpecialBusiDate reads CoreStatus to choose both the
 * message type and the token, so GetCoreStatus must have run before it.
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
    /// 负债特殊业务日期定义功能[10309]
    /// </summary>
    public class CrdtSpecialBusiDateQryVM : UfcViewModel
    {
        /// <summary>
        /// The list is created here so that Clear and Add work before any query runs; CoreStatus
        /// stays null until GetCoreStatus sets it.
        /// </summary>
        public CrdtSpecialBusiDateQryVM()
        {
            F10309_InfoShow = new ObservableCollection<F10309_Info>();
        }
        #region Property

        /// <summary>
        /// GetCoreStatus fills these options. The selected entry's Value becomes the header's
        /// message-type byte and also decides which token is sent.
        /// </summary>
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
        /// 显示信息
        /// </summary>
        public ObservableCollection<F10309_Info> F10309_InfoShow
        {
            get { return GetValue(() => F10309_InfoShow); }
            set { SetValue(() => F10309_InfoShow, value); }
        }

        #endregion

        #region ICommand

        /// <summary>
        /// 加载命令
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            // Each read of this property builds a new RelayCommand.
            get { return new RelayCommand(PluginLoadedCommand_Action); }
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
        /// 负债特殊业务日期定义功能
        /// </summary>
        /// <returns></returns>
        public bool GetCrdtSpecialBusiDate()
        {
            // Result starts true and only the error branch of the response callback sets it to
            // false.
            bool Result = true;
            F10309_Request DataRequest = new F10309_Request();
            // uMsgType parses CoreStatus.Value as a decimal byte, so "2" gives 2 and "34" gives
            // 34. It throws if CoreStatus is still null.
            TcpMsgHeader header = new TcpMsgHeader
            {
                uFuncNo = 10309,

                uMsgType = System.Convert.ToByte(CoreStatus.Value),
            };
            // "34" is the value GetCoreStatus builds for 备机 (hex "22"). That option sends the
            // slave token, and every other option sends the main session token.
            if (CoreStatus.Value == "34")//从机
                header.uToken = SlaveInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;

            //请求表头信息
            DataRequest.header = header;
            //发送功能査询请求
            _Context.CmdManger.F10309InfoCommand.ExecuteSync(DataRequest, wr =>
            {
                // When ErrorNo is 0 no server text is available, so a generic message is shown;
                // otherwise the server's error message is shown.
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
                    // Rows are appended to the existing list, so each caller clears
                    // F10309_InfoShow before querying.
                    foreach (CrdtSpecialBusiDateData item in wr.Result.InfoList) //循环赋值
                    {
                        F10309_Info DataInfo = new F10309_Info
                        {
                            InitDate = item.InitDate,
                            DateType = item.DateType.ToString(),
                        };
                        // DateType arrives as a number and is turned into a string. Code 9 is
                        // replaced with a readable label, and other codes are shown as their raw
                        // number.
                        if (DataInfo.DateType == "9")
                            DataInfo.DateType = "T-90自然日";
                        F10309_InfoShow.Add(DataInfo);
                    }
                }
            });
            return Result;
        }

        private void GetCoreStatus()
        {
            // Each Value is a hex string turned into decimal text: "2" gives "2" for 主机, and "22"
            // gives "34" for 备机.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                 new NameValue() { Value =System.Convert.ToInt32("2",16).ToString(), Name = "主机" },
                new NameValue() { Value =System.Convert.ToInt32("22",16).ToString(), Name = "备机" },
            };
            // The first option, 主机, is the default selection.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        #endregion

        #region ICommand Action

        /// <summary>
        /// 加载命令
        /// </summary>
        private void PluginLoadedCommand_Action()
        {
            // The core options are built first because the query header reads CoreStatus.Value.
            GetCoreStatus();
            F10309_InfoShow.Clear();
            //查询
            try
            {
                // The bool result is ignored here; error responses have already shown their own
                // message inside the callback.
                GetCrdtSpecialBusiDate();
            }
            catch (Exception ex)
            {
                // Exceptions thrown while sending are logged with their stack trace and then
                // reported, so the command itself never throws.
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }

        }
        /// <summary>
        /// 查询命令
        /// </summary>
        private void PageIndexChangeCommand_Action()
        {
            F10309_InfoShow.Clear();
            try
            {
                GetCrdtSpecialBusiDate();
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
            // Only 备机 needs a fresh slave token. If fetching it fails, the query below still runs
            // after the message is shown.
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
            F10309_InfoShow.Clear();
            //查询
            try
            {
                GetCrdtSpecialBusiDate();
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
