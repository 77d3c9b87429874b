/*
 * Record for one underlying security, holding its codes and name, its financing and short-selling
 * margin ratios with their baselines, enable flags and exit dates, and two short-selling flags. A
 * search offset and a row count follow. Sequential layout makes declaration order the native
 * order.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct COblelinUnderlycodeRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]            //证券业务类型
		public string StockType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]           //股票简称
		public string StockName;
		
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)] 		   //交易证券类型
		public string ExchangeType;
		
        /// <summary>
        /// The code and name buffers match COblelinAssurecodeRsp's sizes of 7 and 33, so at most 6
        /// and 32 characters survive marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]            //股票代码
		public string StockCode;
		
		public int InitDate;													//标的证券加入日期(YYYYMMDD)
		
		public double FinRatio;                                             //融资保证金比例  小数点后两位
		
		public double FinStdRatio;							                //融资保证金比例基准值  小数点后两位
		
		public char FinStatus;									            //融资启用标识
		
		public int FinEndDate;					                            //融资退出日期(YYYYMMDD)
		
		public double SloRatio;									            //融券保证金比例 小数点后两位
		
		public double SloStdRatio;								            //融券保证金比例基准值    小数点后两位
		
		public int SloEndDate;						                        //融券退出日期(YYYYMMDD)
		
		public char SloStatus;									            //融券启用标识
		
		public char SloLackFlag;								            //缺券限制买入标识
		
		public char SloPricelimFlag;							            //卖出偏离更新融券价格标识
		
		public int ModifyDate;					                            //修改日期(精确到毫秒)
		
		public int OrderNo;                                                 //检索偏移量

        //未对应表内字段

        public int RowCount;                                                //检索记录数

    }
}
