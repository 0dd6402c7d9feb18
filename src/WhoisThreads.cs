/*
 * Fans a set of domains out to worker threads and reports each result through SetItemsDataSource.
 * In the default mode, WhoisThreadsMain starts one WhoisThreadsChild thread per domain, which runs
 * WhoisFactory. In Yun mode it starts batches of 50 per WhoisThreadsChildSelf thread, which runs
 * SelfFactory. Both launch paths wait while Sys_Func.NowSearchWhoisThreads is at or above
 * Sys_Func.SearchWhoisThreads. Each worker increments that shared counter when it starts and
 * decrements it in finally, so the count stays balanced even when a worker fails.
 * Sys_Func.StopQueryDomain ends the launch loops early.
 */
using System;
using System.Collections.Generic;
using ValdeNo.DLL;

namespace ValdeNo
{
    /// <summary>
    /// 主线程
    /// </summary>
    public class WhoisThreadsMain
    {
        /// <summary>
        /// 自定义
        /// </summary>
        private bool _Isself;
        /// <summary>
        /// 自定义
        /// </summary>
        public bool Self { get { return _Isself; } set { _Isself = value; } }

        /// <summary>
        /// 是否为YUN域名
        /// </summary>
        private bool _IsYun;

        /// <summary>
        /// 是否为YUN域名
        /// </summary>
        public bool IsYun { get { return _IsYun; } set { _IsYun = value; } }

        /// <summary>
        /// 是否为单跳域名
        /// </summary>
        private bool _Single;

        /// <summary>
        /// 是否为单跳域名
        /// </summary>
        public bool Single { get { return _Single; } set { _Single = value; } }

        /// <summary>
        /// 是否为特殊域名后缀
        /// </summary>
        /// <param name="Domain">待解析域名</param>
        /// <returns>是否特殊</returns>
        private bool IsSpecialSuffix(string Domain)
        {
            // Takes the text after the last dot, as WhoisFactory does, and asks SpecialSuffix
            // about it.
            return SpecialSuffix.IsSpecial(Domain.Substring(Domain.LastIndexOf(".") + 1));
        }
        /// <summary>
        /// 开始线程,非自定义查询，即非单跳类型
        /// </summary>
        private void StartPublicWhois(string wm)
        {
            WhoisThreadsChild WTC = new WhoisThreadsChild();
            WTC.Domain = wm;

            //开始线程
            DomainThreading DT = new DomainThreading();
            // The thread name carries the domain, for example ThreadChildWhoisMode_abc.com.
            DT.ThreadName = "ThreadChildWhoisMode_" + wm;
            System.Threading.ThreadStart threadDelegate = new System.Threading.ThreadStart(WTC.StartDoActionThread);
            DT.Start(threadDelegate);
        }
        /// <summary>
        /// 开始线程,自定义查询，即单跳类型
        /// </summary>
        public void StartSelfWhois(HashSet<string> DomainList)
        {
            WhoisThreadsChildSelf WTC = new WhoisThreadsChildSelf();
            WTC.Domain = DomainList;

            //开始线程
            DomainThreading DT = new DomainThreading();
            // A batch has no single domain, so the name uses a timestamp with five
            // fractional-second digits.
            DT.ThreadName = "ThreadChildWhoisModeself_" + DateTime.Now.ToString("yyyyMMddHHmmssfffff");
            System.Threading.ThreadStart threadDelegate = new System.Threading.ThreadStart(WTC.StartDoActionThread);
            DT.Start(threadDelegate);
        }

