using System;
using System.Text;
using System.IO;
using System.Net;

namespace ValdeNo
{
    class MyWorking
    {
        #region MD5加密
        /// <summary>
        /// MD5 加密
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        private string md5(string w)
        {
            System.Security.Cryptography.MD5 m = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] t1 = System.Text.Encoding.UTF8.GetBytes(w);
            byte[] t2 = m.ComputeHash(t1);
            string d = BitConverter.ToString(t2).Replace("-", "");
            return d.ToLower();
        }


        #endregion

        #region Base64转码
        /// <summary>
        /// Base64 转码
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        private string Base64(string w)
        {
            byte[] b = Encoding.UTF8.GetBytes(w);
            return Convert.ToBase64String(b);
        }


        #endregion

        #region 返回空闲MAC地址
        /// <summary>
        /// 返回Mac地址
        /// </summary>
        /// <returns></returns>
        private string GetMac()
        {
            try
            {
                System.Management.ManagementClass Mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                System.Management.ManagementObjectCollection Ma = Mc.GetInstances();
                foreach (System.Management.ManagementObject Mo in Ma)
                {
                    if ((bool)Mo["IPEnabled"] == true)
                    {
                        return Mo["MacAddress"].ToString();//返回第一个有用Mac地址
                    }
                }
            }
            catch
            { }
            return null;
        }
        #endregion

        /// <summary>
        /// 返回状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private int GetStatus(string status)
        {
            switch (status)
            {
                case "未注册":
                    return 2;
                case "已经注册":
                    return 4;
                case "暂不支持":
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 将时间转换为分钟数
        /// </summary>
        /// <param name="LastTime"></param>
        /// <returns></returns>
        private double IntervalMinutes(DateTime LastTime)
        {
            return DateTime.Now.Subtract(LastTime).TotalMinutes;
        }

        /// <summary>
        /// 联网获取资源
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        private bool SendGetInfoDo(string Msg)
        {
            try
            {
                string Methodurl = "http://domainserch.example/Working.ashx?" + Msg;
                WorkingHttpNet wh = new WorkingHttpNet(Methodurl);
                wh.Body();
                wh.Abort();
            }
            catch
            {
            }

            return true;
        }

        #region POST方式提交
        /// <summary>
        /// POST方式提交,并返回反馈信息
        /// </summary>
        /// <param name="postUrl"></param>
        /// <param name="paramData"></param>
        /// <param name="dataEncode"></param>
        /// <returns></returns>
        private string PostWebRequest(string postUrl, string paramData, Encoding dataEncode)
        {
            string ret = string.Empty;
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                System.Net.HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.Timeout = 2000;
                webReq.ReadWriteTimeout = 2000;
                webReq.KeepAlive = false;
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = byteArray.Length;
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);//写入参数
                newStream.Close();
                HttpWebResponse response = (HttpWebResponse)webReq.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return "Err";
                }
                StreamReader sr = new StreamReader(response.GetResponseStream(), dataEncode);
                ret = sr.ReadToEnd();
                sr.Close();
                response.Close();
                newStream.Close();
            }
            catch
            {
                return "Err";
            }
            return ret;
        }

        /// <summary>
        /// POST提交数据到api，并返回信息
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        private string SendPostDo(string Msg)
        {
            try
            {
                return PostWebRequest("http://domainserch.example/feedback/Frees.ashx?", Msg, Encoding.UTF8);
            }
            catch (Exception a)
            {
                return a.Message;
            }
        }
        #endregion

        /// <summary>
        /// 发送反馈
        /// </summary>
        /// <param name="MSG"></param>
        /// <returns></returns>
        public string SendFeedback(string MSG)
        {
            string time;
            string FeedResult;
            try
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                FeedResult = SendPostDo(string.Format("o={0}&m={1}&t={2}&s={3}", Base64(MSG).Replace("+", " "), md5(GetMac().Replace(":", "") + time), Base64(time), GetMac().Replace(":", "")));
            }
            catch (Exception b)
            {
                FeedResult = b.Message;
            }
            return FeedResult;
        }

        public void SendOnline()
        {
            //测试间隔10 MIN
            // Without a MAC address (GetMac gives null) there is nothing to report.
            string mac = GetMac();
            if (IntervalMinutes(Sys_Func.ThisStartTime) > 10 && mac != null)
            {
                SendGetInfoDo("o=" + Base64(mac.Replace(":", "")) + "&t=" + Base64(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

            }
        }
    }
}
