using System.Net.Sockets;

namespace ValdeNo
{
    /// <summary>
    /// Parameters handed to a worker thread: the wildcard rule and the suffix list.
    /// </summary>
    public class ThreadPara
    {
        /// <summary>
        /// 通配符设置
        /// </summary>
        public string DomRul{ get; set; }

        /// <summary>
        /// 域名列表(后缀列表)
        /// </summary>
        public string[] Doms { get; set;}
    }
}