        private void SelfYunSuffix(HashSet<string> WhoisModDomain)
        {
            int I = 0;
            int Cont = WhoisModDomain.Count;
            HashSet<string> domains = new HashSet<string>();
            foreach (string wm in WhoisModDomain)
            {
                try
                {
                    if (Sys_Func.StopQueryDomain)
                    {
                        // Stopping drops any names already gathered into a batch that has not been
                        // launched yet.
                        return;
                    }

                    I++;
                    domains.Add(wm);
                    if (I % 50 == 0 || I == Cont)
                    {
                        // Polls every 2 ms until a worker slot is free; the worker threads raise
                        // and lower the counter.
                        while (Sys_Func.NowSearchWhoisThreads >= Sys_Func.SearchWhoisThreads)
                        {
                            System.Threading.Thread.Sleep(2);
                        }

                        StartSelfWhois(domains);
                        // A new set is needed because the started worker keeps a reference to the
                        // one just passed.
                        domains = new HashSet<string>();
                    }
                    else
                    {
                        // Names that only join a batch skip the pause below, so the delay is paid
                        // once per batch.
                        continue;
                    }
                }
                catch { }
                System.Threading.Thread.Sleep(Sys_Func.AddSearchTimeSecond);
            }
        }
        private void MultiSuffix(HashSet<string> WhoisModDomain)
        {
            HashSet<string> domains = new HashSet<string>();
            foreach (string wm in WhoisModDomain)
            {
                try
                {
                    if (Sys_Func.StopQueryDomain)
                    {
                        return;
                    }

                    // Uses the same throttle as the batch path, but here each domain gets its own
                    // thread.
                    while (Sys_Func.NowSearchWhoisThreads >= Sys_Func.SearchWhoisThreads)
                    {
                        System.Threading.Thread.Sleep(2);
                    }
                    //开始单线程
                    StartPublicWhois(wm);
                }
                catch { }
                // Pauses between launches; Yun mode sets this value to 1 before this runs.
                System.Threading.Thread.Sleep(Sys_Func.AddSearchTimeSecond);
            }
        }
        /// <summary>
        /// 为yun获取一个后缀
        /// </summary>
        /// <param name="WhoisModDomain"></param>
        /// <returns></returns>
        private string GetHashSetSuffix(HashSet<string> WhoisModDomain)
        {
            // Returns the second name in enumeration order, not a suffix. With fewer than two
            // names it returns an empty string.
            int I = 0;
            foreach (string wm in WhoisModDomain)
            {
                I++;
                if (I > 1)
                {
                    return wm;
                }
            }
            return "";
        }
        /// <summary>
        /// 连接whois服务器查询
        /// </summary>

        public void ConnWhoisServerSerchThread(HashSet<string> WhoisModDomain)
        {
            //YUN 为了极速
            if (IsYun)
                Sys_Func.AddSearchTimeSecond = 1;
        
            //是否为特殊域名，之类的域名无法多跳取，只能自定义查询。
            bool NeedUseSelf = IsSpecialSuffix(GetHashSetSuffix(WhoisModDomain));
            // Yun mode changes the shared pause value globally, which also shortens WhoisFactory's
            // retry pause, and it routes the set to the batched lookups.
            if (IsYun)//YUN 为了极速单后缀查询
            {
                SelfYunSuffix(WhoisModDomain);
            }
            else
            {
                MultiSuffix(WhoisModDomain);
            }
        }
    }
    /// <summary>
    /// 开始线程,自定义查询，即单跳类型
    /// </summary>
    class WhoisThreadsChildSelf
    {
        /// <summary>
        /// 域名
        /// </summary>
        private HashSet<string> _Domain = new HashSet<string>();
        /// <summary>
        /// 域名
        /// </summary>
        public HashSet<string> Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }

        /// <summary>
        /// 获取域名后缀
        /// </summary>
        /// <param name="Domain">待解析域名</param>
        /// <returns>后缀</returns>
        private string GetSuffix(string Domain)
        {
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }
        private string Getprefix(string Domain)
        {
            return Domain.Substring(0, Domain.LastIndexOf("."));
        }

