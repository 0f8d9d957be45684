/*
 * Returns a new dictionary on each call with two wildcard keys: the first maps to the ten digits
 * 0–9 and the second to the 26 lowercase letters a–z, each as a one-character string.
 */
using System.Collections.Generic;

namespace ValdeNo
{
    /// <summary>
    /// 内置通配符词库。键是规则里通配符的原样写法，带大括号，CreateDomain.CheckRul 按整个 {…} 查找。
    /// </summary>
    public class Words
    {
        public IDictionary<string, string[]> DomainWords()
        {
            IDictionary<string, string[]> words = new Dictionary<string, string[]>();
            words.Add("{数字}", new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
            words.Add("{字母}", new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" });
            return words;
        }
    }
}
