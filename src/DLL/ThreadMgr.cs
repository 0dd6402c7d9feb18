/*
 * Keeps one process-wide registry of threads in a static list, so every ThreadMgr instance sees
 * the same threads. Threads are only added and never removed, so lookups by name also find threads
 * that have finished. KillAllRunThread aborts the live threads and reports whether all of them
 * stopped within a second.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ValdeNo.DLL
{
    class ThreadMgr
    {
        public static object Loc = new object();
        public static List<Thread> ThreadMgrList = new List<Thread>();

        public bool AddThreadToList(Thread thread)
        {
            lock (Loc)
            {
                ThreadMgrList.Add(thread);
                return true;
            }
        }

        public Boolean ThreadExist(string ThreadName)
        {
            List<Thread> all = ThreadMgrList;
            // Find returns the first thread added under that name, so when names repeat, the later
            // threads are never reported.
            Thread found = all.Find(delegate(Thread b1)
            {
                return b1.Name == ThreadName;
            });

            if (found != null)
                return true;
            else
                return false;
        }

        public Boolean ThreadIsAlive(string ThreadName)
        {
            List<Thread> all = ThreadMgrList;
            Thread found = all.Find(delegate(Thread b1)
            {
                return b1.Name == ThreadName;
            });

            if (found != null)
            {
                return found.IsAlive;
            }
            else
                return false;
        }

        public int GetRunThreadNumber()
        {
            int int_RunNumber = 0;

            List<Thread> all = ThreadMgrList;
            foreach (Thread T in all)
            {
                if (T.IsAlive)
                {
                    int_RunNumber++;
                }
            }
            return int_RunNumber;
        }

        public Boolean KillAllRunThread()
        {
            List<Thread> all;
            // Copying the list under the lock keeps threads registered during the loop from
            // changing the collection being enumerated.
            lock (Loc) all = new List<Thread>(ThreadMgrList);
            foreach (Thread T in all)
            {
                try
                {
                    if (T.IsAlive)
                    {
                        T.Abort();
                    }

                }
                catch { }
            }
            // Aborted threads get one second to unwind; any thread still alive after that makes
            // the result false.
            Thread.Sleep(1000);

            foreach (Thread T in all)
            {
                if (T.IsAlive)
                    return false;
            }
            return true;
        }

    }
}
