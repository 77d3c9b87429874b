using HSUF.Framework;

namespace OBLELIN.Domain.Services
{
    /// <summary>
    /// 备机登录服务
    /// </summary>
    public static class SlaveInfoServer
    {
        /// <summary>
        /// 备机核心消息类型
        /// </summary>
        private const byte SlaveMsgType = 0x22;

        /// <summary>
        /// 备机Token，GetSLAVEToken 成功后有效
        /// </summary>
        public static uint SlaveToken { get; private set; }

        /// <summary>
        /// 登录备机并保存其Token；登录失败时抛出异常
        /// </summary>
        public static void GetSLAVEToken()
        {
            SlaveToken = HsufContext.TcpApiHandler.Login(SlaveMsgType).uToken;
        }
    }
}
