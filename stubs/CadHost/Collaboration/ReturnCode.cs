// Stand-in of the collaboration utilities that the host shares with its plug-ins: the result codes of
// the file-sync connector and of the cloud services. The success names are one value.
namespace AeccCollaborationUtils
{
    public enum ReturnCode
    {
        Undefined = -1,
        Success = 0,
        Successful = Success,
        SUCCESS = Success,
        UNKNOWN = 1,
        PARAMETER_ERROR,
        DesktopConnectorNeedLogin,
        DesktopConnectorServiceDisabled,
        DesktopConnectorNoNetwork,
        DesktopConnectorIncompatible,
        DesktopConnectorMinClientVersionUnreached,
        DesktopConnectorSharepointFolderOverLengthLimit,
        DesktopConnectorSharepointFileOverLengthLimit,
        DESKTOPCONNECTOR_NOT_INSTALLED,
        DESKTOPCONNECTOR_NOT_RUNNING,
        DESKTOPCONNECTOR_UPDATE_AVAILABLE,
        DESKTOPCONNECTOR_VERSION_TOO_LOW,
        pathWithoutWriteAccess,
        cannotMoveBakcupFiles,
        cannotDeleteBakcupFiles,
        setProjectFailed,
    }
}
