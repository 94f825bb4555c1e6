using UnityEngine;

/// <summary>
/// 建造模式相机：istrue 时相机由建造界面控制(MainPanelCtrl.BuildPanel 打开，BtnTrue 关闭)。
/// </summary>
public class ScaleAndMove : MonoBehaviour
{
    public bool istrue;
}
