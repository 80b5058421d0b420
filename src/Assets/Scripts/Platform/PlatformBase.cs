/*
 * Is the do-nothing default for a platform channel: every ad, login and exit method is an empty
 * virtual for subclasses to override, and the flags and channel are fields they set. Init stores
 * the Java bridge and then calls InitAD, so an override of InitAD can already use ajo. ShowToast
 * and GetVersionCode call static methods on the bridge, and while it is null they do nothing or
 * return -1.
 */
using UnityEngine;

public class PlatformBase {
    protected AndroidJavaObject ajo;
    protected bool enableAD;
    protected bool enableTD;
    protected bool hasExit;
    protected string channel;

    public virtual void Init(AndroidJavaObject ajo)
    {
        this.ajo = ajo;
        InitAD();
    }

    public virtual void InitAD()
    {
    }

    public virtual void Login()
    {
    }

    public virtual void ShowBanner()
    {
    }

    public virtual void RemoveBannerAd()
    {
    }

    public virtual void RemoveInterstitialAd()
    {
    }

    public virtual void ShowInterstitial(int pos = 0)
    {
    }

    public virtual void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
    }

    public virtual void ShowOpenScreen()
    {
    }

    public virtual void ExitGame()
    {
    }

    public virtual bool IsHasExit()
    {
        return hasExit;
    }

    public virtual string GetChannel()
    {
        return channel;
    }

    public virtual bool IsEnableAD()
    {
        return enableAD;
    }

    public virtual void ShowToast(string msg)
    {
        if(ajo == null){
            return;
        }

        ajo.CallStatic("showToast", msg);
    }

    public virtual int GetVersionCode()
    {
        if(ajo == null){
            return -1;
        }

        return ajo.CallStatic<int>("getVersionCode");
    }
}
