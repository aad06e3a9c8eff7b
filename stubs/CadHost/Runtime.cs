// Stand-in of the CAD host's runtime: the plug-in interface, command attributes, class info and the host's exception.
using System;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>The class that the host creates when it loads a plug-in, calling Initialize once.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        UsePickSet = 2,
        Session = 0x200000,
    }

    /// <summary>Marks a method that runs when the user types the command's global name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, null, CommandFlags.Modal) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(null, globalName, null, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) : this(groupName, globalName, null, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GlobalName = globalName; Flags = flags;
        }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    /// <summary>Names the plug-in's IExtensionApplication class.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    public enum ErrorStatus
    {
        OK = 0,
        InvalidInput = 5,
        NullObjectId = 10,
        KeyNotFound = 82,
        WasErased = 84,
        InvalidIndex = 124,
        NotApplicable = 3,
        NoActiveTransactions = 433,
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base(status.ToString()) { ErrorStatus = status; }
        public Exception(ErrorStatus status, string message) : base(message) { ErrorStatus = status; }
        public Exception(ErrorStatus status, string message, System.Exception inner) : base(message, inner) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; }
    }

    /// <summary>The runtime class of a host object.</summary>
    public class RXClass : RXObject
    {
        private static readonly System.Collections.Generic.Dictionary<Type, RXClass> classes = new System.Collections.Generic.Dictionary<Type, RXClass>();
        private RXClass(Type type) { Type = type; }
        internal Type Type { get; }
        /// <summary>The host's class name: "AcDb" or, for the civil objects, "AeccDb" before the class's own name.</summary>
        public string Name => (Type.Namespace.StartsWith("Autodesk.Civil") ? "AeccDb" : Type.Namespace.StartsWith("Autodesk.AutoCAD") ? "AcDb" : "") + Type.Name;
        /// <summary>The class name in capitals; the civil classes' begin AECC_ and part their words with _ (AECC_COGO_POINT).</summary>
        public string DxfName => Type.Namespace.StartsWith("Autodesk.Civil", StringComparison.Ordinal)
            ? "AECC_" + System.Text.RegularExpressions.Regex.Replace(Type.Name, "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant()
            : Type.Name.ToUpperInvariant();
        public bool IsDerivedFrom(RXClass other) => other.Type.IsAssignableFrom(Type);
        public RXClass MyParent => Type.BaseType == null ? null : GetClass(Type.BaseType);
        /// <summary>One class object per type, as the host keeps them.</summary>
        public static new RXClass GetClass(Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out var c)) classes[type] = c = new RXClass(type);
                return c;
            }
        }
        public override bool Equals(object obj) => obj is RXClass c && c.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();
        public static bool operator ==(RXClass a, RXClass b) => Equals(a, b);
        public static bool operator !=(RXClass a, RXClass b) => !Equals(a, b);
    }

    public abstract class DisposableWrapper : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }

    public abstract class RXObject : DisposableWrapper
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
    }

    /// <summary>Tells which plug-in modules the host has loaded.</summary>
    public static class ExtensionLoader
    {
        public static bool IsLoaded(string fileName) =>
            AppDomain.CurrentDomain.GetAssemblies().Any(a => !a.IsDynamic && string.Equals(Path.GetFileName(a.Location), Path.GetFileName(fileName), StringComparison.OrdinalIgnoreCase));
    }
}
