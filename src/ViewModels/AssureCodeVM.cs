/*
 * Edits one assure-code record in a dialog. On load it takes the record passed in as the view
 * parameter, fills three option lists from system dictionaries and preselects the entries that
 * match the record's current one-character codes. The OK command refuses to send while the query
 * view model's core status is "34". Otherwise it builds a function-10318 request from the record
 * and the chosen assure status and passes it to ExecuteSync with a callback. That callback reports
 * the result, closes the window and asks the parent query view model to search again.
 */
using HSUF.Framework;
using HSUF.Framework.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using OBLELIN.Domain;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.Sdk.Request;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// 担保证券修改
    /// </summary>
    public class AssureCodeVM : UfcViewModel
    {
        //功能号
        private readonly UInt32 funcNo = 10318;

        //允许委托方式
        private readonly string assureStatusDictEntry = "31010";

        /// <summary>
        /// Dictionary entry for the fair price flag options.
        /// </summary>
        private readonly string fairPriceFlagDictEntry = "2300";

        /// <summary>
        /// Dictionary entry for the sell/buy status options, which LoadData filters down to
        /// sub-entries found in ",0,1,".
        /// </summary>
        private readonly string sloSellbuyStatusDictEntry = "31136";

        /// <summary>
        /// The record being edited, set from ViewParam on load and read by both LoadData and
        /// ModAssureCodeInfo.
        /// </summary>
        public F10301_Info Selecteditem
        {
            get { return GetValue(() => Selecteditem); }
            set { SetValue(() => Selecteditem, value); }
        }

        /// <summary>
        /// Options built from assureStatusDictEntry; the request sends the first character of the
        /// chosen item's Value.
        /// </summary>
        public ObservableCollection<NameValue> AssureStatusList
        {
            get { return GetValue(() => AssureStatusList); }
            set { SetValue(() => AssureStatusList, value); }
        }

        public NameValue CheckedAssureStatus
        {
            get { return GetValue(() => CheckedAssureStatus); }
            set { SetValue(() => CheckedAssureStatus, value); }
        }

        public ObservableCollection<NameValue> FairPriceFlagList
        {
            get { return GetValue(() => FairPriceFlagList); }
            set { SetValue(() => FairPriceFlagList, value); }
        }

        public NameValue CheckedFairPriceFlag
        {
            get { return GetValue(() => CheckedFairPriceFlag); }
            set { SetValue(() => CheckedFairPriceFlag, value); }
        }

        public ObservableCollection<NameValue> SloSellbuyStatusList
        {
            get { return GetValue(() => SloSellbuyStatusList); }
            set { SetValue(() => SloSellbuyStatusList, value); }
        }

        public NameValue CheckedSloSellbuyStatus
        {
            get { return GetValue(() => CheckedSloSellbuyStatus); }
            set { SetValue(() => CheckedSloSellbuyStatus, value); }
        }


        /// <summary>
        /// 加载
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // A null parameter stops loading entirely. A non-null parameter of another
                    // type leaves Selecteditem null, so the first matching lambda in LoadData
                    // throws and its catch shows a message.
                    var arguments = ViewParam;
                    if (arguments != null)
                        Selecteditem = arguments as F10301_Info;
                    else
                        return;
                    LoadData();
                });
            }
        }

        /// <summary>
        /// Three independent try blocks fill the lists in order; a failure in one shows its own
        /// message and returns, so the lists after it stay unloaded.
        /// </summary>
        private void LoadData()
        {
            try
            {
                var assureStatusItems = new ObservableCollection<NameValue>();
                IList<HSUF.Framework.Models.LocalStorage.UfcDictionaryItem> assureStatusDict = HsufContext.UfcDic.GetSysDictionaryByDictEntry(assureStatusDictEntry);
                foreach (var item in assureStatusDict)
                {
                    var nameValue = new NameValue
                    {
                        Name = item.DictPrompt,
                        Value = item.SubEntry
                    };
                    assureStatusItems.Add(nameValue);
                }

                AssureStatusList = assureStatusItems;

                // Matches by the first character of the sub-entry, for example sub-entry "1" with
                // AssureStatus '1'. With no match, FirstOrDefault leaves the selection null, and
                // an empty sub-entry makes Value[0] throw into the catch.
                CheckedAssureStatus = AssureStatusList.Where(c => Selecteditem.AssureStatus == c.Value[0]).FirstOrDefault();
            }
            catch (Exception)
            {
                HsMessageBox.Show("允许委托方式异常！", true);
                return;
            }

            try
            {
                var fairPriceFlagItems = new ObservableCollection<NameValue>();
                IList<HSUF.Framework.Models.LocalStorage.UfcDictionaryItem> fairPriceFlagDict = HsufContext.UfcDic.GetSysDictionaryByDictEntry(fairPriceFlagDictEntry);
                foreach (var item in fairPriceFlagDict)
                {
                    var nameValue = new NameValue
                    {
                        Name = item.DictPrompt,
                        Value = item.SubEntry
                    };
                    fairPriceFlagItems.Add(nameValue);
                }

                FairPriceFlagList = fairPriceFlagItems;

                // Same first-character matching as the assure status, against FairPriceFlag.
                CheckedFairPriceFlag = FairPriceFlagList.Where(c => Selecteditem.FairPriceFlag == c.Value[0]).FirstOrDefault();
            }
            catch (Exception)
            {
                HsMessageBox.Show("客户权限异常！", true);
                return;
            }

            try
            {
                var sloSellbuyStatusItems = new ObservableCollection<NameValue>();
                var enumData = HsufContext.UfcDic.GetSysDictionaryByDictEntry(sloSellbuyStatusDictEntry);
                foreach (var item in enumData)
                {
                    // This is a substring test, so "0" and "1" pass while "2" fails; text
                    // containing commas such as "0,1" would also pass.
                    if (",0,1,".Contains(item.SubEntry))
                    {
                        var ResultItem = new NameValue
                        {
                            Name = item.DictPrompt,
                            Value = item.SubEntry
                        };
                        sloSellbuyStatusItems.Add(ResultItem);
                    }
                }
                SloSellbuyStatusList = sloSellbuyStatusItems;

                // Preselects against SloSellbuyStatus; an option filtered out above can never be
                // selected.
                CheckedSloSellbuyStatus = SloSellbuyStatusList.Where(c => Selecteditem.SloSellbuyStatus == c.Value[0]).FirstOrDefault();
            }
            catch (Exception)
            {
                HsMessageBox.Show("资产账号状态异常！", true);
                return;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        public ICommand BtnOkCommand => new RelayCommand<Object>(p => { UpdateAssureCode(); });

        private void UpdateAssureCode()
        {
            // Reads a static status held on the query view model; while it equals "34", no request
            // is built or sent.
            if (CrdtAssurecodeQryVM.ObjCoreStatus.Value == "34")
            {
                HsMessageBox.Show("备机不允许更新数据！", true);
                return;
            }

            // Any exception while building or sending is logged with its stack trace and reported,
            // and the window stays open.
            try
            {
                ModAssureCodeInfo();
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine, null);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);

            }

        }

        public void ModAssureCodeInfo()
        {
            // With no status chosen, the request carries '\0'.
            char assureStatus = CheckedAssureStatus == null ? '\0' : CheckedAssureStatus.Value[0];
            // The token is copied from the current TcpToken header at call time.
            var header = new TcpMsgHeader
            {
                uFuncNo = funcNo,
                uMsgType = 2,
                uToken = TcpToken.Head.uToken
            };
            var request = new F10318_Request
            {
                header = header,
                ExchangeType = Selecteditem.ExchangeType,
                StockCode = Selecteditem.StockCode,
                AssureRatio = Convert.ToDouble(Selecteditem.AssureRatio),
                AssureStdRatio = Convert.ToDouble(Selecteditem.AssureStdRatio),
                AssureStatus = assureStatus
            };
            // The response is handled by ModAssureCodeInfo_Callback, which closes this window and
            // refreshes the parent.
            _Context.CmdManger.ModAssureCodeInfoCommand.ExecuteSync(request, ModAssureCodeInfo_Callback);
        }

        private void ModAssureCodeInfo_Callback(ITcpWorkResult<F10318_Response> workResult)
        {
            // The cast throws if CurrentWindow is not a Window.
            var currentView = (Window)CurrentWindow;
            if (workResult.Result.IsError)
            {
                // An error flag with ErrorNo 0 gets a generic reply-error message; otherwise the
                // server's own error text is shown.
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
                HsMessageBox.Show("修改成功！", true);
            }
            // The window closes on both error and success, so a failed change must be retried by
            // reopening the dialog. The parent must be a CrdtAssurecodeQryVM or the cast below
            // throws.
            currentView.Close();
            ((CrdtAssurecodeQryVM)Parent).SearchAction();
        }
    }
}
