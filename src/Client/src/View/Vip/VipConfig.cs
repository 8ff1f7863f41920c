/*
 * Loads the "vip" mini-JSON configuration once and caches it for all later calls from the VIP
 * views.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
/// <summary>
/// vip相关系统配置
/// </summary>
public class VipConfig
{
    //表的config的引用
    private static Dictionary<string, System.Object> config=null;
        public static Dictionary<string, System.Object> getConfig()
       {
           if(config==null){
               // If the loaded object is not a string-keyed dictionary, the cast gives null and
               // the load is tried again on the next call.
               config=ConfigManager.getInstance().getMiniJson("vip") as Dictionary<string, System.Object>;
           }
           return config;
        }
}
