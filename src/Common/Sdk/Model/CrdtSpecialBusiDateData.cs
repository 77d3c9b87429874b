using System;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    /// BIT_CrdtSpecialBusiDate 	CRDT特殊交易日期表
    /// </summary>	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Ansi),Serializable]
    public struct CrdtSpecialBusiDateData
    {
        ////////////////////////////////////int///////////////////////////////////////
        public uint InitDate;
        ////////////////////////////////////char///////////////////////////////////////
        public char DateType;
    }
}
