/*
 * Copies WHOIS results into the shared DataSource.items rows and keeps the global status counters
 * in Sys_Func up to date. For each result, set finds the row's start index from
 * DataSource.DomainKeyID and searches a short window from there. It copies every field into the
 * first row whose domain name matches ignoring case, then adjusts the registered, unregistered and
 * failed counts from the old and new status. All of this runs under the static Loc lock.
 */
using System;
using System.Collections.Generic;

namespace ValdeNo
{
    class SetItemsDataSource
    {
        public static object Loc = new object();


        /// <summary>
        /// Each of these set methods returns the DnsNameServer of the row passed in.
        /// </summary>
        public string setwe(WhoisMode w)
        {
            return w.DnsNameServer;
        }

        public string setwe1(WhoisMode w)
        {
            return w.DnsNameServer;
        }


        public string setwed(WhoisMode w)
        {
            return w.DnsNameServer;
        }


        public string setwes(WhoisMode w)
        {
            return w.DnsNameServer;
        }


        public string setweew(WhoisMode w)
        {
            return w.DnsNameServer;
        }


        public string setwey(WhoisMode w)
        {
            return w.DnsNameServer;
        }


        public string setwea(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        /// <summary>
        /// 获取域名的iD开始位置
        /// </summary>
        /// <param name="wmp"></param>
        /// <returns></returns>
        private int GetDomIndex(List<WhoisMode> wmp)
        {
            try
            {
                // This looks up the first result's name without lowercasing it. A missing key or
                // an empty list falls into the catch and gives 0. Indexes of 100 or less also give
                // 0, and larger ones back off by 2.
                int donum = DataSource.DomainKeyID[wmp[0].DomainName];
                return donum > 100 ? donum - 2 : 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取域名的iD开始位置
        /// </summary>
        /// <param name="DomainName"></param>
        /// <returns></returns>
        private int GetDomIndex(string DomainName)
        {
            try
            {
                // The name is lowercased and trimmed to match the keys DataSource stores. Example:
                // key index 40 returns 38. An index of 5 or less, or a missing key, returns 0.
                int donum = DataSource.DomainKeyID[DomainName.ToLower().Trim()];
                return donum > 5 ? donum - 2 : 0;
            }
            catch (Exception) { return 0; }
        }
        public void set(List<WhoisMode> wmp)
        {
            lock (Loc)
            {
                foreach (var item in wmp)
                {
                    int st = GetDomIndex(item.DomainName);
                    // Only a 60-row window is searched. Example: start 38 checks rows 38 to 97. A row
                    // outside the window is not updated, and the search stops at the end of items.
                    for (int i = st; i < st + 60 && i < DataSource.items.Count; i++)
                    {
                        WhoisMode wm = DataSource.items[i];
                        // The match ignores case, since grid rows keep the case the user entered.
                        if (wm.DomainName.ToLower() == item.DomainName.ToLower())
                        {
                            Sys_Func.WhoisModeGetSerinfoProg++;
                            Sys_Func.NowDomain = item.DomainName.ToLower();
                            // The old status is kept so the counters can tell a first answer from
                            // a retry of a failed query.
                            string oldResult = wm.RegisStatus;
                            wm.DomainStatus = item.DomainStatus;
                            wm.ExpirationTime = item.ExpirationTime;
                            wm.RegisStatus = item.RegisStatus;
                            wm.Registrant = item.Registrant;
                            wm.RegistrantContactEmail = item.RegistrantContactEmail;
                            wm.RegistrantName = item.RegistrantName;
                            wm.RegistrationTime = item.RegistrationTime;
                            wm.SponsoringRegistrar = item.SponsoringRegistrar;
                            wm.DnsNameServer = item.DnsNameServer;
                            // Example: a row was "查询失败" and now reads "未注册". NoRegDomain goes up
                            // by 1 and SearchLose goes down by 1. A second failure on an already
                            // failed row leaves SearchLose unchanged.
                            switch (item.RegisStatus)
                            {
                                case "未注册":
                                    Sys_Func.NoRegDomain = Sys_Func.NoRegDomain + 1;
                                    if (oldResult == "查询失败")
                                    {
                                        Sys_Func.SearchLose--;
                                    }
                                    break;

                                case "已经注册":
                                    Sys_Func.RegedDomain = Sys_Func.RegedDomain + 1;
                                
                                    if (oldResult == "查询失败")
                                    {
                                        Sys_Func.SearchLose--;
                                    }
                                    break;
                                case "查询失败":
                                    if (oldResult != "查询失败")
                                    {
                                        Sys_Func.SearchLose = Sys_Func.SearchLose + 1;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Only the first matching row in the window is updated.
                            break;
                        }
                    }
                }
            }
        }
    }
}
