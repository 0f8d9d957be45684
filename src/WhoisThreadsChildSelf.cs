/*
 * Worker body for a batch of domains, run on its own thread by WhoisThreadsMain. It joins the
 * names into one comma-separated string, takes the suffix of the last name enumerated, and hands
 * both to SelfFactory. The list SelfFactory returns is posted through SetItemsDataSource. The
 * shared thread count is raised on entry and lowered in finally.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace ValdeNo
{
    internal class WhoisThreadsChildSelf
    {
        public HashSet<string> Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        HashSet<string> _Domain = new HashSet<string>();
        private string GetSuffix(string Domain)
        {
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }
        private string Getprefix(string Domain)
        {
            return Domain.Substring(0,Domain.LastIndexOf("."));
        }

        public void StartDoActionThread()
        {
            Interlocked.Increment(ref Sys_Func.NowSearchWhoisThreads);
            try
            {
                string SelfDomain = "";
                string SelfSuffix = "";
                // Only the last name's suffix is kept, so a.com and b.com give SelfDomain
                // a.com,b.com, and then SelfSuffix com.
                foreach (string h in _Domain) { SelfDomain += h + ","; SelfSuffix = GetSuffix(h); }
                // An empty set leaves no comma, so Substring gets length -1 and throws, and the
                // outer catch ends the thread with nothing posted.
                SelfDomain = SelfDomain.Substring(0, SelfDomain.LastIndexOf(","));
                SelfFactory SF = new SelfFactory();
                SF.Domain = SelfDomain;
                SF.Suffix = SelfSuffix;
                SF.ConnectNumber = Sys_Func.SearchWhoisLoseThreads;
                List<WhoisMode> WhoisModDomainList = SF.Start(true);
                if (!SetDataSource(WhoisModDomainList)) { SetDataSource(WhoisModDomainList); }
            }
            catch (Exception) { }
            finally { Interlocked.Decrement(ref Sys_Func.NowSearchWhoisThreads); }
        }
        private bool SetDataSource(List<WhoisMode> wmd)
        {
            try
            {
                SetItemsDataSource SIDS = new SetItemsDataSource();
                SIDS.set(wmd);
            }
            catch (Exception) { return false; }
            return true;
        }
    }
}
