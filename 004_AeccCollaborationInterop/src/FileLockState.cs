using System;
using System.Collections.Generic;
using AeccCollaborationUtils;

namespace AeccCollaborationInterop
{
    /// <summary>
    /// The lock state of a drawing that CloudCollaboration reports. The plug-ins read some of these
    /// states under names of their own; those names are the same values.
    /// </summary>
    public enum FileLockState
    {
        LocalFile,
        CloudNotLocked,
        CloudLockByMe,
        CloudLockByMeOnOtherLocation,
        CloudLockByOthers,
        CloudLockFail,
        CloudLockError,
        CloudUnLock,
        notLocked = CloudNotLocked,
        locked = CloudLockByMe,
        lockedByOther = CloudLockByOthers,
        cannotLockReference = CloudLockFail,
        lockedByMe = CloudUnLock,
        newLockCreated,
        cannotExtendExistedLock,
    }

    public class FileLockStateEventArgs : EventArgs
    {
        public FileLockStateEventArgs(string filePath, FileLockState state) : this(filePath, state, null, default(DateTime)) { }

        public FileLockStateEventArgs(string filePath, FileLockState state, string lockOwner, DateTime lockTime)
        {
            FilePath = filePath;
            State = state;
            LockOwner = lockOwner;
            LockTime = lockTime;
        }

        public string FilePath { get; }
        public FileLockState State { get; }
        public string LockOwner { get; }
        public DateTime LockTime { get; }
    }

    public class DesktopConnectorErrorArgs : EventArgs
    {
        public DesktopConnectorErrorArgs(ReturnCode availability) { Availablility = availability; }

        /// <summary>What the connector's availability check returned.</summary>
        public ReturnCode Availablility { get; }
    }

    public class CloudFileEventArgs : EventArgs
    {
        public CloudFileEventArgs(string filePath, List<string> relatedFiles)
        {
            FilePath = filePath;
            RelatedFiles = relatedFiles;
        }

        public string FilePath { get; }

        /// <summary>The drawing's reference files that lie in its related-data folder.</summary>
        public List<string> RelatedFiles { get; }
    }
}
