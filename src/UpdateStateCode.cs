/// <summary>
/// Outcome of the resource update, read by ServerListDownload (-1 = none yet, so no code is -1).
/// </summary>
public enum UpdateStateCode
{
    Resource_Is_New = 0,
    Resource_Is_Updated,
    Cannot_Connect_Server,
    Address_Not_Match,
    Version_Info_Error,
    Resource_Download_Fail,
    UNDEFINED_ERROR,
}
