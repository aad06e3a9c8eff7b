using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.Civil.AeccRehabReports
{
    /// <summary>
    /// Writes a report object as XML text, through its own XML serialization; with a style, the text
    /// starts with an xml-stylesheet instruction that holds it (for example type="text/xsl" href="…").
    /// </summary>
    public static class ToXmlEx
    {
        public static string ToXml(object obj)
        {
            return obj.ToXml(null);
        }

        public static string ToXml(this object obj, string style)
        {
            var text = new Utf8StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartDocument();
                if (!string.IsNullOrEmpty(style))
                    writer.WriteProcessingInstruction("xml-stylesheet", style);
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add("", "");
                new XmlSerializer(obj.GetType()).Serialize(writer, obj, namespaces);
            }
            return text.ToString();
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
