/*
 * Margin ratios for one credit level and client kind, plus a row count. The 10-character level
 * buffer keeps at most nine characters once marshaled.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct COblelinCrdtlevelrateRsp
    {
        public char OrganFlag;                                     //机构标识  0-个人 1-机构
        
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]       //信用级别
		public string CrdtLevel;
		 
		public double FinRatio;                                    //融资保证金比例 小数点后两位
		
		public double SloRatio;                                    //融券保证金比例 小数点后两位
        
        public int RowCount;                                       //检索记录数
    }
}
