// Stand-in of the CAD host's internal utilities.

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>Stand-in: plug-ins import this namespace; the members that they call are added here.</summary>
    public static partial class Utils
    {
        /// <summary>Begins (true) or ends (false) an undo group of the active drawing's command (<see cref="ApplicationServices.Document.UndoMarks"/>).</summary>
        public static void SetUndoMark(bool begin) =>
            ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.UndoMarks.Add(begin);

        /// <summary>Gives the keyboard focus to the drawing window: the stand-in's input is its typed lines already.</summary>
        public static void SetFocusToDwgView() { }
    }
}
