// Stand-in for ComEngineLib.RCE_ERRCODE, the result codes of the COM settings engine and its plug-ins.
namespace ComEngineLib
{
    public enum RCE_ERRCODE
    {
        RCE_SUCCESS = 0,
        RCE_GEN_ERROR,
        RCE_NULL_PARAMETER,
        RCE_INVALID_OPERATION,
        RCE_INVALID_ENGINE_STATE,
        RCE_INVALID_FILE_HANDLE,
        RCE_INCORRECT_FILE_FORMAT,
        RCE_NO_MATCHING_FILE_FOUND,
        RCE_INVALID_SET,
        RCE_CREATE_SET_FOLDER_PERMISSION_ERROR,
        RCE_SET_FILE_COPY_FAILED,
        RCE_PARAMETER_NOT_AVAILABLE
    }
}
