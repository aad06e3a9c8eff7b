using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.UiCogo
{
    public class CogoTransientDrawer
    {
        /// <summary>
        /// Given an angle from a line, determine rotation angle of text associated with the line.
        /// </summary>
        private static double GetTextRotationFromLineAngle(double angle)
        {
            // Let's give it a buffer of 110 degrees = 1.9198621771937625 rads
            // so text is flipped for angles between 110 and 290 degrees
            double angleBuffer = 1.9198621771937625;

            // Flips the text for line angles strictly between 110 and 290 degrees so it never
            // reads upside down; a 180 degree line gets 360 degrees.
            if (angle > angleBuffer && angle < Math.PI + angleBuffer)
            {
                return angle + Math.PI;
            }
            else
            {
                return angle;
            }
        }

        /// <summary>
        /// Create MText transient to denote a label on a line. 
        /// Transient is not added to the database.
        /// </summary>
        public static MText CreateTransientLabelOfLine(Line aLine, string sContents, Color colorFromStyle, double? txtHeightFromStyle)
        {
            MText retText = new MText();

            //Midpoint of the line
            Point3d start = aLine.StartPoint;
            Point3d end = aLine.EndPoint;
            // Half of the start-to-end vector added to the start; (0,0) to (10,4) gives (5,2).
            Point3d mid = start + (start.GetVectorTo(end) / 2);

            //Set location and text
            retText.Location = mid;
            retText.Contents = sContents;

            //Text Height
            try
            {
                if (txtHeightFromStyle.HasValue)
                {
                    retText.TextHeight = txtHeightFromStyle.Value;
                }
                else
                {
                    // A style height always wins; the derived height is used only when the style
                    // gives none.
                    SetMtextHeight(retText, aLine.Length);
                }
            }
            catch (Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }

            //set color
            try
            {
                // A null style colour falls back to white.
                retText.Color = (colorFromStyle != null) ? colorFromStyle : Color.FromRgb(255, 255, 255);
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
            }

            //set rotation
            retText.Rotation = GetTextRotationFromLineAngle(aLine.Angle);

            //set text attachment
            retText.Attachment = AttachmentPoint.MiddleCenter;
                    
            return retText;
        }

        /// <summary>
        /// Set the height of the MText based on an assigned height, based on the annotation size scale,
        /// and based on the line length. With the height set, we then determine if the line is too short
        /// for the text. If it is, the height is scaled down by the ratio of width of the text to the
        /// length of the line.
        /// </summary>
        public static void SetMtextHeight(MText text, double lineLength)
        {
            try
            {
                // A scale value of 0.02 gives a height of 5. If reading or converting the variable
                // throws, the earlier height stays.
                text.TextHeight = 0.1 / Convert.ToDouble(Application.GetSystemVariable("CANNOSCALEVALUE"));
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
            }

            try
            {
                double txtWidth = text.ActualWidth;
                // The text may take at most 75% of the line. A 4-unit line allows 3 units, so text
                // 5 wide has its height scaled by 0.6, on the basis that width shrinks in
                // proportion to height.
                double lineLen = lineLength * 0.75;
                if (lineLen.LessThan(txtWidth))
                {
                    text.TextHeight *= lineLen / txtWidth;
                }
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
            }
        }
    }
}
