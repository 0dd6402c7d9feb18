/*
 * Stores named word lists in MyDictionary.xml in the application base directory. The file has a
 * <Dictionary> root holding <List Name="…"> elements, each with <Item> text children. Every method
 * loads the file again, and methods that change it save it at once. Names are compared
 * case-insensitively. Only the constructor and CreateOrUpdateNode take the shared static lockobj.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace ValdeNo
{
    public class MyXmlHelper
    {
        /// <summary>
        /// 调用此方法，对XmlFilePath 进行赋值，目前指定路径
        /// </summary>
        public string XmlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyDictionary.xml");

        /// <summary>
        /// SelectSingleNode uses this as an XPath step from the document, so it must match the root
        /// element's name exactly.
        /// </summary>
        public string RootNodeName = "Dictionary";

        public MyXmlHelper()
        {
            XmlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyDictionary.xml");
            // The lock is static, so all instances serialize the check-and-create of the file.
            lock (lockobj)
            {
                if (!File.Exists(XmlFilePath))
                {
                    InitXmlFile();
                }
            }
        }
        /// <summary>
        /// 初始化一个XmlFile
        /// </summary>
        /// <returns></returns>
        public bool InitXmlFile()
        {

            // Writes a declaration and an empty root element, overwriting any existing file at
            // XmlFilePath. Exceptions are rethrown to the caller.
            try
            {
                XmlDocument doc = new XmlDocument();  //生成xml文档

                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);

                XmlNode root = doc.CreateElement(RootNodeName); //根节点！

                doc.AppendChild(xmldecl);
                doc.AppendChild(root);  //生成根节点！

                doc.Save(XmlFilePath);  //保存xml文档！
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取组合字典的所有名称条目
        /// </summary>
        /// <param name="bl"></param>
        /// <returns></returns>
        public string[] GetAllNodeName(bool bl)
        {
            // Returns the Name attribute of every list, or null when the root is missing. A list
            // without Name gives an empty string. Any root child that is not an element fails the
            // XmlElement cast.
            string[] st = null;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);
            //新增模块节点
            if (rootNode != null)
            {
                XmlNodeList childnodes = rootNode.ChildNodes;
                st = new string[childnodes.Count];
                int i = 0;
                foreach (XmlElement node in childnodes)
                {
                    st[i] = node.GetAttribute("Name");
                    i++;
                }

            }
            return st;
        }
        /// <summary>
        /// 获取组合字典的所有名称条目-非替换数据组合用
        /// </summary>
        /// <returns></returns>
        public List<MyDictionaryMode> GetAllNodeName()
        {
            List<MyDictionaryMode> st = new List<MyDictionaryMode>();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);
            //新增模块节点
            if (rootNode != null)
            {
                XmlNodeList childnodes = rootNode.ChildNodes;
                
                foreach (XmlElement node in childnodes)
                {
                    MyDictionaryMode s = new MyDictionaryMode();
                    s.Display = node.GetAttribute("Name");
                    // Wrapping the name in braces produces the placeholder form that
                    // CreateDomain.CheckRul matches and MyDictionary strips.
                    s.Value = "{" + node.GetAttribute("Name") + "}";
                    st.Add(s);
                }

            }
            return st;
        }

        /// <summary>
        /// 根据Xml节点获取子节点内容
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string[] GetAllItem(string NodeName)
        {
            // The first list whose name matches wins. The result is null when there is no match,
            // and an empty array when the matching list has no items.
            string[] st = null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);
            //新增模块节点
            if (rootNode != null)
            {
                XmlNodeList childnodes = rootNode.ChildNodes;

                foreach (XmlElement node in childnodes)
                {
                    if (node.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        XmlNodeList items = node.ChildNodes;
                        st = new string[items.Count];
                        int i = 0;
                        foreach (XmlElement item in items)
                        {
                            // Items are returned as their InnerText, in document order.
                            st[i] = item.InnerText;
                            i++;
                        }
                        break;
                    }
                }
            }
            return st;
        }

        /// <summary>
        /// 检查存在字典名称
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public bool GetExistsNode(string NodeName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);
            if (rootNode != null)
            {
                XmlNodeList childnodes = rootNode.ChildNodes;

                foreach (XmlElement node in childnodes)
                {
                    if (node.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static object lockobj = new object();
        /// <summary>
        /// 创建或更新新组合字典
        /// </summary>
        /// <param name="NodeName">创建或更新的Xml节点名称</param>
        /// <param name="Keys">Xml组合字典的内容</param>
        /// <returns></returns>
        public bool CreateOrUpdateNode(string NodeName, string[] Keys)
        {
            // Recreates an empty file if it has gone missing. This happens before taking the lock.
            if (!File.Exists(XmlFilePath))
            {
                InitXmlFile();
            }

            lock (lockobj)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlFilePath);

                XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);
                //新增模块节点
                if (rootNode != null)
                {
                    // GetExistsNode loads the file separately, and the matching list is then
                    // removed from this copy. An update therefore moves the list to the end of the
                    // root.
                    if (GetExistsNode(NodeName))
                    {
                        foreach (XmlNode node in rootNode.ChildNodes)
                        {
                            XmlElement childNode = (XmlElement)node;
                            if (childNode.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                            {
                                childNode.ParentNode.RemoveChild(node);
                            }
                        }
                    }
                    XmlElement children = xmlDoc.CreateElement("List");
                    children.SetAttribute("Name", NodeName);

                    // If Keys is null this throws before Save, so the file on disk stays
                    // unchanged.
                    foreach (string dicitems in Keys)
                    {
                        XmlElement childitem = xmlDoc.CreateElement("Item");
                        childitem.InnerText = dicitems;
                        children.AppendChild(childitem);
                    }
                    rootNode.AppendChild(children);


                    xmlDoc.Save(XmlFilePath);

                    return true;
                }
            }
            // Reached only when the root element is missing. In that case nothing is written.
            return false;
        }
        /// <summary>
        /// 删除组合字典
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public bool DelItem(string NodeName)
        {
            // Removes only the first list with a matching name, saves the file and returns true.
            // It returns false when no list matches. It takes no lock.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFilePath);
            XmlNode rootNode = xmlDoc.SelectSingleNode(RootNodeName);

            if (rootNode != null)
            {
                XmlNodeList childnodes = rootNode.ChildNodes;

                foreach (XmlElement node in childnodes)
                {
                    if (node.GetAttribute("Name").Equals(NodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        node.ParentNode.RemoveChild(node);
                        xmlDoc.Save(XmlFilePath);
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
