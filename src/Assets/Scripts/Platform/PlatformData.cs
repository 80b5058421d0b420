/// <summary>
/// Holds each channel's review flag and version code, filled by JsonUtility from the config that
/// PlatformManager downloads.
/// </summary>
public class PlatformData {
    public bool oppo_check;
    public int oppo_version_code;
    public bool mi_check;
    public int mi_version_code;
    public bool vivo_check;
    public int vivo_version_code;
    public bool g3839_check;
    public int g3839_version_code;
    public bool huawei_check;
    public int huawei_version_code;
}
