/*
 * Record for one collateral security, holding its codes and name as fixed-length strings, its
 * collateral ratios, valuation price and flags, and its entry and exit dates, followed by a search
 * offset and a row count. With no StructLayout attribute the struct gets sequential layout, so
 * declaration order is the native field order and must not be rearranged.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct COblelinAssurecodeRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]            //证券业务类型
		public string StockType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]           //股票简称
		public string StockName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)] 		   //交易证券类型
		public string ExchangeType;

        /// <summary>
        /// SizeConst 7 reserves one slot for the terminator, leaving six usable characters; a
        /// longer code is cut to six when marshaled, and the 33-character name likewise keeps at
        /// most 32.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]            //股票代码
		public string StockCode;
		 
		public int InitDate; 							              //担保品加入日期(YYYYMMDD)
		
		public double AssureRatio;						             //担保折算率 小数点后两位
		
		public double AssureStdRatio;                                 //担保折算率基准值 小数点后两位
		
		public double CirculateAmount;                                //担保流通股本 小数点后两位
		
		public double CapitalAmount;                                  //担保总股本 小数点后两位
		
		public double FairPrice;                                      //估值价格 小数点后两位 
		
		public char FairPriceFlag;									 //估值价格属性标识（1-最近交易价格，2-前7个交易日均价,3-昨日结算价格)
		
		public double FairRatio;								     //担保品B股或H股折算比例 小数点后两位
		
		public int EndDate;											 //担保品退出日期(YYYYMMDD)

		public char AssureStatus;							               //担保启用标识
		
		public int ModifyDate;							               //修改日期(精确到毫秒)
		
		public char SloSellbuyStatus;								   //股票做空做多标识

        public double StaticPeRatio;                                 //静态保证金比例，默认为1
        
        public int OrderNo;                                          //检索偏移量

        //未对应表内字段

        public int RowCount;                                          //检索记录数
    }
}
