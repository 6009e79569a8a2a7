/*
 * Wraps one XmlDocument for ConfigurationManager: it loads and saves a file, builds elements and
 * attributes owned by that document, and runs XPath queries. Queries start at the root element, so
 * a document must be loaded or a root created before any lookup, or it throws.
 */
using System.Xml;

namespace SharedMagazzino
{
    public class XmlParser
    {
        /// <summary>
        /// With XmlResolver null, external resources the XML refers to are not fetched.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// A missing file returns false and leaves the current document as it was.
        /// </summary>
        public bool LoadDocument(string path)
        {
            if (System.IO.File.Exists(path))
            {
                xmlDoc.Load(path);
                return true;
            }
            else
                return false;
        }

        public void SetDeclaration()
        {
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
        }

        public XmlElement CreateRootElement(string name)
        {
            XmlElement root = xmlDoc.CreateElement(name);
            xmlDoc.AppendChild(root);
            return root;
        }

        public XmlAttribute CreateAttribute(string name, string value)
        {
            XmlAttribute attr = xmlDoc.CreateAttribute(name);
            attr.Value = value;
            return attr;
        }

        public XmlNode AppendNode(string name, XmlNode parent)
        {
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, "");
            parent.AppendChild(node);
            return node;
        }

        public XmlNode GetSingleNode(string xPath)
        {
            return xmlDoc.DocumentElement.SelectSingleNode(xPath);
        }

        public XmlNodeList GetNodes(string xPath)
        {
            return xmlDoc.DocumentElement.SelectNodes(xPath);
        }

        public string OuterXml()
        {
            return xmlDoc.OuterXml;
        }
        
        public void SaveDocument(string path)
        {
            xmlDoc.Save(path);
        }
    }
}
