using System;
namespace ValdeNo
{
    /// <summary>
    /// 网络共享平台资源位置
    /// 专门提供文件从指定的位置下载
    /// </summary>
    class Net
    {
        /// <summary>
        /// 升级过程的数据下载获取
        /// </summary>
        public static String d
        {
            get { return Sys_Func.fuck("68,74,74,70,3A,2F,2F,64,6F,6D,61,69,6E,73,65,72,63,68,2E,77,65,73,74,32,36,33,2E,63,6F,6D,2F,47,65,74,41,64,73,2E,61,73,6D,78"); }
        }
        public static String a = 's'.ToString();
        /// <summary>
        /// 网络升级过程
        /// </summary>
        public static String u
        {
            get { return Sys_Func.fuck("68,74,74,70,3A,2F,2F,64,6F,6D,61,69,6E,73,65,72,63,68,2E,77,65,73,74,32,36,33,2E,63,6F,6D,2F,61,69,62,61,69,62,65,77,65,6F,41,53,44,31,32,35,72,2F,75,2F,57,65,73,74,44,6F,6D,61,69,6E,73,55,70,64,61,74,65,2E,65,78,65"); }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public static String lu
        {
            get { return Sys_Func.fuck("57,65,73,74,44,6F,6D,61,69,6E,73,55,70,64,61,74,65,2E,65,78,65"); }
        }
        /// <summary>
        /// 文件下载函数,Url是下载路径,LocalPath是本地保存路径,RetryNum指定重试次数
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="LocalPath"></param>
        /// <param name="RetryNum"></param>
        /// <returns></returns>
        public bool DownloadFile(string Url, string LocalPath, int RetryNum)
        {
            for (int i = 0; i < RetryNum; i++)//这个小东西表示重试
            {
                try
                {
                    System.Net.WebClient client = new System.Net.WebClient();
                    client.DownloadFile(Url, LocalPath);
                    if (System.IO.File.Exists(LocalPath))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }
    }
}
