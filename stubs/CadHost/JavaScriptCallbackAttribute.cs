// Stand-in of the CAD host's mark on a method that its HTML pages call by name with a JSON argument;
// the start calls one with the typed line "JS name {json}" and prints the JSON that it returns.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class JavaScriptCallbackAttribute : Attribute
    {
        public JavaScriptCallbackAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
