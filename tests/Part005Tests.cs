/*
 * Checks the contextual tab rules of ContextTabRuleForwarder against selections made from
 * ribbon.xml's handles. Select first opens ribbon.xml in this process as the active document, then
 * turns hexadecimal handles into ObjectIds for a Selection. Only the first test goes through the
 * typed SELECT command, and the last runs a separate process so that its profile change stays out
 * of this one.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.ContextTabRules;
using Autodesk.Civil.DatabaseServices;
using Xunit;

namespace Tests
{
    public class Part005Tests
    {
        // ribbon.xml: 30 a centerline alignment, 31 a COGO point, 32 an offset alignment and 33 a pressure
        // part, both referenced from another drawing.
        private const string Summary = "Contextual tab rules that hold: ";
        /// <summary>
        /// The class-rule helpers take the class as its assembly-qualified name.
        /// </summary>
        private static readonly string AlignmentName = typeof(Alignment).AssemblyQualifiedName;

        /// <summary>
        /// Opening the drawing first makes its database the active one that GetObjectId reads from;
        /// no handles gives an empty selection.
        /// </summary>
        private static Selection Select(params long[] handles)
        {
            HostSession.Run(HostSession.Data("ribbon.xml"));
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            var ids = new ObjectId[handles.Length];
            for (var i = 0; i < handles.Length; i++) ids[i] = db.GetObjectId(false, new Handle(handles[i]), 0);
            return new Selection(ids);
        }

        [Fact]
        public void SelectingAnAlignmentAndACogoPointPrintsTheRulesThatHold()
        {
            // SELECT takes handles in hex, so 30 31 selects the centerline alignment and the COGO
            // point; the printed list names the rules that hold.
            var output = HostSession.Run(HostSession.Data("ribbon.xml"), "SELECT", "30 31");
            Assert.Contains(Summary + "HasActiveDocument, IsCenterLineAlignment, HasMoreThanOneTypes, IsInSameVFG, ContainsOnlySuperelevationAlignments\n", output);
        }

        [Fact]
        public void AnEmptySelectionHoldsOnlyTheRulesThatAskNothingOfIt()
        {
            // On an empty selection the rules that ask for some member fail, while the centerline
            // and reference rules hold with nothing to contradict them.
            var none = Select();
            Assert.False(ContextTabRuleForwarder.ContainsOnlyWithDerivedClassMgd(none, AlignmentName));
            Assert.False(ContextTabRuleForwarder.HasMoreThanOneTypes(none));
            Assert.False(ContextTabRuleForwarder.IsSurveyPoint(none));
            Assert.True(ContextTabRuleForwarder.IsCenterLineAlignment(none));
            Assert.True(ContextTabRuleForwarder.ContainsOnlyReferenceEnts(none));
        }

        [Fact]
        public void AMixedSelectionFailsTheClassRulesButNotTheAlignmentKindRules()
        {
            // Handles 30 and 32 are both alignments, so both class rules hold and they count as
            // one type.
            Assert.True(ContextTabRuleForwarder.ContainsOnlyWithDerivedClassMgd(Select(0x30, 0x32), AlignmentName));
            Assert.True(ContextTabRuleForwarder.ContainsOnlyWithDerivedClass(Select(0x30, 0x32), AlignmentName));
            var mixed = Select(0x30, 0x31);
            Assert.False(ContextTabRuleForwarder.ContainsOnlyWithDerivedClassMgd(mixed, AlignmentName));
            Assert.False(ContextTabRuleForwarder.ContainsOnlyWithDerivedClass(mixed, AlignmentName));
            Assert.True(ContextTabRuleForwarder.HasMoreThanOneTypes(mixed));
            Assert.False(ContextTabRuleForwarder.HasMoreThanOneTypes(Select(0x30, 0x32)));
            // Objects that are not alignments are passed over; two kinds of alignment are not one kind.
            Assert.True(ContextTabRuleForwarder.IsCenterLineAlignment(mixed));
            // Adding the offset alignment 32 gives two alignment kinds, which fails the centerline
            // rule.
            Assert.False(ContextTabRuleForwarder.IsCenterLineAlignment(Select(0x30, 0x31, 0x32)));
        }

        [Fact]
        public void OnlyReferencedObjectsMakeAReferenceSelectionAndPressurePartsAnswerAsSubObjects()
        {
            // Handle 32 alone is a referenced object; adding unreferenced 30, or pressure part 33,
            // fails the rule.
            Assert.True(ContextTabRuleForwarder.ContainsOnlyReferenceEnts(Select(0x32)));
            Assert.False(ContextTabRuleForwarder.ContainsOnlyReferenceEnts(Select(0x32, 0x30)));
            Assert.False(ContextTabRuleForwarder.ContainsOnlyReferenceEnts(Select(0x32, 0x33)));
        }

        [Fact]
        public void AForwardedRuleThatTheHelpersLackAnswersFalse()
        {
            // Select is called only to open the drawing, so that an active document exists for the
            // first rule.
            Select();
            Assert.True(ContextTabRuleForwarder.HasActiveDocument());
            // This forwarded rule has no helper behind it and answers false.
            Assert.False(ContextTabRuleForwarder.IsCorridorReferenceObject());
        }

        [Fact]
        public void UnderThePlainHostProfileNoRuleHolds()
        {
            // The plain host's profile bears the host's own name, the second part of its namespace.
            var plainHost = typeof(Application).Namespace.Split('.')[1];
            // Start runs a separate process, so switching to the plain host's profile leaves this
            // process's profile alone, and SELECT 30 then prints none.
            var output = HostSession.Start(HostSession.Data("ribbon.xml"), "CPROFILE", plainHost, "SELECT", "30");
            Assert.Contains(Summary + "none", output);
            Assert.DoesNotContain("HasActiveDocument", output);
        }
    }
}
