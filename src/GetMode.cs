#region
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization.Json;
#endregion

namespace ValdeNo
{
    class GetMode
    {
        private string _xmlstring;
        public string XmlString
        {
            get { return _xmlstring; }
            set { _xmlstring = value; }
        }

        /// <summary>
        /// 获取Xml节点的值(单个数据)
        /// </summary>
        /// <param name="nodes">Xml节点路径</param>
        /// <returns></returns>
        public string GetSingle(string nodes)
        {
            string ResultString = null;
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.LoadXml(_xmlstring);
            XmlElement root = xd.DocumentElement;
            XmlNodeList xnl = root.SelectNodes(nodes);
            foreach (XmlNode xx in xnl)
            {
                ResultString = xx.InnerText;
            }
            return ResultString;
        }

        /// <summary>
        /// 获取Xml节点的值(列表数据)
        /// </summary>
        /// <param name="nodes">Xml节点路径</param>
        /// <returns></returns>
        public List<DomainStatus> GetListNode(string nodes)
        {
            List<DomainStatus> ResultList = new List<DomainStatus>();
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.LoadXml(_xmlstring);
            XmlNodeList xnl = xd.SelectNodes(nodes);
            if (xnl != null)
                foreach (XmlElement xx in xnl)
                {
                    try
                    {
                        DomainStatus Item = new DomainStatus();
                        Item.Status = Convert.ToInt32(xx.GetAttribute("aval"));
                        Item.Domain = xx.InnerText;
                        ResultList.Add(Item);

                    }
                    catch
                    {
                    }
                }
            return ResultList;
        }

    }
}
