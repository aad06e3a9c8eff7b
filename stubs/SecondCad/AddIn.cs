// Stand-in of the second CAD program's add-in API: the add-in base class and attribute, and the message center.
using System;

namespace Bentley.MstnPlatformNET
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddInAttribute : Attribute
    {
        public string MdlTaskID { get; set; }
    }

    /// <summary>An add-in: the program creates it when `mdl load` loads its assembly, then runs it.</summary>
    public abstract class AddIn
    {
        protected AddIn(IntPtr mdlDesc) { }
        protected abstract int Run(string[] commandLine);
        internal int Load(string[] commandLine) => Run(commandLine);
    }

    /// <summary>The program's message center: the stand-in prints the messages.</summary>
    public sealed partial class MessageCenter
    {
        private MessageCenter() { }
        public static MessageCenter Instance { get; } = new MessageCenter();

        public void ShowInfoMessage(string brief, string detailed, bool openAlertBox) =>
            (Session.Instance?.Output ?? Console.Out).WriteLine(brief + (string.IsNullOrEmpty(detailed) ? "" : ": " + detailed));
    }
}
