/*
 * Holds a static CommandManager built lazily from HsufContext's two API handlers.
 */
using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.Sdk.Command;

namespace OBLELIN.CrdtArg
{
    /// <summary>
    /// 程序上持到的全局对象
    /// </summary>
    public class _Context
    {
        private static CommandManager _cmdManager;//命令管理器
        public static CommandManager CmdManger
        {
            get 
            {
                // The manager is created on the first read; every later read returns that same
                // instance.
                if (_cmdManager == null)
                {
                    _cmdManager = new CommandManager(HsufContext.ApiHandler, HsufContext.TcpApiHandler);
                }
                return _cmdManager;
            }
        }
    }
}
