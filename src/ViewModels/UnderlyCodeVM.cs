/*
 * Backs a dialog that edits one underlying security. LoadedCommand takes the row passed in as
 * ViewParam, fills three pick lists from the system data dictionary and preselects the entries
 * matching the row's single-character codes. BtnOkCommand refuses to send when the query view's
 * shared core status is "34". Otherwise ModUnderlyCodeInfo builds an F10319_Request from the row
 * and the three picks and runs it through ExecuteSync. The callback reports the outcome, closes
 * the dialog and has the parent CrdtUnderlycodeQryVM search again.
 */
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.Sdk.Request;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// 标的证券修改
    /// </summary>
    public class UnderlyCodeVM : UfcViewModel
    {
        //功能号
        private readonly UInt32 funcNo = 10319;

        //融资状态
        private readonly string finStatusDictEntry = "31011";

        //融券状态
        private readonly string sloStatusDictEntry = "31012";

        //融券补逆回购标志
        private readonly string sloLackFlagDictEntry = "31013";

        /// <summary>
        /// The row under edit. Its exchange, code and four ratios go into the request unchanged;
        /// only the three status codes come from the pick lists.
        /// </summary>
        public F10302_Info Selecteditem
        {
            get { return GetValue(() => Selecteditem); }
            set { SetValue(() => Selecteditem, value); }
        }

        public ObservableCollection<NameValue> FinStatusList
        {
            get { return GetValue(() => FinStatusList); }
            set { SetValue(() => FinStatusList, value); }
        }

        /// <summary>
        /// Stays null when no list entry's value starts with the row's code; the other two picks
        /// behave the same way.
        /// </summary>
        public NameValue CheckedFinStatus
        {
            get { return GetValue(() => CheckedFinStatus); }
            set { SetValue(() => CheckedFinStatus, value); }
        }

        public ObservableCollection<NameValue> SloStatusList
        {
            get { return GetValue(() => SloStatusList); }
            set { SetValue(() => SloStatusList, value); }
        }

        public NameValue CheckedSloStatus
        {
            get { return GetValue(() => CheckedSloStatus); }
            set { SetValue(() => CheckedSloStatus, value); }
        }

        public ObservableCollection<NameValue> SloLackFlagList
        {
            get { return GetValue(() => SloLackFlagList); }
            set { SetValue(() => SloLackFlagList, value); }
        }

        public NameValue CheckedSloLackFlag
        {
            get { return GetValue(() => CheckedSloLackFlag); }
            set { SetValue(() => CheckedSloLackFlag, value); }
        }

        /// <summary>
        /// 加载
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Every read of this property creates a new command object.
                return new RelayCommand(() =>
                {
                    Selecteditem = ViewParam as F10302_Info;
                    // Without a row, nothing is loaded and all three lists stay unset.
                    if (Selecteditem == null)
                        return;
                    try
                    {
                        FinStatusList = LoadDictList(finStatusDictEntry);
                        // Compares each entry's first character with the row's char code, so a
                        // FinStatus of '1' selects the entry whose value starts with "1". A null
                        // or empty value throws, which the catch below handles.
                        CheckedFinStatus = FinStatusList.FirstOrDefault(c => Selecteditem.FinStatus == c.Value[0]);
                        SloStatusList = LoadDictList(sloStatusDictEntry);
                        CheckedSloStatus = SloStatusList.FirstOrDefault(c => Selecteditem.SloStatus == c.Value[0]);
                        SloLackFlagList = LoadDictList(sloLackFlagDictEntry);
                        CheckedSloLackFlag = SloLackFlagList.FirstOrDefault(c => Selecteditem.SloLackFlag == c.Value[0]);
                    }
                    catch (Exception ex)
                    {
                        // Lists loaded before the failure keep their values; later ones stay
                        // unset.
                        UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine, null);
                        HsMessageBox.Show("数据字典异常！", true);
                    }
                });
            }
        }

        /// <summary>
        /// 数据字典条目转为下拉列表
        /// </summary>
        private ObservableCollection<NameValue> LoadDictList(string dictEntry)
        {
            // Name takes the prompt and Value the sub-entry code, in the order the dictionary
            // returns them.
            return new ObservableCollection<NameValue>(HsufContext.UfcDic.GetSysDictionaryByDictEntry(dictEntry)
                .Select(item => new NameValue { Name = item.DictPrompt, Value = item.SubEntry }));
        }

        /// <summary>
        /// 确定
        /// </summary>
        public ICommand BtnOkCommand => new RelayCommand<Object>(p => { UpdateUnderlyCode(); });

        private void UpdateUnderlyCode()
        {
            // ObjCoreStatus is static, shared with the query view, and checked before any request
            // is built.
            if (CrdtUnderlycodeQryVM.ObjCoreStatus.Value == "34")
            {
                HsMessageBox.Show("备机不允许更新数据！", true);
                return;
            }

            try
            {
                // Failures while building or sending, such as a missing Selecteditem, end here
                // instead of escaping the command.
                ModUnderlyCodeInfo();
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine, null);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        public void ModUnderlyCodeInfo()
        {
            var header = new TcpMsgHeader
            {
                uFuncNo = funcNo,
                uMsgType = 2,
                uToken = TcpToken.Head.uToken
            };
            // The ratios come from the edited row; an empty selection is sent as the NUL character.
            var request = new F10319_Request
            {
                header = header,
                ExchangeType = Selecteditem.ExchangeType,
                StockCode = Selecteditem.StockCode,
                FinRatio = Selecteditem.FinRatio,
                FinStdRatio = Selecteditem.FinStdRatio,
                FinStatus = CheckedFinStatus == null ? '\0' : CheckedFinStatus.Value[0],
                SloRatio = Selecteditem.SloRatio,
                SloStdRatio = Selecteditem.SloStdRatio,
                SloStatus = CheckedSloStatus == null ? '\0' : CheckedSloStatus.Value[0],
                SloLackFlag = CheckedSloLackFlag == null ? '\0' : CheckedSloLackFlag.Value[0]
            };
            _Context.CmdManger.ModUnderlyCodeInfoCommand.ExecuteSync(request, ModUnderlyCodeInfo_Callback);
        }

        private void ModUnderlyCodeInfo_Callback(ITcpWorkResult<F10319_Response> workResult)
        {
            // CurrentWindow must be a Window, or this cast throws before any message is shown.
            var currentView = (Window)CurrentWindow;
            if (workResult.Result.IsError)
            {
                // ErrorNo 0 is reported as a generic reply error; any other number shows the
                // reply's ErrorMessage.
                if (workResult.Result.ErrorNo == 0)
                {
                    HsMessageBox.Show(currentView, "应答异常！", true);
                }
                else
                {
                    HsMessageBox.Show(currentView, workResult.Result.ErrorMessage, true);
                }
            }
            else
            {
                // Unlike the error boxes, the success box gets no owner window.
                HsMessageBox.Show("修改成功！", true);
            }
            // Runs on every outcome: the dialog closes, and the parent, which must be a
            // CrdtUnderlycodeQryVM, searches again so its list shows the change.
            currentView.Close();
            ((CrdtUnderlycodeQryVM)Parent).SearchAction();
        }
    }
}
