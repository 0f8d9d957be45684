/*
 * Computes lowercase hex MD5 digests of UTF-8 text and holds a comma-separated hex code string in
 * the form Sys_Func.fuck reads.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace ValdeNo
{
    public class kaa
    {
        public static string m(string w)
        {
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] buffer = Encoding.UTF8.GetBytes(w);
            byte[] newbuff = md5.ComputeHash(buffer);
            return BitConverter.ToString(newbuff).Replace("-", "").ToLower();
        }

        public static string ui = "68,74,74,70,3A,2F,2F,77,68,6F,69,73,66,61,";
    }
}
