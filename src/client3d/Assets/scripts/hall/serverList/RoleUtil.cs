/*
 * Static gateway address shared between server selection and connecting.
 */
namespace AssemblyCSharp
{
    /// <summary>
    /// 选中的游戏服网关地址(ServerList选服后设置)
    /// </summary>
    public class RoleUtil
    {
        public static string gatewayIP;
        public static int gatewayPort;
    }
}
