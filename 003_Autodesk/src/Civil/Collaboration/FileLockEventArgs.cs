/*
 * Immutable pair of a file path and a lock flag, both set by the constructor.
 */
namespace Autodesk.Civil.Collaboration
{
  public class FileLockEventArgs
  {
    public FileLockEventArgs(string filePath, bool isLocked)
    {
      FilePath = filePath;     
      LockStatus = isLocked;
    }

    public string FilePath { get; }
    public bool LockStatus { get; }
  }
}
