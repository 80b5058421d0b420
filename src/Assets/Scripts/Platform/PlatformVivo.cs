/*
 * Implements the PlatformVivo channel: banners use BannerId through showBanner and removeBannerAd,
 * while interstitials and rewarded videos both go through showInterstitial on ajo, each with one
 * fixed slot id. Every override runs the base implementation first and stops when ajo is null. The
 * constructor also sets hasExit.
 */
using UnityEngine;

public class PlatformVivo : PlatformBase {
    private string Interstitial_Id_1 = "44959";// OPEN 强插
    private string Interstitial_Id_2 = "44958";//退出
    private string BannerId = "42483";// 横幅广告

    public PlatformVivo(){
        enableAD = true;
        enableTD = true;
        hasExit = true;
        channel = "vivo";
    }

    public override void InitAD()
    {
        base.InitAD();

        if(ajo == null){
            Debug.Log("ajo -----------------> null");
            return;
        }

        ajo.CallStatic("initAD");
        Debug.Log("initAD -----------------> ");
    }

    public override void ShowBanner()
    {
        base.ShowBanner();

        if(ajo == null){
            return;
        }

        // BannerId is passed on its own, not in the underscore-joined format the other calls use.
        ajo.CallStatic("showBanner", BannerId);
        Debug.Log("showBanner BannerId -----------------> " + BannerId);
    }

    public override void ShowInterstitial(int pos = 0)
    {
        base.ShowInterstitial(pos);

        if(ajo == null){
            return;
        }

        { //退出
            // Every position gets Interstitial_Id_2, and pos only appears in the first field.
            // Example: pos 3 sends "3_44958_0_0_0".
            string _id = Interstitial_Id_2;
            int _adtype = 0;
            string args = pos + "_" + _id + "_" + _adtype + "_" + 0 + "_" + 0;
            ajo.CallStatic("showInterstitial", args);
            Debug.Log("ShowInterstitial args -----------------> " + args);
        }
    }

    public override void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
        base.ShowVideoReward();

        if(ajo == null){
            return;
        }
        
        // Always Interstitial_Id_1, whatever pos is. Example: pos 2, id "4", type 1 sends
        // "2_44959_1_4_1".
        string _id = Interstitial_Id_1;
        int _adtype = 1;
        string args = pos + "_" + _id + "_" + _adtype + "_" + id + "_" + type;

        ajo.CallStatic("showInterstitial", args);

        Debug.Log("ShowVideoReward args -----------------> " + args);
    }

    public override void RemoveBannerAd()
    {
        base.RemoveBannerAd();

        if(ajo == null){
            return;
        }

        ajo.CallStatic("removeBannerAd");
        Debug.Log("RemoveBannerAd -----------------> ");
    }

    public override void ExitGame()
    {
        base.ExitGame();
        if(ajo == null){
            return;
        }

        ajo.CallStatic("exitGame");
        Debug.Log("ExitGame -----------------> ");
    }
}
