/*
 * Starts named background threads, with or without a start argument, and registers each one in the
 * shared ThreadMgr list. Set ThreadName before calling Start, since it is copied onto the thread
 * when it starts.
 */
using System;
using System.Threading;


namespace ValdeNo.DLL
{
    class DomainThreading
    {
        private string threadName;
        public string ThreadName
        {
            get { return threadName; }
            set { threadName = value; }
        }

        /// <summary>
        /// 进程入口
        /// </summary>
        public void Start(ThreadStart StartFunc)
        {
            Thread T = new Thread(StartFunc);
            T.Name = ThreadName;
            T.IsBackground = true; //关窗口进程退出
            T.Start();

            // A new ThreadMgr is enough here because the registry list it adds to is static.
            new ThreadMgr().AddThreadToList(T);
        }

        public void Start(ParameterizedThreadStart StartFuncParameterized, Object obj)
        {
            Thread T = new Thread(StartFuncParameterized);
            T.Name = ThreadName;
            T.IsBackground = true; //关窗口进程退出
            T.Start(obj);

            new ThreadMgr().AddThreadToList(T);
        }
    }
}
