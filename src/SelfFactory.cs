using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
namespace ValdeNo
{
    class SelfFactory
    {
        public string Domain { get; set; }
        public string Suffix { get; set; }
        public int ConnectNumber { get; set; }

        private string Post(string u)
        {
            try
            {
                HttpNet p = new HttpNet(u);
                return p.Body();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string GetStatus(int status)
        {
            switch (status)
            {
                case 2:
                    return "未注册";
                case 4:
                    return "已经注册";
                case 6:
                    return "暂不支持";
                default:
                    return "查询失败";
            }
        }

        public List<WhoisMode> Start(bool t)
        {
            if (string.IsNullOrEmpty(Suffix) || string.IsNullOrEmpty(Domain))
            {
                return null;
            }
            List<WhoisMode> WhoisList = new List<WhoisMode>();
            buld bu = new buld();
            string burl = bu.Burl(Domain, Suffix);
            try
            {
                Te eo = new Te();
                for (int dl = 0; dl < ConnectNumber; dl++)
                {
                    try
                    {
                        string postString = Post(burl);
                        MemoryStream ms = new MemoryStream(UTF8Encoding.UTF8.GetBytes(postString));
                        DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(Te));

                        eo = (Te)ds.ReadObject(ms);
                        if (eo.code == 200 || eo.code == 500)
                        {
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
                if (eo.code == 200)
                {
                    foreach (De De in eo.lists)
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = De.Domain;
                        Whois.RegisStatus = GetStatus(De.Status);
                        WhoisList.Add(Whois);
                    }
                    return WhoisList;
                }
                else if (eo.code == 600)
                {
                    foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = item;
                        Whois.RegisStatus = GetStatus(6);
                        WhoisList.Add(Whois);
                    }
                    return WhoisList;
                }
                else
                {
                    foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = item;
                        Whois.RegisStatus = GetStatus(5);
                        WhoisList.Add(Whois);
                    }
                    return WhoisList;
                }
            }
            catch
            {
                foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    WhoisMode Whois = new WhoisMode();
                    Whois.DomainName = item;
                    Whois.RegisStatus = GetStatus(5);
                    WhoisList.Add(Whois);
                }
                return WhoisList;
            }
        }



        public List<WhoisMode> Start()
        {
            if (string.IsNullOrEmpty(Suffix) || string.IsNullOrEmpty(Domain))
            {
                return null;
            }
            List<WhoisMode> WhoisList = new List<WhoisMode>();
            buld bu = new buld();
            GetMode bgnxml = new GetMode();
            string burl = bu.Burl(Domain, Suffix);
            try
            {
                bgnxml.XmlString = Post(burl);
                string Tcode = bgnxml.GetSingle("/root/code");
                if (Convert.ToInt32(Tcode) == 200)
                {
                    List<DomainStatus> dgList = bgnxml.GetListNode("/root/lists");
                    foreach (DomainStatus item in dgList)
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = item.Domain;
                        Whois.RegisStatus = GetStatus(item.Status);
                        WhoisList.Add(Whois);
                    }

                    return WhoisList;
                }
                else if (Convert.ToInt32(Tcode) == 600)
                {
                    foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = item + "." + Suffix;
                        Whois.RegisStatus = GetStatus(6);
                        WhoisList.Add(Whois);
                    }
                }
                else
                {
                    foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        WhoisMode Whois = new WhoisMode();
                        Whois.DomainName = item + "." + Suffix;
                        Whois.RegisStatus = GetStatus(5);
                        WhoisList.Add(Whois);
                    }
                }
            }
            catch
            {
                foreach (string item in Domain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    WhoisMode Whois = new WhoisMode();
                    Whois.DomainName = item + "." + Suffix;
                    Whois.RegisStatus = GetStatus(5);
                    WhoisList.Add(Whois);
                }
            }
            return WhoisList;
        }


    }
}
