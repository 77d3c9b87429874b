/*
 * Drives a paged query screen for security records. On load it fetches exchange and stock-type
 * pairs in batches, builds a two-root tree from them, and then queries the records for the first
 * exchange and its first stock type. Every record query runs twice in a fixed order: first with
 * the count action to fill TotalCount, then, only when that total is positive, with the data
 * action for the page in CurrIndex. The fields ExchangeTypeN, StockType, StockCodeN and
 * savedExchangeType carry the current filter between the tree handlers, the search button and
 * paging, and each handler resets some of them before it queries. The selected core status sets
 * the message type byte and chooses which session token each request header carries.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.CrdtArg.Views;
using OBLELIN.Domain;
using OBLELIN.Domain.Common;
using OBLELIN.Domain.Models;
using OBLELIN.Domain.Services;

namespace OBLELIN.CrdtArg.ViewModels
{
    /// <summary>
    /// View model bound to CrdtAssurecodeQryView. The view hands itself over through
    /// PluginLoadedCommand, and that command has to run before any page change, because
    /// PageIndexChangeAction reads the stored view.
    /// </summary>
    public class CrdtAssurecodeQryVM : UfcViewModel
    {
        #region 定义变量


        // Messgae
        private readonly ushort MsgNo_AssureCode = 0x283D;// 证券代码信息表查询

        /// <summary>
        /// Function number for the exchange and stock-type query sent by PluginLoadedQueryF11227;
        /// MsgNo_AssureCode above is the one PluginLoadedQueryF10301 sends.
        /// </summary>
        private readonly ushort MsgNo_ExchangeType = 0x2BDB;// 交易类型

        // 标的证券数量
        private long RowCount = 0;

        // 每次应答返回标的证券条数
        private ushort ResponseCount = 50;

        // 交易类型
        private List<F11227_Info> ExchangeTypeData;

        // 保存已选中的交易类别
        private string savedExchangeType;

        // 已选中的交易类别
        private string ExchangeTypeN;

        // 已选中的证券类别
        private string StockType;

        // 证券代码
        private string StockCodeN;

        #region Action操作区分

        // 查询Count
        private readonly int Query_Count = 1;

        // 查询Data
        private readonly int Query_Data = 0;

        #endregion Action操作区分

        // 页面加载数量
        private readonly uint PageIndex = 1;

        // 核心状态 （0x02：主机；0x22：备机）
        public static NameValue ObjCoreStatus;

        #endregion 定义变量


        #region 构造函数

        /// <summary>
        /// Creates the bound collections once. Later code clears and refills them instead of
        /// replacing them, except ExchangeTypeItem, which AssetTypeQueryFinish swaps for a new
        /// collection.
        /// </summary>
        public CrdtAssurecodeQryVM()
        {
            AssureCodeViewData = new ObservableCollection<F10301_Info>();
            AssureTypeViewData = new ObservableCollection<F11227_Info>();
            // 初始化列表
            ExchangeTypeItem = new ObservableCollection<TreeModel>();
            // 交易类型
            ExchangeTypeData = new List<F11227_Info>();
        }

        #endregion 构造函数


        #region 数据绑定

        /// <summary>
        /// 选中项
        /// </summary>
        public TreeModel ExchangeTypeSelectedItem
        {
            get { return GetValue(() => ExchangeTypeSelectedItem); }
            set
            {
                // A null selection is ignored, so once a node has been set it stays in
                // ExchangeTypeSelectedItem even when the tree reports no selection, and
                // ParentItemSelectedAction keeps acting on that node.
                if (value == null)
                    return;
                SetValue(() => ExchangeTypeSelectedItem, value);
            }
        }

        /// <summary>
        /// 树控件绑定
        /// </summary>
        public ObservableCollection<TreeModel> ExchangeTypeItem
        {
            get { return GetValue(() => ExchangeTypeItem); }
            set { SetValue(() => ExchangeTypeItem, value); }
        }

        /// <summary>
        /// 核心状态字典显示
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
        /// 证券代码|名称
        /// </summary>
        public string SearchKey
        {
            get { return GetValue(() => SearchKey); }
            set { SetValue(() => SearchKey, value); }
        }

        /// <summary>
        /// 所有数据绑定
        /// </summary>
        public ObservableCollection<F10301_Info> AssureCodeViewData
        {
            get { return GetValue(() => AssureCodeViewData); }
            set { SetValue(() => AssureCodeViewData, value); }
        }

        public ObservableCollection<F11227_Info> AssureTypeViewData
        {
            get { return GetValue(() => AssureTypeViewData); }
            set { SetValue(() => AssureTypeViewData, value); }
        }

        // 页面查询页码
        public uint CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }

        // 总条数
        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }


        #endregion 数据绑定


        #region 响应命令

        public ICommand PluginLoadedCommand
        {
            get
            {
                // A new command object is built on every read of the property; the view passes
                // itself as the parameter.
                return new RelayCommand<CrdtAssurecodeQryView>(PluginLoadedAction);
            }
        }

        public ICommand PageIndexChangeCommand
        {
            get
            {
                return new RelayCommand(PageIndexChangeAction);
            }
        }

        public ICommand OblelinTreeSelectCommand
        {
            get
            {
                return new RelayCommand<TreeModel>((m) =>
                {
                });
            }
        }

        // 查询
        public ICommand SearchButtonCommand
        {
            get
            {
                return new RelayCommand(SearchAction);
            }
        }

        // 核心状态切换命令
        public ICommand CoreChangedCommand
        {
            get
            {
                return new RelayCommand(CoreChangedAction);
            }
        }

        //树绑定
        public ICommand ItemSelectedCommand
        {
            get { return new RelayCommand<TreeModel>(ItemSelectedAction); }
        }

        //树绑定
        public ICommand ParentItemSelectedCommand
        {
            get { return new RelayCommand<TreeModel>(ParentItemSelectedAction); }
        }

        // 双击查看
        public ICommand ShowAssurecodeMod
        {
            get
            {
                // ShowView receives the double-clicked row object as the parameter.
                return new RelayCommand<object>(ShowView);
            }
        }

        #endregion 响应命令


        #region 响应事件

        /// <summary>
        /// Set only by PluginLoadedAction; PageIndexChangeAction reads its IsActivated flag.
        /// </summary>
        private CrdtAssurecodeQryView QryView;

        /// <summary>
        /// 插件加载
        /// </summary>
        /// <param name="o"></param>
        private void PluginLoadedAction(CrdtAssurecodeQryView o)
        {
            this.QryView = o;
            // Resets paging to the first page and clears every filter, so a reload starts again
            // from the default tree selection rather than from an earlier search.
            CurrIndex = PageIndex;
            TotalCount = 0;
            RowCount = 0;
            StockCodeN = "";
            ExchangeTypeN = "";
            StockType = "";
            SearchKey = "";
            // 加载核心状态字典
            LoadInfoCoreStatus();
            // 清空数据
            AssureCodeViewData.Clear();
            // Everything is emptied before the tree query, because PluginLoadedQueryF11227 appends
            // to ExchangeTypeData and would otherwise add to rows from an earlier load.
            AssureTypeViewData.Clear();
            ExchangeTypeItem.Clear();
            ExchangeTypeData.Clear();

            // The tree query sets ExchangeTypeN and StockType to the first exchange and its first
            // stock type. The record query then runs only when both are non-empty: if the first
            // root gets no leaves, StockType stays at the empty value set above and nothing is
            // queried.
            try
            {
                //初始化查询树
                PluginLoadedQueryF11227();
                // 查询证券代码
                if (!string.IsNullOrEmpty(ExchangeTypeN) && !string.IsNullOrEmpty(StockType))
                {
                    // 查询count                                  
                    PluginLoadedQueryF10301(Query_Count);
                    // 查询data                    
                    if (this.TotalCount > 0)
                    {
                        PluginLoadedQueryF10301(Query_Data);
                    }
                }
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        /// <summary>
        /// 初始化加载核心状态
        /// </summary>
        private void LoadInfoCoreStatus()
        {
            // Values are the decimal strings of 0x2 and 0x22, that is "2" and "34". The query
            // methods pass CoreStatus.Value through Convert.ToByte as the message type and compare
            // it with "34" to choose the token.
            CoreStatus_InfoShow = new ObservableCollection<NameValue>()
                {
                   new NameValue(){Value = Convert.ToInt32("2",16).ToString(),Name ="主机"},
                   new NameValue(){Value = Convert.ToInt32("22",16).ToString(),Name = "备机"},
                };
            // Defaults to the first entry, so queries go to the primary core until the user
            // switches.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        /// <summary>
        /// 查询汇总
        /// </summary>
        /// <param name="action">查询类型  action = 1 Count查询 ，otherwise 列表查询</param>
        private void PluginLoadedQueryF10301(int action = 0)
        {
            // 获取总条数
            TcpMsgHeader msgHeader = new TcpMsgHeader
            {
                uFuncNo = MsgNo_AssureCode,
                uMsgType = Convert.ToByte(CoreStatus.Value),
            };
            // "34" is the decimal form of 0x22, the backup core, as built in LoadInfoCoreStatus.
            // The backup server needs its own token, which CoreChangedAction fetches when
            // switching. Every other value uses the primary session token.
            if (CoreStatus.Value == "34")
            {
                msgHeader.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                msgHeader.uToken = TcpToken.Head.uToken;
            }
            // Page offset from the current page: with 50 rows per response, page 3 starts at
            // position 50 * (3 - 1) = 100. CurrIndex is expected to be at least 1, and every
            // handler resets it to PageIndex, which is 1.
            BizReqHeader BizHeader = new BizReqHeader
            {
                szPositionSequenceNumber = ResponseCount * (CurrIndex - 1),
                uRequestNumber = ResponseCount
            };
            // The filters are sent as they stand, and empty strings go out for any filter not in
            // use. For example, a code search sends an empty exchange and stock type together with
            // the code.
            F10301_Request PackQuery = new F10301_Request
            {
                header = msgHeader,
                BizReq = BizHeader,
                ExchangeType = ExchangeTypeN,
                StockType = StockType,
                TotalAction = action,
                StockCode = StockCodeN
            };
            // Callers read TotalCount right after this call, so they depend on the callback having
            // run by then. When the callback returns early on an error, TotalCount keeps the value
            // the caller reset it to, normally 0, and the follow-up data query is skipped.
            _Context.CmdManger.F10301InfoCommand.ExecuteSync(PackQuery, wr =>
            {
                if (wr.Result.IsError)
                {
                    // An error whose ErrorNo is 0 carries no server message, so a generic prompt
                    // is shown instead.
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！");
                    }
                    else
                    {
                        HsMessageBox.Show(wr.Result.ErrorMessage);
                    }
                    return;
                }
                if (action == Query_Count)
                {
                    // For the count action only the first result entry is read, and its RowCount
                    // becomes the total that the pager shows.
                    TotalCount = wr.Result.InfoList.FirstOrDefault().RowCount;
                }
                else
                {
                    // The grid is cleared again here, so it holds only the rows of this response
                    // even if a caller did not clear it first.
                    if (AssureCodeViewData.Count > 0)
                    {
                        AssureCodeViewData.Clear();
                    }
                    // Each response item is copied into a fresh F10301_Info, and the standard
                    // ratio, the ratio and the fair price are converted to decimal on the way.
                    foreach (var item in wr.Result.InfoList)
                    {
                        var assureCodeData = new F10301_Info();
                        assureCodeData.ExchangeType = item.ExchangeType;
                        assureCodeData.StockCode = item.StockCode;
                        assureCodeData.StockType = item.StockType;
                        assureCodeData.StockName = item.StockName;
                        assureCodeData.AssureStdRatio = Convert.ToDecimal(item.AssureStdRatio);
                        assureCodeData.AssureRatio = Convert.ToDecimal(item.AssureRatio);
                        assureCodeData.AssureStatus = item.AssureStatus;
                        assureCodeData.CapitalAmount = item.CapitalAmount;
                        assureCodeData.CirculateAmount = item.CirculateAmount;
                        assureCodeData.FairPriceFlag = item.FairPriceFlag;
                        assureCodeData.FairPrice = Convert.ToDecimal(item.FairPrice);
                        assureCodeData.EndDate = item.EndDate;
                        assureCodeData.ModifyDate = item.ModifyDate;
                        assureCodeData.SloSellbuyStatus = item.SloSellbuyStatus;
                        assureCodeData.OrderNo = item.OrderNo;
                        AssureCodeViewData.Add(assureCodeData);
                    }
                }
            }
                );
        }

        #region 翻页查询

        // 翻页事件
        private void PageIndexChangeAction()
        {
            // Page events are ignored while the view is not active. Otherwise the pager only moves
            // CurrIndex, and this handler reuses the current filter fields for a data query
            // without a new count query.
            if (!this.QryView.IsActivated)
            {
                return;
            }
            // 清空数据
            AssureCodeViewData.Clear();
            try
            {
                PluginLoadedQueryF10301(Query_Data);
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        #endregion 翻页查询

        /// <summary>
        /// 初始交易类型
        /// </summary>
        private void PluginLoadedQueryF11227()
        {
            // Builds its header the same way as PluginLoadedQueryF10301, choosing the backup token
            // for "34", but it positions by RowCount instead of by page.
            TcpMsgHeader msgHeader = new TcpMsgHeader
            {
                uFuncNo = MsgNo_ExchangeType,
                uMsgType = Convert.ToByte(CoreStatus.Value),
            };
            if (CoreStatus.Value == "34")
            {
                msgHeader.uToken = SlaveInfoServer.SlaveToken;
            }
            else
            {
                msgHeader.uToken = TcpToken.Head.uToken;
            }
            // The first call starts at RowCount 0, as reset by PluginLoadedAction. Each later call
            // starts at the position returned with the previous batch.
            BizReqHeader BizHeader = new BizReqHeader
            {
                szPositionSequenceNumber = RowCount,
                uRequestNumber = this.ResponseCount
            };
            F11227_Request PackQueryType = new F11227_Request
            {
                header = msgHeader,
                BizReq = BizHeader
            };
            _Context.CmdManger.F11227InfoCommand.ExecuteSync(PackQueryType, wr =>
            {
                if (wr.Result.IsError)
                {
                    if (wr.Result.ErrorNo == 0)
                    {
                        HsMessageBox.Show("应答异常！");
                    }
                    else
                    {
                        HsMessageBox.Show(wr.Result.ErrorMessage);
                    }
                    return;
                }
                // Batches are appended to ExchangeTypeData, so rows accumulate across the
                // recursive calls until the final batch builds the tree.
                foreach (var item in wr.Result.InfoList)
                {
                    var exchangeTypeData = new F11227_Info();
                    exchangeTypeData.ExchangeType = item.ExchangeType;
                    exchangeTypeData.StockType = item.StockType;
                    ExchangeTypeData.Add(exchangeTypeData);
                }
                // The check reads static members of F11227_Response, not wr. A full batch of 50,
                // or flags equal to -128, makes RowCount take the returned position and the method
                // call itself for the next batch; any other result ends the loop and builds the
                // tree.
                if (ResponseCount == F11227_Response.ResponseCount || F11227_Response.uFlags == -128)
                {
                    RowCount = F11227_Response.RspPosStr;
                    PluginLoadedQueryF11227();
                }
                else
                {
                    AssetTypeQueryFinish();
                    // AssetTypeQueryFinish always adds both roots, so FirstOrDefault here returns
                    // the root with Value "1".
                    ExchangeTypeN = ExchangeTypeItem.FirstOrDefault().Value;
                    // Kept in savedExchangeType too, so a stock type chosen under the default
                    // exchange queries it.
                    savedExchangeType = ExchangeTypeN;
                    // StockType is set only when that root has leaves; otherwise it keeps its
                    // current value, which PluginLoadedAction has just reset to empty.
                    if (ExchangeTypeItem.FirstOrDefault().Children.Count > 0)
                    {
                        StockType = ExchangeTypeItem.FirstOrDefault().Children.FirstOrDefault().Value;
                    }
                }

            }
                );
        }

        /// <summary>
        /// 加载树图
        /// </summary>
        void AssetTypeQueryFinish()
        {
            // There are two fixed roots, Value "1" and Value "2". Every ExchangeTypeData row whose
            // ExchangeType matches one of them becomes a leaf under that root, and rows with any
            // other exchange type are left out of the tree.
            var items = new ObservableCollection<TreeModel>();
            var R1 = new TreeModel()
            {
                Value = "1",
                Name = "上海",
                Children = new ObservableCollection<TreeModel>()
            };
            var R2 = new TreeModel()
            {
                Value = "2",
                Name = "深圳",
                Children = new ObservableCollection<TreeModel>()
            };

            foreach (var item in ExchangeTypeData)
            {
                if ("1" == item.ExchangeType)
                {
                    // The leaf label is looked up in the system dictionary entry "1206" by stock
                    // type, while the leaf's Value stays the raw stock type that the queries send.
                    var Leaf1 = new TreeModel()
                    {
                        Value = item.StockType,
                        Name = HsufContext.UfcDic.GetSysDictionaryByDictEntry("1206", item.StockType).DictPrompt,
                        IsSelected = false,
                    };
                    // A stock type already under the root is skipped, so repeated pairs across
                    // batches give one leaf. For example, rows (1,A), (1,A), (1,B) produce leaves
                    // A and B under the first root.
                    if (R1.Children.Where(x => x.Value == item.StockType).Count() == 0)
                    {
                        R1.Children.Add(Leaf1);
                    }
                }
                else if ("2" == item.ExchangeType)
                {
                    var Leaf2 = new TreeModel()
                    {
                        Value = item.StockType,
                        Name = HsufContext.UfcDic.GetSysDictionaryByDictEntry("1206", item.StockType).DictPrompt,
                        IsSelected = false,
                    };
                    if (R2.Children.Where(x => x.Value == item.StockType).Count() == 0)
                    {
                        R2.Children.Add(Leaf2);
                    }
                }
            }

            items.Add(R1);
            items.Add(R2);
            // The property is set to null and then to the new collection, so the bound tree is
            // handed a fresh collection rather than the old instance.
            ExchangeTypeItem.Clear();
            ExchangeTypeItem = null;
            ExchangeTypeItem = items;
            if (ExchangeTypeItem.Count > 0)
            {
                // Both roots are always present at this point, so the first root is selected and
                // its first leaf, if any, is marked selected.
                ExchangeTypeSelectedItem = ExchangeTypeItem.FirstOrDefault();
                if (ExchangeTypeSelectedItem.Children.Count > 0)
                {
                    ExchangeTypeSelectedItem.Children.First().IsSelected = true;
                }
            }
        }

        /// <summary>
        /// 查询按钮命令
        /// </summary>
        public void SearchAction()
        {

            // Any character above 127, that is outside ASCII, rejects the whole search before any
            // filter state changes.
            foreach (char c1 in SearchKey.ToArray())
            {
                if (c1 > 127)
                {
                    HsMessageBox.Show("输入非法！");
                    return;
                }
            }
            // savedExchangeType keeps the exchange chosen in the tree, so it can be restored after a
            // code search. A code search queries without exchange or stock-type filters.
            savedExchangeType = ExchangeTypeN;
            // A non-empty key searches by code with no exchange filter, while an empty key falls
            // back to the exchange chosen in the tree.
            if (!string.IsNullOrEmpty(SearchKey))
            {
                StockCodeN = SearchKey;
                ExchangeTypeN = "";
            }
            else
            {
                StockCodeN = "";
                ExchangeTypeN = savedExchangeType;
            }
            TotalCount = 0;
            CurrIndex = PageIndex;
            RowCount = 0;
            AssureCodeViewData.Clear();
            // A code search also clears StockType, so it matches across all stock types.
            if (!string.IsNullOrEmpty(StockCodeN))
            {
                StockType = "";
            }
            try
            {
                PluginLoadedQueryF10301(Query_Count);
                if (this.TotalCount > 0)
                {
                    PluginLoadedQueryF10301(Query_Data);
                }
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
            // 绑定交易类型
            if (AssureCodeViewData.Count > 0)
            {
                // After the query, the tree follows the first returned row. If that row's exchange
                // root and stock-type leaf both exist, they become the current filter and the leaf
                // is selected; otherwise the exchange from before the search is restored.
                string tmpstktype = AssureCodeViewData.First().StockType;
                string tmpexchtype = AssureCodeViewData.First().ExchangeType;
                if (ExchangeTypeItem.Where(x => x.Value == tmpexchtype).Count() > 0)
                {
                    // When the leaf is missing, only the root selection changes, and StockType
                    // stays empty as set for the code search.
                    ExchangeTypeSelectedItem = ExchangeTypeItem.Where(x => x.Value == tmpexchtype).FirstOrDefault();
                    if (ExchangeTypeSelectedItem.Children.Where(x => x.Value == tmpstktype).Count() > 0)
                    {
                        ExchangeTypeN = tmpexchtype;
                        savedExchangeType = tmpexchtype;
                        ExchangeTypeSelectedItem.Children.Where(x => x.Value == tmpstktype).FirstOrDefault().IsSelected = true;
                        StockType = tmpstktype;
                    }
                    else
                    {
                        ExchangeTypeN = savedExchangeType;
                    }
                }
                else
                {
                    ExchangeTypeN = savedExchangeType;
                }
            }
            else
            {
                ExchangeTypeN = savedExchangeType;
            }
            // StockCodeN is cleared once the search finishes, and ParentItemSelectedAction queries
            // only while it is empty.
            StockCodeN = "";
        }

        /// <summary>
        /// 打开证券代码编辑窗口函数
        /// </summary>
        /// <param name="o"></param>
        private void GenerateEditWindow(object o)
        {
            // Stores the current core status in the static ObjCoreStatus before the edit window is
            // created for row o, where code outside this instance can read it.
            ObjCoreStatus = this.CoreStatus;
            CreateWindow<OBLELIN.CrdtArg.Views.AssureCodeWnd>(o, true);
        }

        /// <summary>
        /// 核心状态项改变命令
        /// </summary>
        private void CoreChangedAction()
        {
            // Switching to the backup core fetches its token first. If that step fails, the error
            // is shown and the query below still runs.
            if (CoreStatus.Value == "34")
            {
                try
                {
                    //给备机发送情况下需要获取备机Token
                    SlaveInfoServer.GetSLAVEToken();
                }
                catch (Exception ex)
                {
                    // 错误报警
                    UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！");
                }
            }
            // The tree filter in ExchangeTypeN and StockType is kept. Only the code search and
            // paging are reset before the records are queried again on the newly chosen core.
            TotalCount = 0;
            CurrIndex = PageIndex;
            AssureCodeViewData.Clear();
            // 重置证券代码
            StockCodeN = "";
            SearchKey = "";
            try
            {
                PluginLoadedQueryF10301(Query_Count);
                if (this.TotalCount > 0)
                {
                    PluginLoadedQueryF10301(Query_Data);
                }
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        /// <summary>
        /// 子节点选中事件
        /// </summary>
        /// <param name="o"></param>
        private void ItemSelectedAction(TreeModel o)
        {
            // A null node is ignored; the node's Value is the stock type.
            if (o == null)
                return;
            try
            {
                this.StockType = o.Value;
                // The exchange comes from savedExchangeType, which the load, parent-node and search
                // handlers keep, because a child node carries only the stock type.
                ExchangeTypeN = savedExchangeType;
                // Clicking a leaf resets paging and the code search, then queries again with the
                // saved exchange and the leaf's stock type.
                TotalCount = 0;
                CurrIndex = PageIndex;
                RowCount = 0;
                StockCodeN = "";
                SearchKey = "";
                AssureCodeViewData.Clear();
                if (!string.IsNullOrEmpty(ExchangeTypeN) && !string.IsNullOrEmpty(StockType))
                {
                    // 查询count                                  
                    PluginLoadedQueryF10301(Query_Count);
                    // 查询data                    
                    if (this.TotalCount > 0)
                    {
                        PluginLoadedQueryF10301(Query_Data);
                    }
                }
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        /// <summary>
        /// 父节点选中事件
        /// </summary>
        /// <param name="o"></param>
        private void ParentItemSelectedAction(TreeModel o)
        {
            // Acts on ExchangeTypeSelectedItem, not on the parameter o: the selected root becomes
            // the exchange and its first leaf the stock type. When the root has no leaves,
            // StockType keeps its previous value.
            if (ExchangeTypeSelectedItem == null)
                return;
            try
            {
                this.ExchangeTypeN = ExchangeTypeSelectedItem.Value;
                if (ExchangeTypeSelectedItem.Children.Count != 0)
                {
                    this.StockType = ExchangeTypeSelectedItem.Children.FirstOrDefault().Value;
                }
                // Stored so that a later leaf click, which carries only a stock type, queries
                // under this exchange.
                savedExchangeType = ExchangeTypeN;
                if (ExchangeTypeSelectedItem.Children.Count > 0)
                {
                    ExchangeTypeSelectedItem.Children.FirstOrDefault().IsSelected = true;
                }
                // While StockCodeN is non-empty, for example while SearchAction is still running,
                // the tree selection is updated but no query is sent.
                if (StockCodeN != "")
                {
                    return;
                }
                TotalCount = 0;
                CurrIndex = PageIndex;
                RowCount = 0;
                SearchKey = "";
                AssureCodeViewData.Clear();
                if (!string.IsNullOrEmpty(ExchangeTypeN) && !string.IsNullOrEmpty(StockType))
                {
                    // 查询count                                  
                    PluginLoadedQueryF10301(Query_Count);
                    // 查询data                    
                    if (this.TotalCount > 0)
                    {
                        PluginLoadedQueryF10301(Query_Data);
                    }
                }
                StockCodeN = "";
            }
            catch (Exception ex)
            {
                // 错误报警
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！");
            }
        }

        /// <summary>
        /// 双击证券代码列进入编辑界面
        /// </summary>
        /// <param name="o"></param>
        private void ShowView(object o)
        {
            // A null row opens nothing.
            if (o == null)
                return;
            // 创建并显示
            this.GenerateEditWindow(o);
        }

        #endregion 响应事件
    }
}
