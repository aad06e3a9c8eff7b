/*
 * Side kinds: point, line, chord arc, radial arc or side shot; ePoint is the default 0.
 */
namespace IxmeLin
{
  public enum SideType
  {
    ePoint,
    eLine,
    eChordArc,
    eRadialArc,
    eSideShot
  }
}
