using System;
using System.IO;
using System.Net;
namespace ValdeNo
{
    /// <summary>
    /// 主要应用于外部调用联网的资源，
    /// </summary>
    class WorkingHttpNet
    {
        private HttpWebRequest request = null;
        #region 构造函数

        public WorkingHttpNet(string URL)
        {
            if (!URL.StartsWith("http://") && !URL.StartsWith("https://"))
            {
                URL = "http://" + URL;
            }

            //不限制连接数量
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            request = (HttpWebRequest)System.Net.WebRequest.Create(URL);
            //禁止自动跳转
            request.AllowAutoRedirect = false;

            request.Timeout = 7000;
            request.ReadWriteTimeout = 7000;
            request.Method = "GET";

            request.UserAgent = "Mozilla/4.0(MSIE 11.0;WindowS NT 10.1;.NET CLR 4.0.;SAMPLEWZM " + Sys_Func.GetCurrentApplicationVersion() + ")";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Referer = "http://www.sample.example/domainserch/mi/";
        }
        #endregion
        public void Abort()
        {
            request.Abort();
        }
        /// <summary>
        /// 获取请求的数据
        /// </summary>
        public void Body()
        {
            if (request == null)
                return;

            HttpWebResponse response = null;
            int i = 0;
            try
            {
                do
                {
                    System.Threading.Thread.Sleep(2);
                    i++;
                    try
                    {
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException webEx)
                    {
                        try
                        {
                            response = (HttpWebResponse)webEx.Response;
                        }
                        catch
                        {
                            response = null;
                        }
                    }
                }
                while (i < 3 && response == null);
            }
            catch { }
            finally
            {
                if (response != null)
                    response.Close();

            }
        }
    }
}
