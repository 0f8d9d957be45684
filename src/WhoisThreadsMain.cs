/*
 * Starts the lookup threads for a set of domains in one of two ways, chosen by IsYun: one
 * WhoisThreadsChild per domain, or WhoisThreadsChildSelf batches of 50. Both loops wait while the
 * shared NowSearchWhoisThreads count is at SearchWhoisThreads, pause between starts, and stop
 * early when StopQueryDomain is set. The worker threads raise and lower the count themselves.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Pipes;

namespace ValdeNo
{
    internal class ThreadsChildMode
    {
        public int ID { get; set; }
        public string Domain { get; set; }
    }
    internal class WhoisThreadsMain
    {
        public bool Self { get; set; }
        public bool IsYun { get; set; }
        public bool Single { get; set; }
        private bool GetSuffix(string Domain)
        {
            return Class1.din(Domain.Substring(Domain.LastIndexOf(".") + 1));
        }
        private void StartPublicWhois(string wm)
        {
            WhoisThreadsChild wtc = new WhoisThreadsChild();
            wtc.Domain = wm;
            ValdeNo.DLL.DomainThreading DTD = new DLL.DomainThreading();
            DTD.ThreadName = "ThreadChildWhoisMode_" + wm;
            DTD.Start(new System.Threading.ThreadStart(wtc.StartDoActionThread));
        }
        public void StartSelfWhois(HashSet<string> DomainList)
        {
            WhoisThreadsChildSelf wtc = new WhoisThreadsChildSelf();
            wtc.Domain = DomainList;
            DLL.DomainThreading DTD = new DLL.DomainThreading();
            // A batch has no single domain to name it by, so the thread name uses the start time
            // down to fractions of a second.
            DTD.ThreadName = "ThreadChildWhoisModeself_" + DateTime.Now.ToString("yyyyMMddHHmmssfffff");
            DTD.Start(new System.Threading.ThreadStart(wtc.StartDoActionThread));
        }
        private void SelfYunSuffix(HashSet<string> WhoisModDomain)
        {
            int i = 0;
            int Count = WhoisModDomain.Count;
            HashSet<string> NewHashSet = new HashSet<string>();
            foreach (string m in WhoisModDomain)
            {
                try
                {
                    if (Sys_Func.StopQueryDomain) { return; }
                    i++;
                    NewHashSet.Add(m);
                    // A batch starts at every 50th domain and at the last one, so 120 domains make
                    // batches of 50, 50 and 20.
                    if (i % 50 == 0 || i == Count)
                    {
						while (Sys_Func.NowSearchWhoisThreads>= Sys_Func.SearchWhoisThreads) { Thread.Sleep(2); }
						StartSelfWhois(NewHashSet);
                        NewHashSet = new HashSet<string>();
                    }
                    else
                    {
                        // continue skips the pause below, so the delay applies only after a batch
                        // has been started.
                        continue;
                    }
                }
                catch { }
                Thread.Sleep(Sys_Func.AddSearchTimeSecond);
            }
        }
        private void MultiSuffix(HashSet<string> WhoisModDomain)
        {
            foreach (string c in WhoisModDomain)
            {
                try
                {
                    if (Sys_Func.StopQueryDomain) { return; }
                    // This loop busy-waits in 2 ms steps, and the count drops only when a worker
                    // thread reaches its finally.
                    while (Sys_Func.NowSearchWhoisThreads >= Sys_Func.SearchWhoisThreads) { Thread.Sleep(2); }
                    StartPublicWhois(c);
                }
                catch { }
                Thread.Sleep(Sys_Func.AddSearchTimeSecond);
            }
        }
        /// <summary>
        /// Returns the second domain enumerated, or an empty string when the set has fewer than
        /// two.
        /// </summary>
        private string GetHashSetSuffix(HashSet<string> WhoisModDomain)
        {
            int i = 0;
            foreach (string m in WhoisModDomain)
            {
                i++;
                if (i > 1) { return m; }
            }
            return "";
        }
        public void ConnWhoisServerSearchThread(HashSet<string> WhoisModDomain)
        {
            // Thread.Sleep reads this value as milliseconds, so batch mode pauses 1 ms between
            // starts.
            if (IsYun) { Sys_Func.AddSearchTimeSecond = 1; }
            GetSuffix(GetHashSetSuffix(WhoisModDomain));
            if (IsYun) { SelfYunSuffix(WhoisModDomain); }    
            else { MultiSuffix(WhoisModDomain); }
        }
    }
}
