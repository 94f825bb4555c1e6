/*
 * Builds the account detail panel when Init is called. It takes the AccoutDesPanelManager from the
 * same GameObject and looks up child widgets by hierarchy path. It then loads seven letter prefabs
 * from Resources, hooks button clicks to methods on the manager's AccoutDesPanelctrl, and finally
 * asks that controller to refresh. The order in Init matters, because EventBind reads both the
 * manager and the buttons that FindUI assigns. Fields that FindUI does not assign keep whatever
 * the Inspector set on them.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccoutDesPanelView : MonoBehaviour
{
    public AccoutDesPanelManager AccoutDesPanelmanager;

    //基础
    public Text Title;

    public Text Acc;
    public Text Name;
    public Text Lv;
    public Text Mw;
    public Text Cn;
    public Text Ch;
    public Text AccText;
    public Button NameText;
    public Text LvText;
    public Text MwText;
    public Text CnText;
    public Text ChText;
    public Button IconBtn;
    public Button Weapon;
    public Button Pet;
    public Button Clothing;
    public Button Mount;
    public Button Instrument;
    public Button BackBtn;
    public Button Accessories;
    public GameObject Content;
    public GameObject FriendItem;//好友
    public Text Fname;//好友名称
    public Text Fxin;//心情
    public Text Fguan;//好感度
    public Text Fexp;//经验
    public Text FTips;//最好友信息

    public GameObject Xh;

    public GameObject Xxa;//信纸
    public GameObject Xxb;//信纸
    public GameObject Xxc;//信纸
    public GameObject Xxd;//信纸
    public GameObject Xxe;//信纸
    public GameObject Xxf;//信纸
    public GameObject Xxg;//信纸
    public Text Hao;
    public Text Tj;

    public void Init()
    {
        // GetComponent gives null when no AccoutDesPanelManager sits on this GameObject, and the
        // listener binding and Refresh below would then throw a NullReferenceException.
        AccoutDesPanelmanager = this.gameObject.GetComponent<AccoutDesPanelManager>();
        FindUI();
        EventBind();
        // Refresh runs only after lookup and binding, so the panel is fully wired the first time
        // the controller updates it.
        AccoutDesPanelmanager.AccoutDesPanelctrl.Refresh();
    }

    /// <summary>
    /// Only Title, Hao, Tj, BackBtn, IconBtn, the Weapon, Pet, Mount and Instrument buttons, the letter prefabs and Xh are assigned here; the other fields
    /// are not set in this method.
    /// </summary>
    public void FindUI()
    {
        //找到基础
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Hao = transform.Find("Bg/Image/Hao").GetComponent<Text>();
        Tj = transform.Find("Bg/Image/Tj").GetComponent<Text>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        IconBtn = transform.Find("Bg/Image/IconBtn").GetComponent<Button>();
        Weapon = transform.Find("Bg/Image/Weapon").GetComponent<Button>();
        Pet = transform.Find("Bg/Image/Pet").GetComponent<Button>();
        Mount = transform.Find("Bg/Image/Mount").GetComponent<Button>();
        Instrument = transform.Find("Bg/Image/Instrument").GetComponent<Button>();

        // These are prefab assets, not scene instances; Resources.Load returns null for a missing
        // path, and the as cast also yields null if the asset is not a GameObject.
        this.Xxa = Resources.Load("Xkxa") as GameObject;
        this.Xxb = Resources.Load("Xkxb") as GameObject;
        this.Xxc = Resources.Load("Xkxc") as GameObject;
        this.Xxd = Resources.Load("Xkxd") as GameObject;
        this.Xxe = Resources.Load("Xkxe") as GameObject;
        this.Xxf = Resources.Load("Xkxf") as GameObject;
        this.Xxg = Resources.Load("Xkxg") as GameObject;
        //好友位置
        this.Xh = transform.Find("Bg/Image/Star/Viewport/Content").gameObject;
    }

    public void EventBind()
    {
        //返回
        BackBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Back);
        IconBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.IconBtn);
        //换装：武器 宠物 坐骑 工具
        Weapon.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Weapon);
        Pet.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Pet);
        Mount.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Mount);
        Instrument.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Instrument);
    }

}
