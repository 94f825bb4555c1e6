/*
 * The hint popup controller's only behaviour is timing its own close.
 */
using UnityEngine;

public class HintPanelCtrl : MonoBehaviour
{
    public HintPanelManager HintPanelmanager;

    public void Init()
    {
        HintPanelmanager = gameObject.GetComponent<HintPanelManager>();
    }

    //每次显示，约2秒后自动关闭
    void OnEnable()
    {
        // Cancelling first stops an earlier pending close from cutting a reopened popup short.
        CancelInvoke("Back");
        Invoke("Back", 2f);
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }
}
