/*
 * Fills a detail view for one prop id from DataManager._Instance.prop. Init must run before
 * Refresh.
 */
using UnityEngine;

public class PropShowPanelCtrl : MonoBehaviour
{
    public PropShowPanelManager PropShowPanelmanager;

    public void Init()
    {
        PropShowPanelmanager = gameObject.GetComponent<PropShowPanelManager>();
    }

    /// <summary>
    /// The texts are cleared first, so an unknown id leaves them blank. The icon is not cleared and
    /// keeps its previous sprite. The first matching id wins.
    /// </summary>
    public void Refresh(int PropId)
    {
        PropShowPanelmanager.PropShowPanelview.Des.text = "";

        PropShowPanelmanager.PropShowPanelview.Name.text = "";

        PropShowPanelmanager.PropShowPanelview.Type.text = "";

        for (int i = 0; i < DataManager._Instance.prop.Count; i++)

        {
            if (DataManager._Instance.prop[i].Id == PropId)
            {
                PropShowPanelmanager.PropShowPanelview.Des.text = Tools.StrHin(DataManager._Instance.prop[i].ShowTX);

                PropShowPanelmanager.PropShowPanelview.Name.text = Tools.StrHin(DataManager._Instance.prop[i].NameTX);

                PropShowPanelmanager.PropShowPanelview.Type.text = Tools.StrHin(DataManager._Instance.prop[i].TipsTX);

                PropShowPanelmanager.PropShowPanelview.Icon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);

                return;
            }
        }
    }

    public void Back()

    {
        gameObject.SetActive(false);
    }
}
