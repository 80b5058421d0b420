/*
 * Implements the PlatformMi channel: ad setup, rewarded video and exit are forwarded to static
 * calls on ajo after the base implementation runs.
 */
using UnityEngine;

public class PlatformMi : PlatformBase {
    public PlatformMi(){
        enableAD = true;
        enableTD = true;
        channel = "xiaomi";
    }

    public override void InitAD()
    {
        Debug.Log("initAD================1");
        base.InitAD();

        ajo.CallStatic("initAD");
        Debug.Log("initAD================2");
    }

    public override void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
        base.ShowVideoReward();

        if(ajo == null){
            return;
        }
        
        string _id = "0";
        int _adtype = 1;
        // Example: pos 3, id "9", type 0 gives "3_0_1_9_0", which is sent through showInterstitial
        // with ad type 1.
        string args = pos + "_" + _id + "_" + _adtype + "_" + id + "_" + type;

        ajo.CallStatic("showInterstitial", args);

        Debug.Log("ShowVideoReward args -----------------> " + args);
    }

    public override void ExitGame()
    {
        base.ExitGame();

        if(ajo == null){
            return;
        }

        ajo.CallStatic("exitGame");
    }
}
