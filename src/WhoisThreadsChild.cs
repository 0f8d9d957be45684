/*
 * Worker body for one domain, run on its own thread by WhoisThreadsMain. It raises the shared
 * NowSearchWhoisThreads count on entry and lowers it in finally, so the throttle in
 * WhoisThreadsMain counts it as live until it exits. The domain is resolved through WhoisFactory,
 * and the one-row result is handed to SetItemsDataSource.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace ValdeNo
{
    internal class WhoisThreadsChild
    {
        public int ID { get; set; }
        public string Domain { get; set; }
        public void StartDoActionThread()
        {
            Interlocked.Increment(ref Sys_Func.NowSearchWhoisThreads);
            try
            {
                WhoisFactory WF = new WhoisFactory();
                WF.ConnectNumber = Sys_Func.SearchWhoisLoseThreads;
                WF.Domain = this.Domain;
                WhoisMode WMD;
                try{ WMD = WF.StartDo(); }
                catch (Exception ex) { throw new Exception("WTM02_" + Domain + " " + ID.ToString() + "  " + ex.Message); }
                if (WMD == null)
                {
                    WMD = new WhoisMode();
                    WMD.DomainName= Domain;
                    WMD.RegisStatus = "查询失败";
                }
                else
                {
                    // Names the result as requested: a not-registered reply has no domain line, and
                    // a registered one names a Chinese name in its ASCII form, which no row holds.
                    WMD.DomainName=Domain;
                }
                List<WhoisMode> WhoisModDomainList = new List<WhoisMode>();
                WhoisModDomainList.Add(WMD);
                // A failed post is tried once more, and a second failure is dropped.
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
