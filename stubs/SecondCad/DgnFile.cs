// Stand-in of the second CAD program's design file, in a plain XML format of the stand-in's own:
// <DesignFile Format="V8" Source="…" Seed="…" Standards="…" Remapping="…" WorkSpace="…" WorkSet="…">
// holding the elements (a drawing of the CAD host stand-in opens with its objects as elements).
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Bentley.DgnPlatformNET
{
    public partial class DgnFile
    {
        private XElement root;

        internal DgnFile(string fileName, bool readOnly)
        {
            FileName = fileName;
            IsReadOnly = readOnly;
            var opened = XDocument.Load(fileName).Root;
            IsDesignFile = opened.Name.LocalName == "DesignFile";
            root = IsDesignFile ? opened : new XElement("DesignFile", new XAttribute("Source", fileName), opened.Elements());
        }

        internal string FileName { get; private set; }
        internal bool IsReadOnly { get; }
        /// <summary>False for a drawing of another program that was opened (and converts on save).</summary>
        internal bool IsDesignFile { get; private set; }

        internal string this[string attribute]
        {
            get => (string)root.Attribute(attribute);
            set => root.SetAttributeValue(attribute, value);
        }

        /// <summary>Writes the elements under the new name, starting from the seed file's settings and elements when one is given.</summary>
        internal void SaveAs(string fileName, string format, string seedFile)
        {
            var saved = new XElement("DesignFile");
            var seeded = !string.IsNullOrEmpty(seedFile) && File.Exists(seedFile);
            if (seeded) saved.Add(XDocument.Load(seedFile).Root.Attributes(), XDocument.Load(seedFile).Root.Elements());
            foreach (var a in root.Attributes()) saved.SetAttributeValue(a.Name, a.Value);
            saved.Add(root.Elements());
            if (seeded) saved.SetAttributeValue("Seed", seedFile);
            saved.SetAttributeValue("Format", format);
            new XDocument(saved).Save(fileName);
            root = saved;
            FileName = fileName;
            IsDesignFile = true;
        }

        /// <summary>Writes a design file back to its file (a drawing of another program is left as it is).</summary>
        internal void Save()
        {
            if (IsDesignFile && !IsReadOnly) new XDocument(root).Save(FileName);
        }
    }
}
