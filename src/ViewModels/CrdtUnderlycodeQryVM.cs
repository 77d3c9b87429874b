/*
 * Drives a paged query screen for underlying securities. On load it fetches market/type pairs in
 * batches of 50 and builds a two-root tree from them (markets "1" and "2"). It then loads the
 * securities of the first market and its first type. Each reload resets paging and sends a count
 * request (action 1) to set TotalCount, then, only if that count is above zero, a page request
 * (action 0) whose offset comes from CurrIndex. Tree clicks, the host switch and the code search
 * each change the shared fields _mExchangeType, _mStockType, _stockCode and _tempExchType before
 * reloading. Both request kinds choose their message type and token from CoreStatus, so CoreStatus
 * must be set before any request.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.Views;
using HSUF.Framework;
using System.Collections.Generic;
using OBLELIN.Domain.Models;
using OBLELIN.Domain.Services;
using OBLELIN.Domain;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// Every bindable property goes through the base class GetValue/SetValue, keyed by the property
    /// expression.
    /// </summary>
    public class CrdtUnderlycodeQryVM : UfcViewModel
    {
        /// <summary>
        /// Function number sent in the header of every securities request; it is set only in the
        /// constructor.
        /// </summary>
        private readonly ushort _funcNo;
        /// <summary>
        /// Function number for the market/type request, also set only in the constructor.
        /// </summary>
        private readonly ushort _funcNoF10305;
        /// <summary>
        /// Position cursor for the batched type request: reset to 0 on load and moved to the
        /// server's RspPosStr after each batch that triggers another one. The securities request
        /// computes its own offset from CurrIndex and does not use this field.
        /// </summary>
        private long _mPosition;
        /// <summary>
        /// Rows per request. It is both the page size for securities and the batch size that
        /// decides whether another type batch is fetched.
        /// </summary>
        private ushort _mCount;
        /// <summary>
        /// Market/type pairs gathered across all type batches; cleared on load before the first
        /// batch so that a reload does not duplicate pairs in the tree.
        /// </summary>
        private List<F10305_Info> tmpUnderlyType;

        /// <summary>
        /// Market chosen in the tree or taken from the type list. It is kept while _mExchangeType
        /// is blanked for a code search and copied back afterwards.
        /// </summary>
        private string _tempExchType;
        /// <summary>
        /// Market and type filters sent with every securities request; SearchAction blanks both
        /// when a code is entered.
        /// </summary>
        private string _mExchangeType;
        private string _mStockType;
        /// <summary>
        /// Code filter sent with the securities request; it is non-empty only while SearchAction
        /// runs, because every path clears it again.
        /// </summary>
        private string _stockCode;

        /// <summary>
        /// TotalAction value that asks only for the row count; its reply fills TotalCount and adds
        /// no rows.
        /// </summary>
        private readonly int _actionFirst = 1;
        /// <summary>
        /// Action 0 asks for one page of rows rather than the total.
        /// </summary>
        private readonly int _actionNext = 0;
        /// <summary>
        /// First page number; page N starts at row 50 * (N - 1).
        /// </summary>
        private readonly uint _indexFirst = 1;

        /// <summary>
        /// View passed in by the load command; page changes are ignored while it is not activated.
        /// </summary>
        private CrdtUnderlycodeQryView _currView;

        /// <summary>
        /// Static, so every instance shares it; it is set to the current host entry just before the
        /// detail window is created.
        /// </summary>
        public static NameValue ObjCoreStatus;

        public TreeModel ExchangeTypeSelectedItem
        {
            get { return GetValue(() => ExchangeTypeSelectedItem); }
            set
            {
                // A null value is ignored, so the previous market stays selected when the view
                // passes null.
                if (value == null)
                    return;
                SetValue(() => ExchangeTypeSelectedItem, value);
            }
        }

     public ObservableCollection<TreeModel> ExchangeTypeItem
     {
         get { return GetValue(() => ExchangeTypeItem); }
         set { SetValue(() => ExchangeTypeItem, value); }
     }
     public ObservableCollection<NameValue> CoreStatus_InfoShow
     {
         get { return GetValue(() => CoreStatus_InfoShow); }
         set { SetValue(()=>CoreStatus_InfoShow,value); }
     }
     public NameValue CoreStatus
     {
         get { return GetValue(() => CoreStatus); }
         set { SetValue(()=>CoreStatus,value); }
     }

     public string SearchKey
     {
         get { return GetValue(() => SearchKey); }
         set { SetValue(() => SearchKey, value); }
     }

        public ObservableCollection<F10302_Info> UnderlyCodeViewData
        {
            get { return GetValue(() => UnderlyCodeViewData); }
            set { SetValue(() => UnderlyCodeViewData, value); }
        }
        public ObservableCollection<F10305_Info> UnderlyTypeViewData
        {
            get { return GetValue(() => UnderlyTypeViewData); }
            set { SetValue(() => UnderlyTypeViewData, value); }
        }

       /// <summary>
       /// Page number, starting at 1; every reload sets it back to 1 before the count request.
       /// </summary>
       public uint CurrIndex
		{
		    get { return GetValue(() => CurrIndex); }
		    set { SetValue(() => CurrIndex, value); }
		}

       /// <summary>
       /// Row count from the last count request; while it is 0, no page request is sent.
       /// </summary>
       public int TotalCount
       {
           get { return GetValue(() => TotalCount); }
           set { SetValue(() => TotalCount, value); }
       }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CrdtUnderlycodeQryVM()
        {
            _funcNo = 10302;
            _funcNoF10305 = 10305;
            // Also the threshold in OnUnderlyTypeResponse: a type batch of exactly this many rows
            // triggers another batch.
            _mCount = 50;

            UnderlyCodeViewData = new ObservableCollection<F10302_Info>();
            UnderlyTypeViewData = new ObservableCollection<F10305_Info>();

            ExchangeTypeItem = new ObservableCollection<TreeModel>();
            tmpUnderlyType = new List<F10305_Info>();
        }

        public ICommand PluginLoadedCommand
        {
            get
            {
                // Resets paging, filters and collections, then loads the types and the first page.
                // CoreStatus_Init must run before RequestUnderlyTypeInfo, which reads
                // CoreStatus.Value for the message type and the token.
                return new RelayCommand<CrdtUnderlycodeQryView>((o) =>
                    {
                        _currView = o;

                        CurrIndex = _indexFirst;
                        _mPosition = 0;
                        TotalCount = 0;

                        _stockCode = "";
                        CoreStatus_Init();
                        UnderlyCodeViewData.Clear();
                        UnderlyTypeViewData.Clear();
                        ExchangeTypeItem.Clear();
                        tmpUnderlyType.Clear();

                        try
                        {
                            // Fetches every type batch and builds the tree; the reply handler sets
                            // _mExchangeType and _mStockType to the first market and its first
                            // type, which the check below needs.
                            RequestUnderlyTypeInfo();
                            
                            if (!string.IsNullOrEmpty(_mExchangeType) && !string.IsNullOrEmpty(_mStockType))
                            {
                                //获取总数
                                RequestUnderlyCodeInfo(_actionFirst);

                                // The page request is sent only when the count request, already
                                // returned, reported rows. Example: with 120 rows, page 1 shows
                                // rows 0 to 49.
                                if (TotalCount > 0)
                                    RequestUnderlyCodeInfo(_actionNext);
                            }
                        }
                        catch (Exception ex)
                        {
                            UcfContext.LogError(ex.Message + Environment.NewLine
                                                + ex.StackTrace + Environment.NewLine);
                            HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                        } 
                    });
            }
        }

        private void CoreStatus_Init()
        {
            // Two host entries. Each Value is the decimal of a hex string, so the entries carry
            // "2" and "34", the same strings used as message type and in the backup checks.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>()
             {
                 new NameValue()
                 {
                     Value = Convert.ToInt32("2",16).ToString(),
                     Name = "主机"
                 },
                 new NameValue()
                 {
                     Value = Convert.ToInt32("22",16).ToString(),
                     Name = "备机"
                 }
             };
            // Defaults to the first entry, so requests use the session token until the user
            // switches host.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        public ICommand PageIndexChangeCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Page changes are ignored while the view is not activated.
                    if (!_currView.IsActivated)
                        return;

                    // Rows are cleared first, so a failed request leaves an empty grid rather than
                    // the previous page.
                    UnderlyCodeViewData.Clear();
                    try
                    {
                        // Fetches only the page at the current CurrIndex; TotalCount is not
                        // requested again.
                        RequestUnderlyCodeInfo(_actionNext);
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.Message + Environment.NewLine
                                            + ex.StackTrace + Environment.NewLine);
                        HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
                    }
                });
            }
        }
    
        public ICommand OblelinTreeSelectCommand
        {
            get
            {
                return new RelayCommand<TreeModel>(p =>
                {
                       
                });
            }
        }
     public ICommand SearchButtonCommand
     {
         get
         {
             return new RelayCommand(SearchAction);
         }
     }
     public ICommand CoreChangedCommand
     {
         get
         {
             return new RelayCommand(CoreStatusChanged);
         }
     }

     public ICommand ItemSelectedCommand
     {
         get
         {
             return new RelayCommand<TreeModel>(ChildTreeChanged);
         }
     }
     public ICommand ParentItemSelectedCommand
     {
         get
         {
             return new RelayCommand<TreeModel>(ParentTreeChanged);
         }
     }

     public ICommand ShowAssurecodeMod
     {
         get
         {
             // Opens the detail window only for a non-null row argument.
             return new RelayCommand<object>(p =>
             {
                 if (p != null)
                     ShowUnderlyCodeWnd(p);
             });
         }
     }

        /// <summary>
        /// 发送标的证券查询请求
        /// </summary>
        private void RequestUnderlyCodeInfo(int action = 0)
        {
            // The message type is the host entry value converted to a byte: 2 for the primary
            // entry, 34 for the backup entry.
            var tcphead = new TcpMsgHeader
            {
                uFuncNo = _funcNo,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };

            // "34" is the backup host entry from CoreStatus_Init ("22" read as hex is 34). It
            // must carry the slave token, while the primary entry uses the session token.
            if (CoreStatus.Value =="34")
                tcphead.uToken = SlaveInfoServer.SlaveToken;
            else
                tcphead.uToken = TcpToken.Head.uToken;

            // Offset from the page number: CurrIndex 3 with 50 rows gives offset 100 and asks for
            // rows 100 to 149.
            var bizReq = new BizReqHeader
            {
                szPositionSequenceNumber = _mCount * (CurrIndex - 1),
                uRequestNumber = _mCount
            };

             _Context.CmdManger.F10302InfoCommand.ExecuteSync(new F10302_Request()
            {
                header = tcphead, 
                BizReq = bizReq, 
                ExchangeType = _mExchangeType,
                StockType = _mStockType, 
                TotalAction = action, 
                StockCode = _stockCode
            },
                    wr =>
                    {
                        // On error no rows change; error number 0 shows a generic message, any
                        // other number shows the server's text.
                        if (wr.Result.IsError)
                        {
                            if (wr.Result.ErrorNo == 0)
                            {
                                HsMessageBox.Show("应答异常！", true);
                                return;
                            }

                            HsMessageBox.Show(wr.Result.ErrorMessage, true);
                            return;
                        }

                        //首次请求，获取记录的总行数
                        if (action == _actionFirst)
                        {
                            // A count reply stores the RowCount of its first entry as TotalCount
                            // and stops without adding rows.
                            TotalCount = wr.Result.InfoList.FirstOrDefault().RowCount;
                            return;
                        }

                        // Leftover rows are cleared, so each page replaces the grid instead of
                        // extending it.
                        if (UnderlyCodeViewData.Count > 0)
                            UnderlyCodeViewData.Clear();

                        foreach (var item in wr.Result.InfoList)
                        {
                            // Each reply row is copied field by field into a new F10302_Info
                            // before it is added to the grid collection.
                            var data = new F10302_Info()
                            {
                                ExchangeType = item.ExchangeType,
                                StockCode = item.StockCode,
                                StockType = item.StockType,
                                StockName = item.StockName,

                                FinRatio = item.FinRatio,
                                FinStdRatio = item.FinStdRatio,
                                FinStatus = item.FinStatus,
                                FinEndDate = item.FinEndDate,

                                SloRatio = item.SloRatio,
                                SloStdRatio = item.SloStdRatio,

                                SloEndDate = item.SloEndDate,
                                SloStatus = item.SloStatus,
                                SloLackFlag = item.SloLackFlag,
                                ModifyDate = item.ModifyDate,
                                OrderNo = item.OrderNo
                            };

                            UnderlyCodeViewData.Add(data);
                        }
                    });
        }

        /// <summary>
        /// 构建交易类型树
        /// </summary>
        private void CreateUnderlyTypeTree()
        {
            // Builds a fresh tree with exactly two roots, market "1" and market "2"; pairs from
            // any other market are dropped.
            var treeItem = new ObservableCollection<TreeModel>();

            var shTree = new TreeModel() { Value = "1", Name = "上海", Children = new ObservableCollection<TreeModel>() };
            var szTree = new TreeModel() { Value = "2", Name = "深圳", Children = new ObservableCollection<TreeModel>() };

            foreach (var item in tmpUnderlyType)
            {
                // A type appears once per market, because a pair that is already present is
                // skipped; the display name comes from dictionary entry "1206" for that type.
                if ("1" == item.ExchangeType) 
                {
                    var childTree = new TreeModel() { Value = item.StockType, Name = HsufContext.UfcDic.GetSysDictionaryByDictEntry("1206", item.StockType).DictPrompt, IsSelected = false };
                    if (shTree.Children.Where(x => x.Value == item.StockType).Count() == 0)
                        shTree.Children.Add(childTree);
                }
                else if ("2" == item.ExchangeType)
                {
                    var childTree = new TreeModel() { Value = item.StockType, Name = HsufContext.UfcDic.GetSysDictionaryByDictEntry("1206", item.StockType).DictPrompt, IsSelected = false };
                    if (szTree.Children.Where(x => x.Value == item.StockType).Count() == 0)
                        szTree.Children.Add(childTree);
                }

            }
            treeItem.Add(shTree);
            treeItem.Add(szTree);

            // Replaces the collection instance instead of refilling the old one.
            ExchangeTypeItem.Clear();
            ExchangeTypeItem = null;
            ExchangeTypeItem = treeItem;

            // Always true, since two roots were added; the first market and its first type become
            // selected.
            if (ExchangeTypeItem.Count > 0)
            {
                ExchangeTypeSelectedItem= ExchangeTypeItem.FirstOrDefault();
                if (ExchangeTypeSelectedItem.Children.Count > 0)
                    ExchangeTypeSelectedItem.Children.First().IsSelected = true;
            }
        }

        /// <summary>
        /// Rejects a key with any character above 127. Otherwise it either searches by code or,
        /// with an empty key, reloads the chosen market. A null key counts as empty.
        /// </summary>
        public void SearchAction()
        {
            foreach (var val in (SearchKey ?? "").ToArray())
            {
                if (val > 127)
                {
                    HsMessageBox.Show("输入非法！", true);
                    return;
                }
            }

            // Saves the chosen market so it can be restored once the search is done.
            _tempExchType = _mExchangeType;

            if (!string.IsNullOrEmpty(SearchKey))//执行模糊查询
            {
                _stockCode = SearchKey;
                _mExchangeType = "";
            }
            else
            {
                _stockCode = "";
                _mExchangeType = _tempExchType; 
            }

            TotalCount = 0;
            CurrIndex = _indexFirst;
            _mPosition = 0;
            UnderlyCodeViewData.Clear();

            // A code search also drops the type filter, so only the code narrows the request.
            if(!string.IsNullOrEmpty(_stockCode))
                _mStockType = "";

            try
            {
                RequestUnderlyCodeInfo(_actionFirst);


                if (TotalCount > 0)
                    RequestUnderlyCodeInfo(_actionNext);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine
                                    + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }


            // Moves the tree selection to the market and type of the first result row. If there
            // are no rows, or the market or type is not in the tree, the saved market comes back.
            // Example: a first row of market "2" whose type exists under that root selects the
            // second root and that child, and makes both the filters.
            if (UnderlyCodeViewData.Count > 0)
            {
                var tmpstktype = UnderlyCodeViewData.First().StockType;
                var tmpexchtype = UnderlyCodeViewData.First().ExchangeType;

                if (ExchangeTypeItem.Where(x => x.Value == tmpexchtype).Count() > 0)
                {
                   ExchangeTypeSelectedItem = ExchangeTypeItem.Where(x => x.Value == tmpexchtype).FirstOrDefault();
                   if (ExchangeTypeSelectedItem.Children.Where(x => x.Value == tmpstktype).Count() > 0)
                   {
                       _mExchangeType = tmpexchtype;
                       _tempExchType = tmpexchtype;
                       ExchangeTypeSelectedItem.Children.Where(x => x.Value == tmpstktype).FirstOrDefault().IsSelected = true;
                       _mStockType = tmpstktype;
                   }
                   else
                       _mExchangeType = _tempExchType;
                }
                else
                   _mExchangeType = _tempExchType; 

            }
            else
                _mExchangeType = _tempExchType; 


                // Clears the code, so later paging and tree actions request by market and type
                // only.
                this._stockCode = "";
        }

        private void ShowUnderlyCodeWnd(object obj)
        {
            // Publishes the host entry in the static field, then creates the window for the
            // clicked row.
            ObjCoreStatus = CoreStatus;
            CreateWindow<UnderlyCodeWnd>(obj);//添加类型，创建实例
        }

        private void CoreStatusChanged()
        {
            // The backup entry needs the slave token before any request. If fetching it fails, a
            // message is shown and the reload below still runs.
            if (CoreStatus.Value =="34" )//备机登陆，请求SLAVEToken
            {
                try
                {
                    SlaveInfoServer.GetSLAVEToken();
                }
                catch(Exception ex)
                {

                    UcfContext.LogError(ex.Message + Environment.NewLine
                                         + ex.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                }
            }
            // Resets paging and the search, then reloads the first page of the current market and
            // type from the newly chosen host.
            TotalCount = 0;
            CurrIndex = _indexFirst;
            UnderlyCodeViewData.Clear();
            _stockCode = "";
            SearchKey = "";
            try
            {
                RequestUnderlyCodeInfo(_actionFirst);

                if (TotalCount > 0)
                    RequestUnderlyCodeInfo(_actionNext);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine
                                    + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }

        }
        /// <summary>
        /// 根据选择的交易种类，查询底层证券
        /// </summary>
        /// <param name="SelectedChild"></param>
        private void ChildTreeChanged(TreeModel SelectedChild)
        {
            if (SelectedChild == null)
                return;

            try
            {
                // The selected child supplies only the type.
                this._mStockType = SelectedChild.Value;
                // A child node carries only the type, so the market comes from the last market
                // loaded, chosen or searched.
                this._mExchangeType = _tempExchType;

                // A type change always starts over at page 1 with no code and no search key.
                TotalCount = 0;
                CurrIndex = _indexFirst;

                _mPosition = 0;
                _stockCode = "";
                SearchKey = "";

                UnderlyCodeViewData.Clear();
                // Both filters must be set; otherwise no request is sent and the grid stays empty.
                if (!string.IsNullOrEmpty(_mExchangeType) && !string.IsNullOrEmpty(_mStockType))
                {
                    //获取总数
                    RequestUnderlyCodeInfo(_actionFirst);

                    if (TotalCount > 0)
                        RequestUnderlyCodeInfo(_actionNext);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine
                                    + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        /// <summary>
        /// 选择市场类型进行查询
        /// </summary>
        /// <param name="SelectedItem"></param>
        private void ParentTreeChanged(TreeModel SelectedItem)
        {
            // Reads the bound ExchangeTypeSelectedItem rather than the argument, and does nothing
            // while no market is selected.
            if (ExchangeTypeSelectedItem == null)
                return;
            try
            {
                this._mExchangeType = ExchangeTypeSelectedItem.Value;

                // Defaults the type to the market's first child and marks that child selected; a
                // market with no types keeps the previous type.
                if (ExchangeTypeSelectedItem.Children.Count != 0)
                    this._mStockType = ExchangeTypeSelectedItem.Children.FirstOrDefault().Value;
                _tempExchType = _mExchangeType;
                if (ExchangeTypeSelectedItem.Children.Count > 0)
                    ExchangeTypeSelectedItem.Children.FirstOrDefault().IsSelected = true;

                // While a code is set, which holds only during SearchAction, the method updates
                // market and type only and sends no request, so the search results stay.
                if (_stockCode != "")
                    return;


                TotalCount = 0;
                CurrIndex = _indexFirst;

                _mPosition = 0;
                SearchKey = "";
                UnderlyCodeViewData.Clear();

                // Same rule as for a type change: no request unless both filters are set.
                if (!string.IsNullOrEmpty(_mExchangeType) && !string.IsNullOrEmpty(_mStockType))
                {
                    //获取总数
                    RequestUnderlyCodeInfo(_actionFirst);

                    if (TotalCount > 0)
                        RequestUnderlyCodeInfo(_actionNext);
                }
                
                _stockCode = "";//清空输入查询
                
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine
                                    + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        /// <summary>
        /// 发送请求交易类型请求，并构建树
        /// </summary>
        private void RequestUnderlyTypeInfo()
        {

            // Same host-based message type and token choice as the securities request.
            var tcphead = new TcpMsgHeader
            {
                uFuncNo = _funcNoF10305,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            if (CoreStatus.Value == "34")
                tcphead.uToken = SlaveInfoServer.SlaveToken;
            else
                tcphead.uToken = TcpToken.Head.uToken;

            // Continues from _mPosition, which is 0 for the first batch, and asks for up to 50
            // pairs.
            var bizReq = new BizReqHeader
            {
                 szPositionSequenceNumber = _mPosition,
                uRequestNumber = _mCount
            };

          // The reply goes to OnUnderlyTypeResponse, which may call this method again for the next
          // batch.
          _Context.CmdManger.F10305InfoCommand.ExecuteSync(new F10305_Request()
            {
                header = tcphead,
                BizReq = bizReq,
            },
                    OnUnderlyTypeResponse);
        }

     /// <summary>
     /// Appends the batch to tmpUnderlyType; on error it shows a message, builds no tree and leaves
     /// the filters as they were.
     /// </summary>
     private void OnUnderlyTypeResponse(ITcpWorkResult<F10305_Response> wr)
     {
         if (wr.Result.IsError)
         {
             if (wr.Result.ErrorNo == 0)
             {
                 HsMessageBox.Show("应答异常！", true);
                 return;
             }

             HsMessageBox.Show(wr.Result.ErrorMessage, true);
             return;
         }

         foreach (var item in wr.Result.InfoList)
         {
             var data = new F10305_Info()
             {
                 ExchangeType = item.ExchangeType,
                 StockType = item.StockType
             };

             tmpUnderlyType.Add(data);
         }
         // Another batch is requested, resuming from RspPosStr, when this one was full or uFlags
         // is -128; otherwise the tree is built from all batches. Example: 120 pairs arrive as 50,
         // 50 and 20, and the tree is built after the third. Both values are read as static
         // members of F10305_Response.
         if (_mCount == F10305_Response.ResponseCount || F10305_Response.uFlags == -128)
         {
             _mPosition = F10305_Response.RspPosStr;
             RequestUnderlyTypeInfo();
         }
         else
         {//请求数据， 创建交易类型树
             CreateUnderlyTypeTree();
             // The first market becomes the filter, together with its first type when that market
             // has one.
             _mExchangeType = ExchangeTypeItem.FirstOrDefault().Value;
             // Kept as the chosen market too, so a type picked under the default market queries it.
             _tempExchType = _mExchangeType;
             if (ExchangeTypeItem.FirstOrDefault().Children.Count != 0)
                 _mStockType = ExchangeTypeItem.FirstOrDefault().Children.FirstOrDefault().Value;
         }
     }
    }
}
