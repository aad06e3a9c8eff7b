/*
 * Shapes in which the page gets drive items, lock states, properties and property definitions,
 * with extension methods that build them from the connector's types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AeccCollaborationJavaScript.Utils;
using Autodesk.DesktopConnector.API;

namespace AeccCollaborationJavaScript.Models
{
    /// <summary>An item of the drive as the page gets it; its id is the page's form (see ConverterUtils).</summary>
    public class JSItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsFolder { get; set; }
        public string WorkspacePath { get; set; }
        public JSLockStatus LockStatus { get; set; }
        public List<JSProperty> Properties { get; set; }
        public string Thumbnail { get; set; }
    }

    public class JSLockStatus
    {
        public string Id { get; set; }
        public bool IsLocked { get; set; }
        public string LockOwner { get; set; }
        public DateTime? LockTime { get; set; }
    }

    public class JSProperty
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }

    public class JSPropertyDefinition
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public static class JSObjectExtensions
    {
        /// <summary>
        /// Id is the relative path converted to the page's form; LockStatus, Properties and
        /// Thumbnail stay null here.
        /// </summary>
        public static JSItem ToJSObject(this Item item) => new JSItem
        {
            Id = ConverterUtils.ConvertPathToId(item.RelativePath),
            Name = item.Name,
            IsFolder = item.IsFolder,
            WorkspacePath = item.WorkspacePath,
        };

        /// <summary>
        /// The caller supplies the id, in whatever form the page should see, since none is read
        /// from the status.
        /// </summary>
        public static JSLockStatus ToJSObject(this ItemLockStatus status, string id) => new JSLockStatus
        {
            Id = id,
            IsLocked = status.IsLocked,
            LockOwner = status.LockOwner,
            LockTime = status.LockTime,
        };

        /// <summary>
        /// Each property keeps the connector's id and value unchanged; the list is built at once,
        /// enumerating the source a single time.
        /// </summary>
        public static List<JSProperty> ToJSObjects(this IEnumerable<ItemProperty> properties) =>
            properties.Select(p => new JSProperty { Id = p.Id, Value = p.Value }).ToList();

        /// <summary>
        /// Definitions keep the connector's ids; no page id conversion is applied to them.
        /// </summary>
        public static List<JSPropertyDefinition> ToJSObjects(this IEnumerable<PropertyDefinition> definitions) =>
            definitions.Select(d => new JSPropertyDefinition { Id = d.Id, Name = d.Name }).ToList();
    }
}
