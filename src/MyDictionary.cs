/*
 * Manages named word lists kept in MyDictionary.xml in the application's base directory. The file
 * has a Dictionary root element, and each List element under it carries a Name attribute and
 * contains Item elements whose text holds the words. MyXmlHelper reads, creates, replaces and
 * deletes these lists, and it creates the file with an empty root whenever one is constructed and
 * the file is missing. MyDictionary takes a braced wildcard such as "{name}", strips the braces
 * and asks MyXmlHelper for that list. MyDictionaryMode pairs a list's plain name for display with
 * its braced form, which is the token CreateDomain looks up.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using System.IO;

namespace ValdeNo
{
    public class MyDictionaryMode
    {
        public string Display { get; set; }
        public string Value { get; set; }

        
    }
    public class MyDictionary
    {
        private string _dic;
        /// <summary>
        /// Holds the braced wildcard text. Both getters below strip the braces before the lookup.
        /// </summary>
        public string Dic {
            get { return _dic; }
            set { _dic = value; }
        }

        /// <summary>
        /// 返回字典中包涵的项目数量
        /// </summary>
        /// <param name="reint"></param>
        /// <returns></returns>
        public int GetMyDicCount(int reint)
        {
            MyXmlHelper xml = new MyXmlHelper();
            // The reint argument is not read. The method returns 0 when the list is missing and
            // otherwise its item count.
            string[] items = xml.GetAllItem(_dic.Replace("{", "").Replace("}", ""));
            if (items != null)
            {
                return items.Length;
            }
            return 0;
        }

        /// <summary>
        /// 返回字典中包涵的项目
        /// </summary>
        /// <returns></returns>
        public string[] GetMyDicItems()
        {
            MyXmlHelper xml = new MyXmlHelper();
            // Returns null when no list has the name and an empty array when the list has no
            // items.
            string[] items = xml.GetAllItem(_dic.Replace("{", "").Replace("}", ""));
            return items;
        }
        /// <summary>
        /// Built once, when the type is first used, by joining static fields of other classes in a
        /// fixed order.
        /// </summary>
        public static string pd = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", ValdeNo.MD5.p, ValdeNo.MD5._9, Net.a, Ad.i, Ad.op, Update.i, Update.yi, ProxyFactory._5k, ProxyFactory._90);
    }


    class MyXmlHelper
    {

        /// <summary>
        /// Each helper works on the file in the application base directory, whatever the current
        /// directory is.
        /// </summary>
        public string XmlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyDictionary.xml");
        public string RootNodeName = "Dictionary";
        public MyXmlHelper()
        {
            // The shared lock stops two helpers being created at once from both creating the file.
            lock (lockobj)
            {
                if (!File.Exists(XmlFilePath))
                    InitXmlFile();
            }
        }


        /// <summary>
        /// 初始化字典文件
        /// </summary>
        /// <returns></returns>
        public bool InitXmlFile()
        {
            try
            {
                // Writes a UTF-8 declaration and an empty root, replacing any existing file. Any
                // failure is rethrown to the caller.
                XmlDocument document = new XmlDocument();
                XmlDeclaration declaration = document.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlNode newChild = document.CreateElement(RootNodeName);
                document.AppendChild(declaration);
                document.AppendChild(newChild);
                document.Save(XmlFilePath);
                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// 全部ROOT节点
        /// </summary>
        /// <param name="bl"></param>
        /// <returns></returns>
        public string[] GetAllNodeName(bool bl)
        {
            // The bl argument is not read. The method returns the Name of each child of the root,
            // or null if the root is missing.
            string[] itemsinfo = null;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(XmlFilePath);
            XmlNode node = xmlDocument.SelectSingleNode(RootNodeName);
            if (node != null)
            {
                XmlNodeList childNodes = node.ChildNodes;
                itemsinfo = new string[childNodes.Count];
                int ndindex = 0;
                // The foreach casts each child to XmlElement, so a comment or text node under the
                // root throws.
                foreach (XmlElement element in childNodes)
                {
                    itemsinfo[ndindex] = element.GetAttribute("Name");
                    ndindex++;
                }
            }
            return itemsinfo;
        }

        /// <summary>
        /// 全部ROOT节点
        /// </summary>
        /// <returns></returns>
        public List<MyDictionaryMode> GetAllNodeName()
        {
            List<MyDictionaryMode> itemsinfo = new List<MyDictionaryMode>();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(XmlFilePath);
            XmlNode node = xmlDocument.SelectSingleNode(RootNodeName);
            if (node != null)
            {
                XmlNodeList childNodes = node.ChildNodes;
                MyDictionaryMode myd;
                foreach (XmlElement element in childNodes)
                {
                    myd = new MyDictionaryMode();
                    myd.Display = element.GetAttribute("Name");
                    // Value wraps the name in braces, giving the wildcard token that MyDictionary
                    // and CreateDomain expect.
                    myd.Value = "{" + element.GetAttribute("Name") + "}";
                    itemsinfo.Add(myd);
                }
            }
            return itemsinfo;
        }

        /// <summary>
        /// 获取这个节点下包涵的所有项目
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string[] GetAllItem(string NodeName)
        {
            string[] values = null;
            XmlDocument document = new XmlDocument();
            document.Load(XmlFilePath);
            XmlNode node = document.SelectSingleNode(RootNodeName);
            if (node != null)
            {
                XmlNodeList childNodes = node.ChildNodes;
                foreach (XmlElement element in childNodes)
                {
                    // Names are matched ignoring case, and only the first matching list is read.
                    if (element.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        XmlNodeList valueNodes = element.ChildNodes;
                        values = new string[valueNodes.Count];
                        int index = 0;
                        foreach (XmlElement em in valueNodes)
                        {
                            values[index] = em.InnerText;
                            index++;
                        }
                        break;
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// 检查节点是否存在
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public bool NodeExists(string NodeName)
        {
            // This loads the file afresh on every call, so it sees what is on disk and not any
            // unsaved document.
            XmlDocument document = new XmlDocument();
            document.Load(XmlFilePath);
            XmlNode node = document.SelectSingleNode(RootNodeName);
            if (node != null)
            {
                XmlNodeList childNodes = node.ChildNodes;
                foreach (XmlElement element in childNodes)
                {
                    if (element.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public static Object lockobj = new object();
        /// <summary>
        /// 创建或更新 MyDictionary.xml
        /// </summary>
        /// <param name="NodeName">节点</param>
        /// <param name="Keys">节点下面的值</param>
        /// <returns></returns>
        public bool CreateOrUpdateNode(string NodeName, string[] Keys)
        {

            // The whole read, change and save happens under the shared lock, so two callers do not
            // interleave their writes.
            lock (lockobj)
            {
                if (!File.Exists(XmlFilePath))
                    InitXmlFile();

                XmlDocument document = new XmlDocument();
                document.Load(XmlFilePath);

                XmlNode node = document.SelectSingleNode(RootNodeName);
                if (node != null)
                {

                    // A list with the same name, ignoring case, is removed first. The new List is
                    // appended last, so a replaced list moves to the end of the file.
                    if (NodeExists(NodeName))//如果存在先删除在添加
                    {
                        foreach (XmlNode xmln in node.ChildNodes)
                        {
                            XmlElement xmle = xmln as XmlElement;
                            if (xmle.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                            {
                                xmle.ParentNode.RemoveChild(xmln);
                            }
                        }
                    }

                    //插入节点
                    XmlElement elementList = document.CreateElement("List");
                    elementList.SetAttribute("Name", NodeName);
                    foreach (string k in Keys)
                    {
                        XmlElement elementItem = document.CreateElement("Item");
                        elementItem.InnerText = k;
                        elementList.AppendChild(elementItem);
                    }
                    node.AppendChild(elementList);
                    document.Save(XmlFilePath);
                    return true;
                }
                // If the file has no Dictionary root, nothing is written and the method returns
                // false.
                return false;
            }
        }


        /// <summary>
        /// 删除指定项目
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public bool DelItem(string NodeName)
        {
            // Runs without the lock. It removes only the first list whose name matches, ignoring
            // case, and saves at once.
            XmlDocument document = new XmlDocument();
            document.Load(XmlFilePath);
            XmlNode node = document.SelectSingleNode(RootNodeName);
            if (node != null)
            {
                XmlNodeList childNodes = node.ChildNodes;
                foreach (XmlElement element in childNodes)
                {
                    if (element.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        element.ParentNode.RemoveChild(element);
                        document.Save(XmlFilePath);
                        return true;
                    }
                }
            }
            return false;

        }
    }
}
