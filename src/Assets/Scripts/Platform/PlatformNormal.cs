/*
 * Default channel for PlatformType.Normal and any unmatched channel id. Each ad override only runs
 * the base implementation, and ExitGame alone also calls exitGame on ajo when ajo is set.
 */
using UnityEngine;

public class PlatformNormal : PlatformBase {
    public override void InitAD()
    {
        base.InitAD();
    }

    public override void ShowBanner()
    {
        base.ShowBanner();
    }

    public override void ShowInterstitial(int pos = 0)
    {
        base.ShowInterstitial(pos);
    }

    public override void ShowVideoReward(int pos = 0, string id = "0", int type = 0)
    {
        base.ShowVideoReward();
    }

    public override void ShowOpenScreen()
    {
        base.ShowOpenScreen();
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
