/*
 * Turns comma-separated hex code points into a string, and checks whether text looks like a
 * lowercase domain name that may include CJK characters.
 */
using System;
using System.Text.RegularExpressions;

namespace ValdeNo
{
    public class ImportCreateDomain
    {
        public static string q(string i)
        {
            string[] s = i.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string news = "";
            foreach (string ss in s)
            {
                // Each entry is read as hexadecimal, so "41,42" yields "AB"; non-hex text throws
                // FormatException.
                int strUnocodeIndex = Convert.ToInt32(ss, 16);
                string strDgt = char.ConvertFromUtf32(strUnocodeIndex);
                news += strDgt;
            }

            return news;
        }

        public bool IsDomain(string Str)
        {
            // The last label needs 2–7 lowercase letters or CJK characters, so "a.com" matches but
            // "A.COM" does not.
            return Regex.IsMatch(Str, @"^[一-龥-a-z0-9]+(\.[一-龥-a-z0-9]+)*(\.[a-z一-龥]{2,7})+$");
        }

    }
}
