// Stand-in for the rewarded-ad SDK's component `Example` on the Canvas. There is no ad service here: loading, showing
// and disposing show nothing and grant nothing. Only a test's own call to Watched() says that a shown ad was watched
// to the end; that calls the game's reward callback (Tools.AdReward), as the SDK's reward event would.
using UnityEngine;

public class Example : MonoBehaviour
{
    public bool Loaded;//已加载
    public bool Shown;//已展示

    public void LoadExpressRewardAd() { Loaded = true; }

    public void ShowExpressRewardAd() { Shown = Loaded; }

    public void DisposeAds() { Loaded = false; Shown = false; }

    /// <summary>The shown ad was watched to the end: the reward is granted once.</summary>
    public void Watched()
    {
        if (!Shown) return;
        Shown = false;
        Tools.AdReward();
    }
}
