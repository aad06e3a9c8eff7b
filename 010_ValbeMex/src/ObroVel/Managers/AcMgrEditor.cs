namespace ObroVel.Managers
{
  using Autodesk.AutoCAD.ApplicationServices;
  using Autodesk.AutoCAD.DatabaseServices;
  using Autodesk.AutoCAD.EditorInput;
  using Autodesk.AutoCAD.Geometry;
  using Autodesk.AutoCAD.Internal;
  using System;

  /// <summary>
  /// Static prompt helpers. Each one locks the active document, asks the user for input, and
  /// returns true only when every prompt ends with status OK.
  /// </summary>
  public static class AcMgrEditor
  {
    #region METHODS

    /// <summary>
    /// Returns false and leaves p3d unchanged if the user cancels or gives any non-OK input.
    /// </summary>
    public static bool GetPoint(string sPrompt, ref Point3d p3d)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      // The lock is held for the whole prompt, so the document cannot be changed elsewhere while
      // the user picks.
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the point
        PromptPointOptions PPO = new PromptPointOptions(sPrompt);
        PromptPointResult PPE = ED.GetPoint(PPO);
        if (PPE.Status == PromptStatus.OK)
        {
          p3d = PPE.Value;
          boReturn = true;

          // redo the program after the dialogbox is closed
          doc.SendStringToExecute("\x0003", true, false, false);
        }
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// p3d1 can be written even when the method returns false, if the first pick succeeds and the
    /// second is cancelled. Callers should test the return value before using either point.
    /// </summary>
    public static bool GetTwoPoints(string sPromptPt1, string sPromptPt2, ref Point3d p3d1, ref Point3d p3d2)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the point
        PromptPointOptions PPO = new PromptPointOptions(sPromptPt1);
        PromptPointResult PPE = ED.GetPoint(PPO);

        PromptPointOptions PPO2 = new PromptPointOptions(sPromptPt2);
        PromptPointResult PPE2 = null;

        // The second prompt runs only after a valid first point, because the first point is its
        // base point.
        if (PPE.Status == PromptStatus.OK)
        {
          p3d1 = PPE.Value;
          // The base point draws a dashed rubber-band line from the first pick while the second
          // point is chosen.
          PPO2.UseBasePoint = true;
          PPO2.UseDashedLine = true;
          PPO2.BasePoint = p3d1;
          PPE2 = ED.GetPoint(PPO2);

          if (PPE2.Status == PromptStatus.OK)
          {
            p3d2 = PPE2.Value;
            boReturn = true;

            // redo the program after the dialogbox is closed
            doc.SendStringToExecute("\x0003", true, false, false);
          }
        }
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// dDist is set only on success. On cancel it keeps the caller's value.
    /// </summary>
    public static bool GetDistance(string sPrompt, ref double dDist)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the distance
        PromptDistanceOptions PDO = new PromptDistanceOptions(sPrompt);
        PromptDoubleResult PDE = ED.GetDistance(PDO);

        if (PDE.Status == PromptStatus.OK)
        {
          dDist = PDE.Value;
          boReturn = true;

          // redo the program after the dialogbox is closed
          doc.SendStringToExecute("\x0003", true, false, false);
        }
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// Appends four corners to the caller's collection without clearing it first, so a reused
    /// collection grows by four on every call. The collection must not be null.
    /// </summary>
    public static bool GetRect(string sPromptFirstCorner, 
                               string sPromptOppositeCorner,
                               ref Point3dCollection p3dCol)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the first point
        PromptPointOptions PPO = new PromptPointOptions(sPromptFirstCorner);
        PromptPointResult PPE = ED.GetPoint(PPO);
        // Returns early when the first pick fails. The collection is left untouched.
        if (PPE.Status != PromptStatus.OK)
        {
          boReturn = false;
          return boReturn;
        }
        Point3d PT1 = PPE.Value;

        // Get rectangle corner
        PromptCornerOptions RCO = new PromptCornerOptions(sPromptOppositeCorner, PPE.Value);
        RCO.UseDashedLine = true;
        PPE = ED.GetCorner(RCO);
        if (PPE.Status != PromptStatus.OK)
        {
          boReturn = false;
          return boReturn;
        }
        boReturn = true;
        Point3d pt2 = PPE.Value;

        // Create line based on 2 picks and get the points
        using (Line L = new Line(PT1, pt2))
        {
          // Z is forced to 0, so any elevation of the picked points is dropped. Order is BL, BR,
          // TR, TL, counter-clockwise.
          Point3d p3dBL = new Point3d(L.GeometricExtents.MinPoint.X, L.GeometricExtents.MinPoint.Y, 0);
          Point3d p3dBR = new Point3d(L.GeometricExtents.MaxPoint.X, L.GeometricExtents.MinPoint.Y, 0);
          Point3d p3dTR = new Point3d(L.GeometricExtents.MaxPoint.X, L.GeometricExtents.MaxPoint.Y, 0);
          Point3d p3dTL = new Point3d(L.GeometricExtents.MinPoint.X, L.GeometricExtents.MaxPoint.Y, 0);
          p3dCol.Add(p3dBL);
          p3dCol.Add(p3dBR);
          p3dCol.Add(p3dTR);
          p3dCol.Add(p3dTL);
        }

        // redo the program after the dialogbox is closed
        doc.SendStringToExecute("\x0003", true, false, false);
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// Same corner rule as the collection overload, but the corners are written to four separate
    /// outputs. On cancel none of them are changed.
    /// </summary>
    public static bool GetRect(string sPromptFirstCorner,
                               string sPromptOppositeCorner,
                               ref Point3d ptBL,
                               ref Point3d ptBR,
                               ref Point3d ptTR,
                               ref Point3d ptTL)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the first point
        PromptPointOptions PPO = new PromptPointOptions(sPromptFirstCorner);
        PromptPointResult PPE = ED.GetPoint(PPO);
        if (PPE.Status != PromptStatus.OK)
        {
          boReturn = false;
          return boReturn;
        }
        Point3d PT1 = PPE.Value;

        // Get rectangle corner
        PromptCornerOptions RCO = new PromptCornerOptions(sPromptOppositeCorner, PPE.Value);
        RCO.UseDashedLine = true;
        PPE = ED.GetCorner(RCO);
        if (PPE.Status != PromptStatus.OK)
        {
          boReturn = false;
          return boReturn;
        }
        boReturn = true;
        Point3d pt2 = PPE.Value;

        // Create line based on 2 picks and get the points
        using (Line L = new Line(PT1, pt2))
        {
          ptBL = new Point3d(L.GeometricExtents.MinPoint.X, L.GeometricExtents.MinPoint.Y, 0);
          ptBR = new Point3d(L.GeometricExtents.MaxPoint.X, L.GeometricExtents.MinPoint.Y, 0);
          ptTR = new Point3d(L.GeometricExtents.MaxPoint.X, L.GeometricExtents.MaxPoint.Y, 0);
          ptTL = new Point3d(L.GeometricExtents.MinPoint.X, L.GeometricExtents.MaxPoint.Y, 0);
        }

        // redo the program after the dialogbox is closed
        doc.SendStringToExecute("\x0003", true, false, false);
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// sLayer receives the layer name of the picked entity. On cancel it keeps its value.
    /// </summary>
    public static bool GetLayerFromObject(string sPrompt, ref string sLayer)
    {
      bool boReturn = false;

      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Database db = doc.Database;
      Editor ED = doc.Editor;
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        // Set focus to Document
        Utils.SetFocusToDwgView();

        // Get the entity
        PromptEntityOptions PEO = new PromptEntityOptions(sPrompt);
        PromptEntityResult PER = null;

        {
          using (Transaction transaction = db.TransactionManager.StartTransaction())
          {
            // prompt
            PER = ED.GetEntity(sPrompt);

            // if ok
            if (PER.Status == PromptStatus.OK)
            {
              boReturn = true;
              // The cast assumes the pick returns an Entity. Opening for read is enough to get its
              // layer.
              Entity E = (Entity)PER.ObjectId.GetObject(OpenMode.ForRead);
              sLayer = E.Layer;
              doc.SendStringToExecute("\x0003", true, false, false);
            }// endif
          } //End using tr
        } // End db block
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// Prompts for an entity and zooms to it. Returns false only when the pick is not OK. Errors
    /// raised after the pick are shown in an alert dialog, and the method still returns true.
    /// </summary>
    public static bool SetTopViewToEntity(string sPrompt)
    {
      bool boReturn = true;
      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      // Get the entity
      PromptEntityOptions PEO = new PromptEntityOptions(sPrompt);
      // The pick happens before the lock is taken, unlike the other helpers.
      PromptEntityResult PER = ED.GetEntity(PEO);

      if (PER.Status != PromptStatus.OK)
      {
        return boReturn = false;
      }
      try
      {
        DocumentLock docLock = doc.LockDocument();
        using (docLock)
        {
          Database db = doc.Database;
          {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
              Entity E = (Entity)PER.ObjectId.GetObject(OpenMode.ForRead);
              // set the view to the extents of the entity
              SetTopViewToEntity(E);

              // Commit any changes
              transaction.Commit();
            }
          }
        }
      }
      catch (System.Exception eX)
      {
        Application.ShowAlertDialog(eX.ToString());
      }
      return boReturn;
    }//endmethod

    /// <summary>
    /// Fits the current view to the entity's extents, expressed in the current UCS.
    /// </summary>
    public static void SetTopViewToEntity(Entity e)
    {
      // Define reference to Editor
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ED = doc.Editor;
      
      // Create rectangle for set current view
      DocumentLock docLock = doc.LockDocument();
      using (docLock)
      {
        Database db = doc.Database;
        {
          using (Transaction transaction = db.TransactionManager.StartTransaction())
          {
            // Prepare min and max points of the rectangle
            Extents3d ext3d = e.GeometricExtents;
            // Extents are world coordinates. Mapping them through the inverse UCS matrix puts them
            // in the user's plane before taking X and Y. Only the Z part is dropped.
            ext3d.TransformBy(ED.CurrentUserCoordinateSystem.Inverse());
            Point2d minPt = new Point2d(ext3d.MinPoint.X, ext3d.MinPoint.Y);
            Point2d maxPt = new Point2d(ext3d.MaxPoint.X, ext3d.MaxPoint.Y);

            // Create ViewTableRecord instance and set it up
            ViewTableRecord vtr = new ViewTableRecord();
            // The center is the midpoint of the box. Min (0,0) and max (40,20) give center
            // (20,10), width 40 and height 20.
            vtr.CenterPoint = minPt + ((maxPt - minPt) / 2);
            // A zero-height or zero-width entity, such as a horizontal line, gives a zero view
            // dimension.
            vtr.Height = maxPt.Y - minPt.Y;
            vtr.Width = maxPt.X - minPt.X;

            // Call the SetCurrentView method
            ED.SetCurrentView(vtr);

            // Commit any changes
            transaction.Commit();
          }
        }
      }
    }//endmethod

    /// <summary>
    /// Passing an empty id array replaces the implied (pickfirst) selection with nothing, which
    /// deselects all objects.
    /// </summary>
    public static void ClearSelectionSet()
    {
      try
      {
        // Document storage area
        Document doc = Application.DocumentManager.MdiActiveDocument;
        DocumentLock docLock = doc.LockDocument();
        Editor ED = doc.Editor;
        using (docLock)
        {
          Database db = doc.Database;
          {
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
              // create an empty selection set
              ObjectId[] idArray = new ObjectId[0];
              // create blank selection set
              ED.SetImpliedSelection(idArray);
            }
          }
        }
      }
      catch (System.Exception eX)
      {
        Application.ShowAlertDialog(eX.ToString());
      }
    }//endmethod
    #endregion METHODS

  }//endclass
}//endnamespace