        /// <summary>
        /// 连接whois服务器查询
        /// </summary>
        public void StartDoActionThread()
        {
            // The thread is counted before any work, so the launcher sees it as busy; the finally
            // below releases the slot whatever happens.
            System.Threading.Interlocked.Increment(ref Sys_Func.NowSearchWhoisThreads);
            try
            {

                string strdata = "";
                string FirstSuffix = "";
                // Joins the names with commas, so {a.com, b.com} builds "a.com,b.com," and the
                // trailing comma is cut below. FirstSuffix ends up holding the suffix of the last
                // name enumerated.
                foreach (string D in _Domain)
                {
                    strdata += D + ",";
                    FirstSuffix = GetSuffix(D);
                }
                // An empty set has no comma, so Substring gets a length of -1 and throws. The
                // catch below swallows it, and no row is sent.
                strdata = strdata.Substring(0, strdata.LastIndexOf(","));

                SelfFactory sf = new SelfFactory();
                sf.Domain = strdata;
                sf.Suffix = FirstSuffix;
                // The number of attempts per lookup comes from the shared
                // Sys_Func.SearchWhoisLoseThreads setting.
                sf.ConnectNumber = Sys_Func.SearchWhoisLoseThreads;
                List<WhoisMode> WhoisModeList = sf.Start(true);
                // Delivery is retried once if it fails; the result of the second try is not
                // checked.
                if (!ConnectPiPe(WhoisModeList))
                {
                    ConnectPiPe(WhoisModeList);
                }

            }
            catch (Exception) { }
            finally
            {
                System.Threading.Interlocked.Decrement(ref Sys_Func.NowSearchWhoisThreads);
            }
        }

        /// <summary>
        /// Reports failure as false instead of throwing, so the caller can try once more.
        /// </summary>
        private bool ConnectPiPe(List<WhoisMode> wmd)
        {
            try
            {
                SetItemsDataSource sets = new SetItemsDataSource();
                sets.set(wmd);
            }
            catch (Exception) { return false; }
            return true;
        }
    }
    /// <summary>
    /// 开始线程
    /// </summary>
    class WhoisThreadsChild
    {
        /// <summary>
        /// 编号
        /// </summary>
        private int _ID;
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get { return _ID; } set { _ID = value; } }
        /// <summary>
        /// 域名
        /// </summary>
        private string _Domain;
        /// <summary>
        /// 域名
        /// </summary>
        public string Domain { get { return _Domain; } set { _Domain = value; } }

        /// <summary>
        /// 连接whois服务器查询
        /// </summary>
        public void StartDoActionThread()
        {
            System.Threading.Interlocked.Increment(ref Sys_Func.NowSearchWhoisThreads);
            try
            {
                WhoisFactory wf = new WhoisFactory();
                // The shared setting replaces WhoisFactory's default of 5 attempts.
                wf.ConnectNumber = Sys_Func.SearchWhoisLoseThreads;
                wf.Domain = this.Domain;
                WhoisMode WhoisModData;
                try
                {
                    WhoisModData = wf.StartDo();
                }
                catch (Exception e)
                {
                    // A stop request ends the worker with no row; any other error leaves
                    // WhoisModData null, so a failed row is reported for the name below.
                    if (Sys_Func.StopQueryDomain)
                        throw new Exception("WTM02_" + this.Domain + " " + this.ID.ToString() + "  " + e.Message);
                    WhoisModData = null;
                }
                // Null means every attempt failed, the domain was empty, or the factory threw.
                if (WhoisModData == null)
                {
                    WhoisModData = new WhoisMode();
                    WhoisModData.DomainName = this.Domain;
                    WhoisModData.RegisStatus = "查询失败";
                }
                else
                {
                    // The queried name is filled in: not-registered models carry no name, and a reply
                    // may write an IDN name in punycode (XN--...), which matches no row.
                    WhoisModData.DomainName = Domain;
                }

                //插入池
                List<WhoisMode> WhoisModeList = new List<WhoisMode>();
                WhoisModeList.Add(WhoisModData);
                // The result is delivered as a one-item list, with one retry if
                // SetItemsDataSource.set throws.
                if (!ConnectPiPe(WhoisModeList))
                {
                    ConnectPiPe(WhoisModeList);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref Sys_Func.NowSearchWhoisThreads);
            }
        }

        private bool ConnectPiPe(List<WhoisMode> wmd)
        {
            try
            {
                SetItemsDataSource sets = new SetItemsDataSource();
                sets.set(wmd);
            }
            catch (Exception) { return false; }
            return true;
        }
    }
}
