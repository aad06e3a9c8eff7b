namespace IxmeLin
{
  /// <summary>
  /// Values are fixed explicitly; eIoMaxIndex becomes 12, the column count, so new columns belong
  /// before it.
  /// </summary>
  public enum NewTrv2IoCols
  {
    eIoSide=0, // Point or Line
    eIoAngle=1, // Angle
    eIoDistance=2, // Distance
    eIoLocation=3, // Location type
    eIoReverse=4, // Reverse Direction
    eIoRadialAngle=5, // Radial Angle
    eIoRadius=6, // Radius Length
    eIoDeltaAngle=7, // Delta Angle
    eIoArcLength=8, // Arc Length
    eIoPointNumOrName=9,
    eIoPointDescription=10,
    eIoTBD=11,
    eIoMaxIndex // used for indexing into arrays
  }
}
