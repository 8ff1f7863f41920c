/*
 * Static connection and login settings filled in at run time. The static constructor runs
 * initLocalTest before any field is first read, so center_server never starts null. Calling
 * initLocalTest later reads the environment again and overwrites any center_server set since then.
 */
using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// 服务器与渠道设置:中心服地址,选中的游戏服,登录用户
    /// </summary>
    public static class ServerConfig
    {
        //中心服(http)地址 host:port
        public static string center_server;
        //登录验证地址(含参数),由SDKPlatform.analytical拼出
        public static string serverURL;
        public static string channel;
        public static int market;
        public static string IMEI;
        public static string sId;
        public static string userID;
        public static string switchingUserInfo;
        //选中的游戏服
        public static int serverId;
        public static string serverName;
        public static string sign;
        public static string flag;
        public static string time;

        static ServerConfig()
        {
            initLocalTest();
        }

        /// <summary>
        /// 本机测试:中心服地址取环境变量GAME_CENTER_SERVER,默认127.0.0.1:8090
        /// </summary>
        public static void initLocalTest()
        {
            center_server = Environment.GetEnvironmentVariable("GAME_CENTER_SERVER");
            if (string.IsNullOrEmpty(center_server))
                center_server = "127.0.0.1:8090";
        }
    }
}
