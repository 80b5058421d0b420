/*
 * Implements the PlatformOppo channel. Each game position maps to one of the fixed slot ids above,
 * and pos, slot, ad type, id and type are sent to the showInterstitial method on ajo as one
 * underscore-joined string. Interstitials use ad type 0 and zeros for the last two fields;
 * rewarded videos use ad type 1 and pass id and type through. The constructor also sets hasExit.
 */
using UnityEngine;

public class PlatformOppo : PlatformBase {

    /// <summary>
    /// Interstitial_Id_2 and Interstitial_Id_5 hold the same value, so positions 1 and 4 and the
    /// fallback all request one slot.
    /// </summary>
    private string Interstitial_Id_1 = "48093";
    private string Interstitial_Id_2 = "48098";
    private string Interstitial_Id_3 = "48094";
    private string Interstitial_Id_4 = "48095";
    private string Interstitial_Id_5 = "48098";
    private string VideoReward_Id_1 = "48089";
    private string VideoReward_Id_2 = "48091";
    private string VideoReward_Id_3 = "48092";
    private string VideoReward_Id_4 = "48090";

    public PlatformOppo(){
        enableAD = true;
        enableTD = true;
        hasExit = true;
        channel = "oppo";
    }

    public override void InitAD()
    {
        base.InitAD();

        if(ajo == null){
            return;
        }

        ajo.CallStatic("initAD");

        Debug.Log("initAD -----------------> ");
    }

    public override void RemoveInterstitialAd()
    {
        base.RemoveInterstitialAd();

        if(ajo == null){
            return;
        }

        ajo.CallStatic("removeInterstitialAd");
        Debug.Log("removeInterstitialAd -----------------> ");
    }

    public override void ShowInterstitial(int pos = 0)
    {
        base.ShowInterstitial(pos);

        if(ajo == null){
            return;
        }

        //1暂停界面
        string _id = Interstitial_Id_2;
        if(pos == 1){
            _id = Interstitial_Id_2;
        } else if(pos == 5){ // 换皮插屏
            _id = Interstitial_Id_4;
        } else if(pos == 3){ // 复活插屏
            _id = Interstitial_Id_3;
        } else if(pos == 4){ // 购买换皮插屏
            _id = Interstitial_Id_5;
        }else if(pos == 2){ // OPEN强插
            _id = Interstitial_Id_1;
        }

        int _adtype = 0;
        string args = pos + "_" + _id + "_" + _adtype + "_" + 0 + "_" + 0;

        ajo.CallStatic("showInterstitial", args);

        Debug.Log("ShowInterstitial args -----------------> " + args);
    }

    public override void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
        base.ShowVideoReward();

        if(ajo == null){
            return;
        }
        
        // Positions 0 and 2 and any unlisted value use VideoReward_Id_1. Example: pos 1, id "7",
        // type 2 sends "1_48091_1_7_2".
        var _id = VideoReward_Id_1;
        if(pos == 1) { // 战斗后3倍奖励
            _id = VideoReward_Id_2;
        }else if(pos == 4) { // 购买换皮
            _id = VideoReward_Id_4;
        }else if(pos == 2) { // 失败复活
            _id = VideoReward_Id_1;
        }else if(pos == 3) { // 解锁新皮肤
            _id = VideoReward_Id_3;
        }



        int _adtype = 1;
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
