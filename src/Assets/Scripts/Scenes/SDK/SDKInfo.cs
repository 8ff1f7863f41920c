/*
 * A static store for device info. SetPhoneInfo splits a space-separated string and fills only the
 * parts present. When nothing has set the MAC, MACAddress falls back to the first non-loopback
 * interface with a hardware address and caches it.
 */
using System.Linq;
using System.Net.NetworkInformation;
using AssemblyCSharp;

/// <summary>
/// SDK报上来的手机信息:网络状态,MAC地址
/// </summary>
public class SDKInfo
{
    //网络状态:"wifi"、"mobile",无网络为"null";没有SDK报告时按wifi
    public static string NetState = "wifi";

    private static string macAddress;

    //手机内存总量、可用量(MB),SDK报告
    public static int TotalMemory;
    public static int AvailMemory;

    public static string MACAddress
    {
        get
        {
            if (macAddress == null)
            {
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
                // When no such interface exists, an empty string is cached and the lookup is not
                // repeated.
                macAddress = nic == null ? "" : nic.GetPhysicalAddress().ToString();
            }
            return macAddress;
        }
    }

    public static bool isWifi()
    {
        return NetState == "wifi";
    }

    /// <summary>
    /// 手机信息:"MAC地址 IMEI 网络状态"
    /// </summary>
    public static void SetPhoneInfo(string info)
    {
        string[] infos = info.Split(' ');
        // "aa bb" sets the MAC and IMEI but leaves NetState unchanged, and an empty info sets an
        // empty MAC.
        if (infos.Length > 0) macAddress = infos[0];
        if (infos.Length > 1) ServerConfig.IMEI = infos[1];
        if (infos.Length > 2) NetState = infos[2];
    }
}
