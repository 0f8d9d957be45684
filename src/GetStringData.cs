using System;

namespace ValdeNo
{
    /// <summary>
    /// 从whois返回的文本中按标签取值
    /// </summary>
    public class GetStringData
    {
        public string StrData { get; set; }

        /// <summary>
        /// Joins every line whose trimmed text starts with the label, label removed, with single
        /// spaces; returns "" when none match. Several "Name Server:" lines become one field.
        /// </summary>
        public string StartGetData(string RulStr)
        {
            string rtnStr = "";
            string[] StrList = StrData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in StrList)
            {
                if (str.Trim().StartsWith(RulStr))
                {
                    rtnStr += str.Trim().Replace(RulStr, "").Trim() + " ";
                }
            }
            return rtnStr.Trim();
        }
    }
}
