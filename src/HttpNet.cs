using System;
using System.IO;
using System.Text;
using System.Net;

namespace ValdeNo
{
    class HttpNet
    {
        private HttpWebRequest request = null;
        public HttpNet(string URL)
        {
            if (!URL.StartsWith("http://") && !URL.StartsWith("https://"))
            {
                URL = "http://" + URL;
            }
            // This sets the default connection limit for the whole process, not just this request.
            System.Net.ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            this.request = (HttpWebRequest)WebRequest.Create(URL);
            // Redirects are not followed, so a 3xx reply comes back as the response itself and its
            // body is what Body returns.
            this.request.AllowAutoRedirect = false;
            // Both the connection wait and each read or write are capped at 20000 ms, which is 20
            // seconds.
            this.request.Timeout = 20000;
            this.request.ReadWriteTimeout = 20000;
            this.request.Method = "GET";
            this.request.UserAgent = "Mozilla/4.0(MSIE 11.0;WindowS NT 10.1;.NET CLR 4.0.;SCANWZM5 " + ValdeNo.Sys_Func.GetCurrentApplicationVersion() + ")";
            this.request.ContentType = "application/x-www-form-urlencoded";
            this.request.Referer = "http://www.domainscan.example/domainserch/mi/";
        }

        public void Abort()
        {
            this.request.Abort();
        }
        /// <summary>
        /// A WebException that carries a response, such as a 404 or 500, still gives a response,
        /// and its body is returned. Only errors with no response, such as a timeout, lead to
        /// another try. Three failures give null, and an exception while reading also gives null.
        /// </summary>
        public string Body()
        {
            if (this.request == null)
            {
                return null;
            }
            HttpWebResponse webResponse;
            int trycount = 0;
            do
            {
                System.Threading.Thread.Sleep(2);
                trycount++;
                try
                {
                    webResponse = (HttpWebResponse)this.request.GetResponse();
                }
                catch (System.Net.WebException we)
                {
                    try
                    {
                        webResponse = (HttpWebResponse)we.Response;
                    }
                    catch {
                        webResponse = null;
                    }
                }
            } while (trycount < 3 && webResponse == null);

            if (webResponse == null)
            {
                return null;
            }

            string pageContent = string.Empty;
            try
            {

                using (Stream stream = webResponse.GetResponseStream())
                {
                    // The body is always decoded as UTF-8, whatever charset the server declares.
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        pageContent = reader.ReadToEnd();
                        reader.Close();
                    }
                    stream.Close();
                }
                //按UTF-8编码
                return pageContent;
            }
            catch (Exception)
            {
            }
            finally
            {
                // The response is closed on both the success and the error path.
                webResponse.Close();
            }
            return null;
        }
    }
}
