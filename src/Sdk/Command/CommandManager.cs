/*
 * Gives callers one typed TCP command for each credit-parameter function code, each built on
 * demand around the TcpApiHandler passed to the constructor. Every getter returns a new
 * TcpWorkCommand. Its delegate first sets the request's header.uMsgLen from
 * StructUtil.EncryptionLength of the whole request. It then passes the request to
 * tcpApiHandler.Execute with the same two fixed arguments and returns the matching FxxxxxResponse
 * member of the result. The length has to be set before Execute, because the header that is sent
 * carries it.
 */
using HSUF.Wpf.Core.Sdk;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Working;
using HSUF.TCP.Core.Utility;
using OBLELIN.CrdtArg.Common.Sdk.Request;
using OBLELIN.CrdtArg.Common.Sdk.Response;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;

namespace OBLELIN.CrdtArg.Sdk.Command
{
    public class CommandManager
    {
        private HSUF.Wpf.Core.Sdk.ApiHandler apiHandle;
        /// <summary>
        /// Every command this instance hands out shares this handler, and every request goes
        /// through it.
        /// </summary>
        private TcpApiHandler tcpApiHandler;
        /// <summary>
        /// Neither handler is checked for null. A null tcpApiHandler fails only later, with a
        /// NullReferenceException when a command's delegate runs.
        /// </summary>
        public CommandManager(HSUF.Wpf.Core.Sdk.ApiHandler apiHandle, TcpApiHandler tcpApiHandler)
        {
            this.apiHandle = apiHandle;
            this.tcpApiHandler = tcpApiHandler;
        }

