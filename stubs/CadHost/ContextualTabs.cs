// Part of the CAD host stand-in's start, its ribbon: when the pick-first selection changes to a non-empty one, it
// evaluates the contextual-tab rules (the public static bool methods of the rule class that the
// ribbon names, as its menu would) with that selection and prints the ones that hold.
// A rule's arguments: the selection; for type names, the first selected object's class; for an
// object, the first selected item; a flag's default. A rule asking for a tab id is not evaluated
// (the stand-in's ribbon has no tabs of its own), and a rule that throws does not hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows.Data;

namespace CadHost
{
    internal static class ContextualTabs
    {
        private const string RuleClass = "Autodesk.Civil.ContextTabRules.ContextTabRuleForwarder";

        internal static void SelectionChanged(Editor editor)
        {
            var result = editor.SelectImplied();
            if (result.Status != PromptStatus.OK) return;
            var rules = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetType(RuleClass, false)).FirstOrDefault(t => t != null);
            if (rules == null) return;
            var ids = result.Value.GetObjectIds();
            var selection = new Selection(ids);
            var type = ids[0].ObjectClass.Type;
            var held = new List<string>();
            foreach (var rule in rules.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.ReturnType == typeof(bool)).OrderBy(m => m.MetadataToken))
            {
                var parameters = rule.GetParameters();
                if (parameters.Any(p => p.ParameterType == typeof(string))) continue;
                var args = parameters.Select(p =>
                    p.ParameterType == typeof(Selection) ? selection :
                    p.ParameterType == typeof(string[]) ? new[] { type.FullName + ", " + type.Assembly.GetName().Name } :
                    p.ParameterType == typeof(bool) ? (p.HasDefaultValue ? p.DefaultValue : false) :
                    selection[0]).ToArray();
                try
                {
                    if ((bool)rule.Invoke(null, args))
                        held.Add(rule.Name + (parameters.Any(p => p.ParameterType == typeof(string[])) ? "(" + type.Name + ")" : ""));
                }
                catch (TargetInvocationException) { }
            }
            Host.Output.Write("\nContextual tab rules that hold: " + (held.Count == 0 ? "none" : string.Join(", ", held)));
        }
    }
}
