/*
 * Computes MD5 digests as lowercase hex and holds static values that MyDictionary.pd reads.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Markup;


namespace ValdeNo
{
    class MD5
    {
        //该方法将原始字符串转换为MD5值
        public string Md5(string str)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // ASCII encoding turns each non-ASCII character into '?', so inputs that differ only
            // in those characters produce the same hash.
            byte[] buffer = Encoding.ASCII.GetBytes(str);
            byte[] newBuffer = md5.ComputeHash(buffer);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < newBuffer.Length; i++)
                builder.Append(newBuffer[i].ToString("x2"));
            // The "x2" format already gives lowercase, so the 16-byte digest becomes 32 lowercase
            // hex characters.
            return builder.ToString().ToLower();
        }
        /// <summary>
        /// These fields are read by the format call that builds MyDictionary.pd.
        /// </summary>
        public static string m = "77,65,73,74,32,36,33,77,68,6F,69,73,65,70,70";
        public static char p = 'w';
        public static char _9 = 'e';
    }
}