        /// <summary>
        /// 添加证券组InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10301_Request, F10301_Response> F10301InfoCommand
        {
            // Each read builds a new command object, so two reads give two different commands that
            // still share tcpApiHandler.
            get
            {
                return new TcpWorkCommand<F10301_Request, F10301_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    // Execute returns a wrapper object, and only its F10301Response member reaches
                    // the caller.
                    return tcpApiHandler.Execute<F10301_Response>(o, 10000u, 10).F10301Response;
                });
            }
        }

        /// <summary>
        /// 向证券组中添加证券InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10304_Request, F10304_Response> F10304InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10304_Request, F10304_Response>(o =>
                {
                    // The length is computed over the full request, header included, so every
                    // other field must already be filled in by the caller.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10304_Response>(o, 10000u, 10).F10304Response;
                });
            }
        }

        /// <summary>
        /// 从证券组中删除证券InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10302_Request, F10302_Response> F10302InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10302_Request, F10302_Response>(o =>
                {
                    // Uses the same fixed arguments 10000u and 10 as every other command, so
                    // changing them here affects only F10302.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10302_Response>(o, 10000u, 10).F10302Response;
                });
            }
        }

        /// <summary>
        /// 修改证券组名称InfoCommand
        /// </summary>
        public ITcpWorkCommand<F11227_Request, F11227_Response> F11227InfoCommand
        {
            get
            {
                // The request and response types alone tie this command to F11227, and the
                // property name is only a label.
                return new TcpWorkCommand<F11227_Request, F11227_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F11227_Response>(o, 10000u, 10).F11227Response;
                });
            }
        }

        /// <summary>
        /// 删除证券组InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10305_Request, F10305_Response> F10305InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10305_Request, F10305_Response>(o =>
                {
                    // Nothing here catches exceptions, so any exception from EncryptionLength or
                    // Execute escapes from the command's delegate.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10305_Response>(o, 10000u, 10).F10305Response;
                });
            }
        }


        /// <summary>
        /// 添加投资组BIT_F10306 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10306_Request, F10306_Response> F10306InfoCommand
        {
            get
            {
                // Built like the commands above. A new function code needs another getter like
                // this one with its own request type, response type and response member.
                return new TcpWorkCommand<F10306_Request, F10306_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10306_Response>(o, 10000u, 10).F10306Response;
                });
            }
        }

        /// <summary>
        /// 删除投资组最高比例 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10307_Request, F10307_Response> F10307InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10307_Request, F10307_Response>(o =>
                {
                    // F10307_Request is a struct and the lambda parameter has no ref modifier, so
                    // o is the delegate's own copy. This write changes only the request about to
                    // be sent, not the caller's variable.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10307_Response>(o, 10000u, 10).F10307Response;
                });
            }
        }

        /// <summary>
        /// 投资组最高比例查询 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10309_Request, F10309_Response> F10309InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10309_Request, F10309_Response>(o =>
                {
                    // F10309_Request has no fields besides its two headers, so the length is
                    // computed over the headers alone.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10309_Response>(o, 10000u, 10).F10309Response;
                });
            }
        }

        /// <summary>
        /// 删除投资组最高比例组合表BIT_F10310 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10310_Request, F10310_Response> F10310InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10310_Request, F10310_Response>(o =>
                {
                    // For F10310 the length also covers StockgroupNo and TotalAction, which the
                    // caller must set before running the command.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10310_Response>(o, 10000u, 10).F10310Response;
                });
            }
        }


        /// <summary>
        /// 删除投资组最高比例组合表BIT_F10311 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10311_Request, F10311_Response> F10311InfoCommand
        {
            // Although its summary refers to deletion, this getter sends F10311_Request and
            // returns F10311_Response.
            get
            {
                return new TcpWorkCommand<F10311_Request, F10311_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10311_Response>(o, 10000u, 10).F10311Response;
                });
            }
        }

        /// <summary>
        /// 删除投资组最高比例组合表BIT_F10311 InfoCommand
        /// </summary>
        public ITcpWorkCommand<F10312_Request, F10312_Response> F10312InfoCommand
        {
            // Sends F10312_Request and returns the F10312Response member of the wrapper.
            get
            {
                return new TcpWorkCommand<F10312_Request, F10312_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10312_Response>(o, 10000u, 10).F10312Response;
                });
            }
        }

        /// <summary>
        /// 添加特殊交易日期(迁移F03-37-1-204)Command
        /// </summary>
        public ITcpWorkCommand<F10303_Request, F10303_Response> F10303InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10303_Request, F10303_Response>(o =>
                {
                    // Follows the same set-length-then-execute sequence and does not depend on any
                    // other command having run first.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10303_Response>(o, 10000u, 10).F10303Response;
                });
            }
        }

        /// <summary>
        /// 查询修改保证金代码表命令
        /// </summary>
        public ITcpWorkCommand<F10318_Request, F10318_Response> ModAssureCodeInfoCommand
        {
            // This property is not named after its function code like the others, but it builds
            // the F10318 command the same way.
            get
            {
                return new TcpWorkCommand<F10318_Request, F10318_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10318_Response>(o, 10000u, 10).F10318Response;
                });
            }
        }

        /// <summary>
        /// 查询修改标的保证金限额命令
        /// </summary>
        public ITcpWorkCommand<F10319_Request, F10319_Response> ModUnderlyCodeInfoCommand
        {
            // Likewise tied to F10319 only by its types.
            get
            {
                return new TcpWorkCommand<F10319_Request, F10319_Response>(o =>
                {
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10319_Response>(o, 10000u, 10).F10319Response;
                });
            }
        }

        /// <summary>
        /// 查询标的证券
        /// </summary>
        public ITcpWorkCommand<F10323_Request, F10323_Response> F10323InfoCommand
        {
            get
            {
                return new TcpWorkCommand<F10323_Request, F10323_Response>(o =>
                {
                    // As with every other command here, the caller receives only the unwrapped
                    // F10323Response.
                    o.header.uMsgLen = StructUtil.EncryptionLength(o);
                    return tcpApiHandler.Execute<F10323_Response>(o, 10000u, 10).F10323Response;
                });
            }
        }

    }
}
