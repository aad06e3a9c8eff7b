/*
 * Orders 3D points lexicographically by X, then Y, then Z, returning at the first coordinate that
 * differs.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace ValbeMex.Managers
{
    class Point3dComp : IComparer<Point3d>
    {
        #region IComparer<Point3d> Members

        public int Compare(Point3d pt1, Point3d pt2)
        {
            for (int i = 0; i < 3; i++)
            {
                // Coordinates are compared exactly, with no tolerance, so points differing only by
                // rounding are not equal.
                if (pt1[i] < pt2[i])
                    return -1;
                else if (pt1[i] > pt2[i])
                    return 1;
            }

            return 0;
        }
        #endregion
    }
}
