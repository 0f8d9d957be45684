/*
 * Holds process-wide static settings, stop flags and counters that the query code reads and
 * changes, along with small helper functions. The registered, unregistered and failed counters are
 * changed by SetItemsDataSource.set under its lock. The helpers take a domain's suffix from its
 * first dot, check input characters with a regex, read the executable's version, hash a few
 * machine properties with MD5, and turn a comma-separated list of hex code points into a string.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;


namespace ValdeNo
{
    /// <summary>
    /// 系统用到的一些配置信息
    /// </summary>
    public class Sys_Func
    {
        public static int WhoisModeGetSerinfoProg = 0; //WhoisMode Get set 程序获取set次数
        public static bool StopCreateDomain = false; //停止调用
        public static bool StopQueryDomain = false;
        public static int SearchWhoisThreads = 10; //10个线程去查询
        public static int NowSearchWhoisThreads = 0; //正在进行查询的线程
        public static int SearchWhoisLoseThreads = 3; //查询失败重新发起线程
        public static string NowDomain;
        private static int _AddSearchTimeSecond = 0;
        public static int AddSearchTimeSecond
        {
            get { return _AddSearchTimeSecond; }
            set { _AddSearchTimeSecond = value; }
        }
        public static bool StopSearchWhoisThread = false;     //是否强制结束线程
        public static int CreateOrSearchDomainMaxNumber = 300000; //生成可操作域名的最大数量
        public static int CreateOrSearchDomainMaxNumberStep1 = 5000000; //生成可操作域名的最大数量
        /// <summary>
        /// Entries are compared whole against suffixes that start with the dot, so they must be
        /// stored as ".com" and not "com".
        /// </summary>
        public static List<string> AllDomainSuffix = new List<string>();//所有域名后缀
        public static int RegedDomain = 0;
        public static int SearchLose = 0;
        public static int NoRegDomain = 0;
        public static DateTime ThisStartTime = DateTime.Now;
       
        /// <summary>
        /// 获取域名的完成后缀org.com
        /// </summary>
        /// <param name="Domain">域名</param>
        /// <returns></returns>
        public static string GetDomainFullSuffix(string Domain)
        {
            // The suffix starts at the first dot and keeps it, so "abc.com.cn" gives ".com.cn". A
            // name with no dot makes IndexOf return -1, and Substring then throws.
            return Domain.Substring(Domain.IndexOf('.'));
        }

        public static bool InDomainSuffix(string Domain)
        {
            if (AllDomainSuffix == null)
                return false;
            // An exact, case-sensitive List.Contains match is used.
            if (AllDomainSuffix.Contains(GetDomainFullSuffix(Domain)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 输入合法性验证
        /// </summary>
        /// <param name="Vstr"></param>
        /// <returns></returns>
        public static bool InputTextValidate(string Vstr)
        {
            if (string.IsNullOrEmpty(Vstr))
            {
                return false;
            }
            // Every character the class matches is removed. Any leftover character means the input
            // contains something outside the class, so it fails.
            string result = System.Text.RegularExpressions.Regex.Replace(Vstr, @"[一-龥-a-z0-9A-Z]", "");
            if (!string.IsNullOrEmpty(result))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回应用程序的版本号
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentApplicationVersion()
        {
            System.Reflection.Assembly assemblyItem = System.Reflection.Assembly.GetExecutingAssembly();
            // The version is read from the file resource of the running assembly's file on disk.
            System.Diagnostics.FileVersionInfo fileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyItem.Location);
            return fileVer.FileVersion;
        }

        /// <summary>
        /// 返回应用程序的版本号
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentApplicationVersionM()
        {
            System.Reflection.Assembly assemblyItem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fileVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyItem.Location);
            // Only the major part of the product version is returned.
            return fileVer.ProductMajorPart;
        }
        public static string m()
        {
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            // Page size, processor count and OS version are joined and encoded as UTF-16. Hashing
            // gives 32 uppercase hex characters once the dashes are removed, and the value is the
            // same on the same machine and OS.
            byte[] buffer = Encoding.Unicode.GetBytes(Environment.SystemPageSize.ToString() + Environment.ProcessorCount.ToString() + Environment.OSVersion.ToString());
            byte[] s = md5.ComputeHash(buffer);
            return BitConverter.ToString(s).Replace("-", "");
        }


        public static string fuck(string i)
        { 
            // Each comma-separated piece is parsed as hex and added as one Unicode code point.
            // Example: "41,42" gives "AB". A piece that is not valid hex throws FormatException.
            string[] strs=i.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
            string reinfo="";
            foreach(string s in strs)
            {
                int uc = Convert.ToInt32(s,16);
                string _r = char.ConvertFromUtf32(uc);
                reinfo += _r;
            }
            return reinfo;
        }
    }


}
