/*
 * Runs a delegate on a new background thread named from ThreadName and registers the thread
 * through ThreadMgr.AddThreadToList. It has one overload without an argument and one that passes
 * an object to the thread.
 */
using System.Threading;

namespace ValdeNo.DLL
{
    class DomainThreading
    {
        public string ThreadName { get; set; }

        //开始一个线程并且添加到列表中
        public void Start(System.Threading.ThreadStart StartFunc)
        {
            //启动线程
            Thread thread = new Thread(StartFunc);
            thread.Name = this.ThreadName;
            // Background threads do not keep the process alive after the foreground threads end.
            thread.IsBackground = true;
            thread.Start();

            //添加线程列表
            ThreadMgr tm = new ThreadMgr();
            tm.AddThreadToList(thread);
        }

        //带参数的启动
        public void Start(System.Threading.ParameterizedThreadStart StartFuncParameterized, object obj)
        {
            //启动线程
            Thread thread = new Thread(StartFuncParameterized);
            thread.Name = this.ThreadName;
            thread.IsBackground = true;
            thread.Start(obj);

            //添加线程列表
            ThreadMgr tm = new ThreadMgr();
            tm.AddThreadToList(thread);
        }
    }
}
