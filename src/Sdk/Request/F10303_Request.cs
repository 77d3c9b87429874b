/*
 * Request paired with F10303_Response. It carries an exchange type and a fare subtype, the same
 * key CTransferfareTypeRsp holds, plus the rows requested per page.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Response;

namespace OBLELIN.CrdtArg.Sdk.Request

{
    public struct F10303_Request : ITcpRequest<F10303_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=5)]          //交易证券类型
		public string ExchangeType;

        public char FareSubType;                                  //融资融资标识:1-融资 2-融券

        public int TotalAction;                                   //请求的页面行数
    }
}
