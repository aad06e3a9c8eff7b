using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AeccPartPublishingWizard
{
    /// <summary>
    /// Reads a connection point block reference: its attribute AttachedTo holds the handle of the entity that it
    /// is attached to, Guid the guid of the part that owns it, and every other attribute is a property of the
    /// connection (tag and text). It points along the block's X axis.
    /// </summary>
    public class ConnectionPointReferenceUtil
    {
        public const string AttachedToTag = "AttachedTo";
        public const string GuidTag = "Guid";

        private readonly Dictionary<string, string> m_attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the attributes of the reference; it needs an active transaction.
        /// </summary>
        public ConnectionPointReferenceUtil(BlockReference blockReference)
        {
            foreach (ObjectId id in blockReference.AttributeCollection)
            {
                var attribute = (AttributeReference)id.GetObject(OpenMode.ForRead);
                m_attributes[attribute.Tag] = attribute.TextString ?? "";
            }
            Position = blockReference.Position;
            Direction = Vector3d.XAxis.RotateBy(blockReference.Rotation, Vector3d.ZAxis);
        }

        /// <summary>
        /// True when the reference names the entity that it is attached to
        /// </summary>
        public bool IsValid
        {
            get
            {
                long handle;
                return m_attributes.ContainsKey(AttachedToTag) && long.TryParse(m_attributes[AttachedToTag], System.Globalization.NumberStyles.HexNumber, null, out handle);
            }
        }

        public Handle AttachedTo
        {
            get { return IsValid ? new Handle(Convert.ToInt64(m_attributes[AttachedToTag], 16)) : new Handle(); }
        }

        public Guid Guid
        {
            get
            {
                Guid guid;
                string text;
                return m_attributes.TryGetValue(GuidTag, out text) && Guid.TryParse(text, out guid) ? guid : Guid.Empty;
            }
        }

        public Point3d Position { get; }

        public Vector3d Direction { get; }

        /// <summary>
        /// The properties of the connection: every attribute but AttachedTo and Guid
        /// </summary>
        public Dictionary<string, string> GetProperties()
        {
            var properties = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> attribute in m_attributes)
            {
                if (!string.Equals(attribute.Key, AttachedToTag, StringComparison.OrdinalIgnoreCase) && !string.Equals(attribute.Key, GuidTag, StringComparison.OrdinalIgnoreCase))
                    properties.Add(attribute.Key, attribute.Value);
            }
            return properties;
        }
    }
}
