using System;
using System.Linq;
using System.Text;

namespace ValdeNo
{
    class buld
    {
        private string XorEncode(string y, string x)
        {
            char[] keys = y.ToCharArray();
            char[] keys2 = x.ToCharArray();
            string str = null;
            for (int i = 0; i != keys.Length; ++i)
            {
                int ij = i % keys2.Length;
                str += Convert.ToChar((keys[i] ^ keys2[ij]), null);
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        private string GetMD5(string data)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            byte[] hash = md5.ComputeHash(bytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString().ToLower();
        }

        private string GetSuffix(string Domain)
        {
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }

        private string Getprefix(string Domain)
        {
            return Domain.Substring(0, Domain.LastIndexOf("."));
        }

        public string Burl(string domain, string Suffix)
        {
            string u_key = MyDictionary.pd;
            string content = string.Format("{0}{1}{2}{3}{4}{5}", DomainWindow.delus("78,6B,77,6F,47"), domain, DomainWindow.delus("30,6F,82,7E,47"), Suffix, DomainWindow.delus("30,7E,73,77,6F,47"), DateTime.Now.ToString());
            string start_time = XorEncode(content + ImportCreateDomain.q("") + kaa.m(content), u_key);
            string url = "http://whois.example/queryapifast.php?Q=" + Uri.EscapeDataString(start_time);
            return url;
        }
    }

}
