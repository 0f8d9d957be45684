using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace ValdeNo
{
    #region 通过WCF远程调用服务接口，获取广告信息    
    class Ad
    {
        public List<Admode> DoStartAction()
        {
            // The built-in entry is the fallback and is returned unless the service sends at least
            // one ad.
            List<Admode> admo = new List<Admode>();
            Admode Start = new Admode();
            Start.Text = "欢迎使用示例科技域名批量查询工具";
            Start.URL = "http://www.sample.example";
            admo.Add(Start);
            ProxyFactory ss = new ProxyFactory();

            try
            {
                // A null array throws on Length and lands in the catch, which also returns the
                // fallback.
                Admode[] AD = ss.GetProxyAd();

                if (AD.Length > 0)
                {
                    // Service ads replace the fallback rather than being added after it.
                    admo.Clear();
                    foreach (Admode item in AD)
                    {
                        admo.Add(item);
                    }
                    return admo;
                }
                else
                {
                    return admo;
                }
            }
            catch (Exception)
            {
                return admo;
            }
        }
        public static char i = 't';
        public static char op = '2';
    }
    class Update
    {
        public string CheckUpdate(string v, string k)
        {
            ProxyFactory ss = new ProxyFactory();
            try
            {
                return ss.GetVer(v, k);
            }
            catch (Exception)
            {
                // Any service failure gives null, which McheckUpdate reports as a failed check.
                return null;
            }
        }
        public string McheckUpdate()
        {
            string c_ver = Sys_Func.GetCurrentApplicationVersion();
            string s_ver = CheckUpdate(c_ver, Sys_Func.m());
            if (string.IsNullOrEmpty(s_ver))
            {
                return "获取更新失败";
            }
            else
            {
                // This is plain string equality, so any difference, older or newer, counts as an
                // update.
                if (c_ver == s_ver)
                {
                    return "当前为最新版本: Beta " + c_ver;
                }
                else
                {
                    return "版本有更新";
                }
            }
        }
        public static char i = '6';
        public static char yi = '3';
    }
    /// <summary>
    /// 动态调用服务接口
    /// 获取内容，如导航广告等
    /// </summary>
    class ProxyFactory
    {
        private System.ServiceModel.BasicHttpBinding GetHttpBind
        {
            get
            {
                // A new binding per call, with 3-second open and receive timeouts so an
                // unreachable service fails quickly; Security None means plain HTTP.
                return new System.ServiceModel.BasicHttpBinding()
                {
                    Security = { Mode = System.ServiceModel.BasicHttpSecurityMode.None },
                    OpenTimeout = new TimeSpan(0, 0, 0, 3),
                    ReceiveTimeout = new TimeSpan(0, 0, 0, 3)
                };
            }

        }

        #region 调用WCF远程调用服务
        public Admode[] GetProxyAd()
        {
            System.ServiceModel.EndpointAddress Ent = new System.ServiceModel.EndpointAddress(Net.d);
            Proxy t0 = new Proxy(GetHttpBind, Ent);
            return t0.AL();
        }

        public string GetVer(string v, string k)
        {

            System.ServiceModel.EndpointAddress Ent = new System.ServiceModel.EndpointAddress(Net.d);
            Proxy t0 = new Proxy(GetHttpBind, Ent);
            return t0.U(v, k);
        }
        #endregion

        public static string _5k = string.Format("{0}{1}{2}", 'w', 'h', 'o');
        public static string _90 = string.Format("{0}{1}{2}{3}{4}", 'i', 's', 'e', 'p', 'p');
    }

    #endregion
}
