/*
 * Holds a static list of domain suffix strings and a comma-separated hex code string. It also has
 * din, which returns false for any input.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Security.Cryptography;


namespace ValdeNo
{
    class Class1
    {
        public static bool din(string di)
        {
            return false;
        }
        static List<string> suffixes = new List<string>() { "cn.com", "rent", "bar", "fans", "college", "xyz", "site", "love", "tech", "online", "website", "pw", "space", "press", "host", "ink", "design", "wang", "top", "ren", "info", "xn--6frz82g", "移动", "red", "black", "blue", "pink", "kim", "biz", "win", "bid", "date", "loan", "hk" };
        public static string dui = "73,74,2E,77,65,73,74,2E,63,6E,2F,71,75,65,72,79,61,70,69,2E,70,68,70,3F,51,3D";
    }
}
