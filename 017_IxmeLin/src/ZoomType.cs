/*
 * Zoom choices: extents, one object or none; eZoomExtents is the default 0.
 */
namespace IxmeLin
{
  public enum ZoomType
  {
    eZoomExtents,
    eZoomObject,
    eZoomNone
  }
}
