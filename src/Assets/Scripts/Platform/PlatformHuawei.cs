/*
 * Implements the PlatformHuawei channel by forwarding ad setup, login, rewarded video and exit to
 * static methods on ajo. Each override runs the base implementation first and stops there when ajo
 * is null. The constructor joins five configuration strings into one underscore-separated login
 * argument, which Login passes on unchanged.
 */
using UnityEngine;

public class PlatformHuawei : PlatformBase {
    private string _loginArgs;

    public PlatformHuawei(){
        enableAD = true;
        enableTD = true;
        channel = "huawei";

        string _appID = "YOUR_APP_ID";
        string _token = "YOUR_TOKEN";
        string _cpID = "YOUR_CP_ID";
        string _cpPriKey = "YOUR_CP_PRIVATE_KEY";
        string _hwPriKey = "YOUR_HW_PUBLIC_KEY";

        // Joined in the order _appID, _token, _cpID, _cpPriKey, _hwPriKey; an underscore inside
        // any value would change how many parts the string splits into.
        _loginArgs = _appID + "_" + _token + "_" + _cpID + "_" + _cpPriKey + "_" + _hwPriKey;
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

    public override void Login()
    {
        base.Login();

        if(ajo == null){
            return;
        }

        Debug.Log("unity --> login args -----------------> ");
        ajo.CallStatic("login", _loginArgs);

        Debug.Log("login -----------------> ");
    }

    public override void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
        base.ShowVideoReward();

        if(ajo == null){
            return;
        }
        
        string _id = "0";
        int _adtype = 1;
        // Example: pos 2, id "5", type 1 gives "2_0_1_5_1"; the second field is always "0" and the
        // ad type is fixed at 1.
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
