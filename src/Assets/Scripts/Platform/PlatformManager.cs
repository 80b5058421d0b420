/*
 * Creates one persistent manager that asks the Java helper class for the channel id and the ad
 * switch, picks the matching PlatformBase subclass and hands it the Java object through Init.
 * Start then downloads a JSON config, retrying on failure, and calls Login without waiting for the
 * download. Once the config parses, CheckShowVideoReward sets the static IsReview flag and,
 * outside review, shows the opening ads. Every public ad, exit and toast method forwards to the
 * chosen platform and does nothing if no platform was created.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour {
    public static bool AdEnable = true;
    public static int ShopAdCount;
    public static int SettingAdCount;
    public static int CancelReviveAdCount;
    public static PlatformManager Instance;
    /// <summary>
    /// 是第一次进入游戏
    /// </summary>    
    public static bool FirstGame = true;
    /// <summary>
    /// Starts true, so the game counts as in review until a config has loaded and
    /// CheckShowVideoReward clears the flag.
    /// </summary>
    public static bool IsReview = true;

    PlatformType CurType = PlatformType.Oppo;
    PlatformBase _platform;
    PlatformData _data;
    /// <summary>
    /// Counts failed config downloads; only the second failure logs an error.
    /// </summary>
    int _countTry = 0;
    string androidClass = "com.minigame.helper.SDKHelper";
    AndroidJavaObject _ajo;

    void Awake(){
        Instance = this;
        DontDestroyOnLoad(this);
        // Attaches the calling thread to the JVM before the Java helper object is created.
        AndroidJNI.AttachCurrentThread();
        Debug.Log("AndroidJavaObject androidClassName ================" + androidClass);
        _ajo = new AndroidJavaObject(androidClass);

        if(_ajo != null){
            // The int from getChannelId is cast straight to PlatformType, so it must match the
            // enum's numbering; values that match no case fall to the default PlatformNormal.
            CurType = (PlatformType)_ajo.CallStatic<int>("getChannelId");
            AdEnable = _ajo.CallStatic<bool>("getAdEnable");
            Debug.Log("PlatformManager.AdEnable ================" + AdEnable.ToString());
        }

        switch (CurType)
        {
            case PlatformType.Normal:
                _platform = new PlatformNormal();
                break;
            case PlatformType.Oppo:
                _platform = new PlatformOppo();
                break;
            case PlatformType.Vivo:
                _platform = new PlatformVivo();
                break;
            case PlatformType.G3839:
                _platform = new Platform3839();
                break;
            case PlatformType.Mi:
                _platform = new PlatformMi();
                break;
            case PlatformType.Huawei:
                _platform = new PlatformHuawei();
                break;
            default:
                _platform = new PlatformNormal();
                break;
        }

        // Runs inside Awake so the platform already has the Java object when Start calls Login.
        Init();
    }

    // Use this for initialization
    void Start () {  
        var url = "http://cdn.game-config.example/stickman_platform_config.json?id=" + GetRandomNum();
        StartCoroutine(LoadPlatformConfig(url));
        Login();
    }

    void Update(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            Debug.Log("KeyCode.Escape -------------------------> 触发");
            // Exit is only sent on channels whose IsHasExit returns true; on the others the back
            // key does nothing here.
            if(PlatformManager.Instance.IsHasExit()){
                Debug.Log("PlatformManager.Instance.ExitGame -------------------------> 调用");
                PlatformManager.Instance.ExitGame();
            }
        }
    }

    IEnumerator LoadPlatformConfig(string url)
    {
        PlatformData data = null;
        var www = new WWW(url);
        yield return www;

        if(www.isDone && string.IsNullOrEmpty(www.error))
        {
            try{
                // JsonUtility maps JSON keys to PlatformData's public fields by name; keys that
                // are missing leave their fields false or 0.
                data = JsonUtility.FromJson<PlatformData>(www.text);
                Debug.Log("Download platform config successed!");
            }catch(System.Exception e){
                Debug.LogError(e.Message);
            }

            if(data == null){
                Debug.LogWarning("Json content is empty or incorrect format");
                yield break;
            }

            _data = data;
            CheckShowVideoReward();
        }
        else
        {
            // The error is logged on the second failure only; every failure waits 0.3 s and starts
            // a new coroutine with the same URL, so retrying goes on until a download succeeds.
            if(_countTry == 1){
                Debug.LogError("Can't get json content from server");
            }
            _countTry++;
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(LoadPlatformConfig(url));
        }
    }

    void CheckShowVideoReward(){
        if(_data == null){
            return;
        }

        // Example: on PlatformType.Vivo with vivo_check true and vivo_version_code 12, an app
        // reporting version 12 stays in review while version 13 leaves it; with the check off, any
        // version leaves review. Normal and unmatched types keep check false and so leave review.
        var check = false;
        var versionCode = -1;
        switch (CurType)
        {
            case PlatformType.Oppo:
                check = _data.oppo_check;
                versionCode = _data.oppo_version_code;
                break;
            case PlatformType.Vivo:
                check = _data.vivo_check;
                versionCode = _data.vivo_version_code;
                break;
            case PlatformType.G3839:
                check = _data.g3839_check;
                versionCode = _data.g3839_version_code;
                break;
            case PlatformType.Mi:
                check = _data.mi_check;
                versionCode = _data.mi_version_code;
                break;
            case PlatformType.Huawei:
                check = _data.huawei_check;
                versionCode = _data.huawei_version_code;
                break;
            default:
                break;
        }

        if(check){
            if(versionCode == _platform.GetVersionCode()){
                IsReview = true;
            }else{
                IsReview = false;
            }
        }else{
            IsReview = false;
        }

        Debug.Log("IsReview -------------------- >" + IsReview.ToString());

        // Outside review and with ads enabled, the open-screen ad shows after every successful
        // config load. Interstitial position 1 shows only the first time, because FirstGame is
        // cleared right after it.
        if(!IsReview && AdEnable){
            Instance.ShowOpenScreen();
            if(FirstGame){
                Instance.ShowInterstitial(1);
                FirstGame = false;
            }
        }
    }

    public void Init()
    {
        if(_platform != null){
            _platform.Init(_ajo);
        }
    }

    public void Login()
    {
        if(_platform != null){
            _platform.Login();
        }
    }
    
    public void ShowBanner(float time = 0.1f)
    {
        if(_platform != null){
            _platform.ShowBanner();
        }
    }

    public void RemoveBannerAd(float time = 0.1f){
        if(_platform != null){
            _platform.RemoveBannerAd();
        }
    }

    public void RemoveInterstitialAd(float time = 0.1f)
    {
        if(_platform != null){
            _platform.RemoveInterstitialAd();
        }
    }

    public void ShowInterstitial(int pos = 0, float time = 0.1f)
    {
        if(_platform != null){
            Debug.Log("触发了插屏广告 -----------> " + pos);
            _platform.ShowInterstitial(pos);
        }
    }

    public void ShowVideoReward(int pos = 0, string id = "0", int type = 0, float time = 0.1f)
    {
        if(_platform != null){
            Debug.Log("触发了视频广告 -----------> " + pos);
            _platform.ShowVideoReward(pos, id, type);
        }
    }

    public void ShowOpenScreen(float time = 0.1f)
    {
        if(_platform != null){
            _platform.ShowOpenScreen();
        }
    }

    public void ExitGame()
    {
        if(_platform != null){
            _platform.ExitGame();
        }
    }

    public bool IsHasExit()
    {
        if(_platform != null){
            return _platform.IsHasExit();
        }
        return false;
    }

    public string GetChannel()
    {
        if(_platform != null){
            return _platform.GetChannel();
        }

        return string.Empty;
    }

    public bool IsEnableAD()
    {
        if(_platform != null){
            return _platform.IsEnableAD();
        }

        return false;
    }

    public void ShowToast(string msg)
    {
        if(_platform != null){
            _platform.ShowToast(msg);
        }
    }

    /// <summary>
    /// 视频广告回调
    /// </summary>
    /// <param name='args'>
    /// 广告类型
    /// 平台类型
    /// 状态
    /// 数据
    /// </param>
    public void VideoRewardCallback(string args){
        Debug.Log("android to unity args ----------> " + args);
        // Needs at least five underscore-separated parts: fewer throw IndexOutOfRangeException,
        // and a non-numeric first or fifth part makes int.Parse throw FormatException.
        string[] arg = args.Split('_');
        int _adtype = int.Parse(arg[0]);
        string _id = arg[3];
        int _type = int.Parse(arg[4]);
    }

    public string GetRandomNum() {
        // Random.Range with int bounds excludes the upper one, so the result is 1 to 9999; Start
        // appends it to the config URL.
        string _num = Random.Range(1, 10000).ToString();
        Debug.Log(_num);
        return _num;
    }
}
