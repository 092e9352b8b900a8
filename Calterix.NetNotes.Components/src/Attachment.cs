/*
 * Holds an attachment's name, URI and kind, and converts it to and from an XML element for library
 * versions 4.0 and 4.1. The XML constructor and ToXmlNode mirror each other: a type attribute
 * holding Image, Link or File, followed by name and uri child elements that carry their text. Any
 * other version string throws in either direction, so both sides must agree on the version.
 */
using System;
using System.Xml;

namespace Calterix.NetNotes.Components
{
    public class Attachment
    {
        private string _name;
        private string _uri;
        private AttachmentType _type;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Uri
        {
            get { return _uri; }
            set { _uri = value; }
        }

        public AttachmentType AttachmentType
        {
            get { return _type; }
            set { _type = value; }
        }

        public Attachment()
        {
        }

        public Attachment(string name, string uri, AttachmentType type)
        {
            _name = name;
            _uri = uri;
            _type = type;
        }

        public Attachment(string libraryVersion, XmlNode attachmentXmlNode)
        {
            // Version 4.1 uses exactly the 4.0 layout.
            switch (libraryVersion)
            {
                case "4.1":
                case "4.0":
                    // The type attribute must exist and match one of the three names exactly, case
                    // included; a missing attribute makes the indexer return null so reading Value
                    // throws, and any other value reaches the default branch.
                    switch (attachmentXmlNode.Attributes["type"].Value)
                    {
                        case "Image":
                            _type = AttachmentType.Image;
                            break;
                        case "Link":
                            _type = AttachmentType.Link;
                            break;
                        case "File":
                            _type = AttachmentType.File;
                            break;
                        default:
                            throw new Exception("Unsupported attachment type: " + attachmentXmlNode.Attributes["type"].Value);
                    }
                    // These paths select only direct children named name and uri; if either child
                    // is absent, SelectSingleNode returns null and reading InnerText throws.
                    _name = attachmentXmlNode.SelectSingleNode("name").InnerText;
                    _uri = attachmentXmlNode.SelectSingleNode("uri").InnerText;
                    break;
                default:
                    throw new Exception("this library version is not allowed attachment included in article node: " + libraryVersion);
            }
        }

        public XmlElement ToXmlNode(string libraryVersion)
        {
            // The element belongs to this fresh local XmlDocument, so a caller placing it into
            // another document has to import it there first.
            XmlDocument xmlDom = new XmlDocument();
            XmlElement attachmentElement = null;
            switch (libraryVersion)
            {
                case "4.1":
                case "4.0":
                    attachmentElement = xmlDom.CreateElement("attachment");
                    // Writes the enum name, which the reading constructor reads back.
                    attachmentElement.SetAttribute("type", _type.ToString());
                    XmlElement attachmentNameElement = xmlDom.CreateElement("name");
                    XmlText textnode = xmlDom.CreateTextNode(Name);
                    attachmentNameElement.AppendChild(textnode);
                    attachmentElement.AppendChild(attachmentNameElement);
                    XmlElement attachmentUriElement = xmlDom.CreateElement("uri");
                    textnode = xmlDom.CreateTextNode(Uri);
                    attachmentUriElement.AppendChild(textnode);
                    attachmentElement.AppendChild(attachmentUriElement);
                    break;
                default:
                    throw new NavigatorTreeNodeException("Failed to convert XmlNode. Unsupported library verison:" + libraryVersion);
            }
            return attachmentElement;
        }
    }
}
