// Stand-in for Mono.Xml.SecurityParser of Unity's Mono runtime: reads an XML text into a SecurityElement tree.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml)
        {
            var doc = new XmlDocument();
            // Malformed text throws XmlException from XmlDocument here, not the exception type
            // that Mono's own small parser throws.
            doc.LoadXml(xml);
            root = Convert(doc.DocumentElement);
        }

        public SecurityElement ToXml() => root;

        static SecurityElement Convert(XmlElement e)
        {
            bool leaf = true;
            foreach (XmlNode n in e.ChildNodes) if (n is XmlElement) leaf = false;
            var se = new SecurityElement(e.Name, leaf ? SecurityElement.Escape(e.InnerText) : null);
            foreach (XmlAttribute a in e.Attributes) se.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            foreach (XmlNode n in e.ChildNodes) if (n is XmlElement c) se.AddChild(Convert(c));
            return se;
        }
    }
}
