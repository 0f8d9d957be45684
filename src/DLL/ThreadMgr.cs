/*
 * Records started threads in a single static list shared by all instances, and takes a lock on
 * that list for each add.
 */
using System.Collections.Generic;
using System.Threading;

namespace ValdeNo.DLL
{
    /// <summary>
    /// 记录所有启动过的线程，所有实例共用一个列表
    /// </summary>
    class ThreadMgr
    {
        private static List<Thread> threads = new List<Thread>();

        public void AddThreadToList(Thread thread)
        {
            lock (threads)
            {
                threads.Add(thread);
            }
        }
    }
}
