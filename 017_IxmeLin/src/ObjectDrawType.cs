/*
 * Selects points and lines, points only or lines only; ePointsAndLines is the default 0.
 */
namespace IxmeLin
{
  public enum ObjectDrawType
  {
    ePointsAndLines,
    ePoints,
    eLines
  }
}
