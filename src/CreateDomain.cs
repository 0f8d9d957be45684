/*
 * Expands a domain pattern into every domain name it describes. The pattern in Rul mixes literal
 * text with braced wildcards. Each wildcard becomes a list of words, taken either from a user
 * dictionary stored in MyDictionary.xml or from the built-in Words table. Each literal piece
 * becomes a one-item list. The suffix list in Domains is added as the last slot. Descartes then
 * joins one choice from every slot, left to right, into the result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace ValdeNo
{
    public class CreateDomain
    {
        private string[] _domains;
        private string _rul="++";


        public string[] Domains
        {
            get { return _domains; }
            set { _domains = value; }
        }

        public string Rul
        {
            get { return _rul; }
            set { _rul = value; }
        }

        public System.Collections.Generic.List<string> CheckRul()//检测
        {
            // Group 0 keeps the braces, so wildcards holds whole tokens such as "{x}". These are
            // the exact keys looked up later, in the same left-to-right order as the "#" markers.
            Regex re_wildcard = new Regex(@"\{(.*?)\}");
            MatchCollection wcs = re_wildcard.Matches(_rul);
            string[] wildcards = new string[wcs.Count];
            if (wcs.Count > 0)
            {
                int rr_wc = 0;
                foreach (Match wc_v in wcs)
                {
                    wildcards[rr_wc] = wc_v.Groups[0].Value;
                    rr_wc++;
                }
            }
            {

                // Each wildcard turns into a "#" marker between commas. Splitting on commas then
                // keeps literal pieces and markers in pattern order. A comma typed in the pattern
                // also splits it, and empty pieces are dropped.
                string newStr = System.Text.RegularExpressions.Regex.Replace(this._rul, @"{.*?}", @",#,");
                string[] v = newStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // When the pattern yields no pieces, as with an empty Rul, the method returns null
                // instead of an empty list.
                if (v.Length > 0)
                {
                    int _wcindex = 0;
                    List<string[]> Chars = new List<string[]>();
                    Words wd = new Words();
                    IDictionary<string, string[]> WordsDic = wd.DomainWords();
                    foreach (string s in v)
                    {
                        if (s == "#")//遇到通配符了
                        {
                            string wildcard = wildcards[_wcindex];
                            if (wildcard.Contains("我的字典"))
                            {
                                MyDictionary dic = new MyDictionary();
                                dic.Dic = wildcard;
                                // If the named user dictionary does not exist, this returns null
                                // and no slot is added, so that wildcard drops out of the product.
                                string[] dicItems = dic.GetMyDicItems();
                                if (dicItems != null)
                                {
                                    Chars.Add(dicItems);
                                }
                            }
                            else
                            {
                                // The indexer throws KeyNotFoundException if the braced token is
                                // not a key of the built-in word table.
                                Chars.Add(WordsDic[wildcard]);
                            }
                            _wcindex++;

                        }
                        else
                        {
                            Chars.Add(new string[] { s });
                        }
                    }
                    Chars.Add(_domains);
                    List<string> result = new List<string>();
                    // Worked example: Rul "a{x}", where {x} gives ["1","2"], and Domains
                    // [".com",".net"]. The result is a1.com, a1.net, a2.com, a2.net, so the count
                    // is the product of the slot sizes.
                    Descartes(Chars, 0, result, string.Empty);
                    return result;
                }
                return null;
            }


        }


        /// <summary>
        /// 递归实现笛卡尔乘积
        /// </summary>
        /// <param name="list"></param>
        /// <param name="count"></param>
        /// <param name="result"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string Descartes(List<string[]> list, int count, List<string> result, string data)
        {
            string oldData = data;
            // The depth index count selects the slot, and data carries the prefix built so far.
            // Only the last slot adds finished strings to the shared result list.
            string[] items = list[count];
            foreach (string item in items)
            {
                if (count + 1 < list.Count)
                {
                    oldData += Descartes(list, count + 1, result, data + item);
                }
                else
                {
                    result.Add(data + item);
                }
            }
            return oldData;
        }
    }
}
