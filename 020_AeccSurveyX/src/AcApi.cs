/*
 * Static helpers around the active AutoCAD document. Paired long and short property names
 * (pDocument/pDoc, pDatabase/pDb, pEditor/pEd and so on) re-read the MDI active document on every
 * access, so they follow document switches, but the Database, TransactionManager and Editor
 * getters throw when no document is open. The methods list paper space viewport numbers, add and
 * erase short-term transient graphics through the current TransientManager, and zoom the editor to
 * an entity's extents. Transients added here are erased in bulk by clearTransientGraphics, which
 * also disposes the drawables passed to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AECC.Interop.UiLand;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;

public sealed class AcApi
{

    static AcApi() { }


    public static Document pDocument
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; }
    }

    public static Document pDoc
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; }
    }

    public static Database pDatabase
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database; }
    }

    public static Database pDb
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database; }
    }

    public static Autodesk.AutoCAD.DatabaseServices.TransactionManager pTransactionManager
    {
        get { return pDatabase.TransactionManager; }
    }

    public static Autodesk.AutoCAD.DatabaseServices.TransactionManager pTm
    {
        get { return pDatabase.TransactionManager; }
    }

    public static Editor pEditor
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor; }
    }

    public static Editor pEd
    {
        get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor; }
    }

    public static TransientManager pCurrentTransientManager
    {
        get { return TransientManager.CurrentTransientManager; }
    }

    public static TransientManager pCtm
    {
        get { return TransientManager.CurrentTransientManager; }
    }

    /// <summary>
    /// Returns the viewport numbers of the current layout, or an empty array when TileMode is on
    /// (model space). The result depends on the editor's active viewport.
    /// </summary>
    public static int[] getViewportNumbers()
    {
        if (pDb.TileMode)
            return new int[0];

        IList<int> numbers = new List<int>();

        using (Transaction tx = pDb.TransactionManager.StartTransaction())
        {
            Autodesk.AutoCAD.DatabaseServices.Viewport vp = tx.GetObject(
                pEditor.ActiveViewportId,
                OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Viewport;

            // Number 1 is the paper space viewport itself, so only [1] is returned and the other
            // viewports are not read.
            if (vp != null && vp.Number == 1)
            {
                numbers.Add(1);
            }
            else
            {
                // Otherwise every id from GetViewports(false) is opened. The cast throws if an id
                // does not open as a Viewport.
                foreach (ObjectId id in pDb.GetViewports(false))
                {
                    vp = (Autodesk.AutoCAD.DatabaseServices.Viewport)tx.GetObject(id, OpenMode.ForRead);
                    numbers.Add(vp.Number);
                }
            }
            tx.Commit();
        }

        // Copies the collected numbers into a plain array for callers; a list of 1, 2 and 3
        // becomes int[] {1, 2, 3}.
        int[] numbersArray = new int[numbers.Count];
        numbers.CopyTo(numbersArray, 0);

        return numbersArray;
    }

    /// <summary>
    /// Recolours and re-weights the entity itself (red, 0.50 mm) before showing it, so the change
    /// stays on the object after the transient is erased.
    /// </summary>
    public static void drawTransientGraphic(Entity entity, System.Drawing.Color color)
    {
        IntegerCollection intCol = new IntegerCollection(); // not sure what this does, but seems to work with empty
        entity.Color = Autodesk.AutoCAD.Colors.Color.FromColor(System.Drawing.Color.Red);
        entity.LineWeight = LineWeight.LineWeight050;
        // Drawn as DirectShortTerm with subdrawing 0. eraseTransientGraphic removes it with the
        // same drawable and an empty collection.
        pCtm.AddTransient(entity.Drawable, TransientDrawingMode.DirectShortTerm, 0, intCol);
    }

    public static void eraseTransientGraphic(Entity entity)
    {
        IntegerCollection intCol = new IntegerCollection();

        pCtm.EraseTransient(entity.Drawable, intCol);
    }

    public static void drawTransientGraphics(List<Drawable> drawables, System.Drawing.Color color, uint lineWeight)
    {
        IntegerCollection intCol = new IntegerCollection();

        foreach (Drawable drawable in drawables)
        {
            pCtm.AddTransient(drawable, TransientDrawingMode.DirectShortTerm, 0, intCol);
        }
    }

    /// <summary>
    /// Erases every DirectShortTerm transient on subdrawing 0, not only the listed ones, then
    /// disposes each drawable, so the list must not be reused afterwards.
    /// </summary>
    public static void clearTransientGraphics(List<Drawable> drawables)
    {
        pCtm.EraseTransients(TransientDrawingMode.DirectShortTerm, 0, new IntegerCollection());

        foreach (Drawable drawable in drawables)
        {
            drawable.Dispose();
        }
    }

    /// <summary>
    /// Sets a view whose size equals the entity's XY extents. Z is ignored and no margin is added.
    /// </summary>
    public static void zoomToEntity(Entity entity)
    {
        using (pTm.StartTransaction())
        {
            Extents3d ext = new Extents3d();
            ext = entity.GeometricExtents;
            Point2d Lower_Left = new Point2d(ext.MinPoint.X, ext.MinPoint.Y);
            Point2d Upper_Right = new Point2d(ext.MaxPoint.X, ext.MaxPoint.Y);

            ViewTableRecord view = new ViewTableRecord();

            // Centre is the midpoint of the corners. For example, LL (0,0) and UR (10,4) give
            // centre (5,2), height 4 and width 10.
            view.CenterPoint = Lower_Left + ((Upper_Right - Lower_Left) / 2.0);
            view.Height = Upper_Right.Y - Lower_Left.Y;
            view.Width = Upper_Right.X - Lower_Left.X;
            pEd.SetCurrentView(view);
        }
    }
}
