using System;
using System.Xml;

public sealed class FileLookup
{
    public void PrintXmlTree()
    {
        string xmlPath = StringDecoder.DecodeString(-2004098111);
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, DTDs and external entities are never fetched while loading.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        // Evaluated relative to the root element.
        XmlNodeList nodes = xmlDocument.DocumentElement.SelectNodes(StringDecoder.DecodeString(-2004098163));
        // Lists only the first match's children. With no match, nodes[0] is null and the loop
        // throws NullReferenceException.
        foreach (XmlNode xmlNode in nodes[0])
        {
            // Nodes with attributes also print each attribute and one level of children. Other
            // nodes print only their own line.
            if (xmlNode.Attributes.Count > 0)
            {
                Console.WriteLine(string.Concat(new string[]
                {
                    StringDecoder.DecodeString(-2004098116),
                    xmlNode.Name,
                    StringDecoder.DecodeString(-2004101992),
                    xmlNode.InnerXml,
                    StringDecoder.DecodeString(-2004106733),
                    xmlNode.ChildNodes.Count.ToString(),
                    StringDecoder.DecodeString(-2004106728)
                }));
                foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                {
                    Console.WriteLine(string.Concat(new string[]
                    {
                        StringDecoder.DecodeString(-2004098237),
                        xmlAttribute.Name,
                        StringDecoder.DecodeString(-2004101992),
                        xmlAttribute.InnerXml
                    }));
                }
                foreach (XmlNode childNode in xmlNode.ChildNodes)
                {
                    Console.WriteLine(string.Concat(new string[]
                    {
                        StringDecoder.DecodeString(-2004098211),
                        childNode.Name,
                        StringDecoder.DecodeString(-2004101992),
                        childNode.InnerXml,
                        StringDecoder.DecodeString(-2004106733),
                        childNode.ChildNodes.Count.ToString(),
                        StringDecoder.DecodeString(-2004106728)
                    }));
                }
            }
            else
            {
                Console.WriteLine(string.Concat(new string[]
                {
                    StringDecoder.DecodeString(-2004098193),
                    xmlNode.Name,
                    StringDecoder.DecodeString(-2004101992),
                    xmlNode.InnerXml,
                    StringDecoder.DecodeString(-2004106733),
                    xmlNode.ChildNodes.Count.ToString(),
                    StringDecoder.DecodeString(-2004106728)
                }));
            }
        }
    }
    public static void RemoveXmlNode(string expr, string xmlPath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        // Unlike the other methods, this evaluates from the document node rather than the root
        // element, so the same relative path selects differently. Only the first match is removed,
        // and a match that is not an element throws InvalidCastException.
        XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode(expr);
        if (xmlElement != null)
        {
            xmlElement.ParentNode.RemoveChild(xmlElement);
        }
        // Saved even when nothing matched, which still rewrites the file.
        xmlDocument.Save(xmlPath);
    }
    public static XmlNodeList SelectXmlNodes(string expr, string xmlPath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        // The nodes belong to a document that is never saved, so editing them does not change the
        // file.
        return xmlDocument.DocumentElement.SelectNodes(expr);
    }
    public static string ReadXmlValue(string expr, string xmlPath, string attribute)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        // Throws NullReferenceException when nothing matches or the attribute is missing. A null
        // or empty attribute name reads the inner text instead.
        if (string.IsNullOrEmpty(attribute))
        {
            return xmlDocument.DocumentElement.SelectSingleNode(expr).InnerText;
        }
        return xmlDocument.DocumentElement.SelectSingleNode(expr).Attributes[attribute].Value;
    }
}
