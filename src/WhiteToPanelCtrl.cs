/*
 * Debug panel that grants an item: it takes an id and an amount from two input fields, stops with
 * a log message on empty text or an amount below 1, then calls Tools.PlayerGatherTWO.
 */
using UnityEngine;
using UnityEngine.UI;
public class WhiteToPanelCtrl : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;
    public void Init()
    {
        WhiteToPanelmanager = this.gameObject.GetComponent<WhiteToPanelManager>();
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }

    public void EnterBtn()
    {
        if(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text == "")
        {
            Debug.Log("Id不能为空");
            return;
        }
        if (WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text == "")
        {
            Debug.Log("数量不能为空");
            return;
        }
        // int.Parse throws a FormatException for text that isn't a whole number, so that input
        // ends in an exception instead of a log message.
        if (int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text) < 1)
        {
            Debug.Log("数量不能小于1");
            return;
        }

        Tools.PlayerGatherTWO(int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text), int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text));
    }

    
}
