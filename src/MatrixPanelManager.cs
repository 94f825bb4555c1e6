/*
 * Adds the instructor panel's controller and view to this GameObject, then initializes the
 * controller before the view.
 */
using UnityEngine;

public class MatrixPanelManager : MonoBehaviour
{
    public MatrixPanelView MatrixPanelview;
    public MatrixPanelCtrl MatrixPanelctrl;

    //初始化
    public void Init()
    {
        MatrixPanelctrl = gameObject.AddComponent<MatrixPanelCtrl>();
        MatrixPanelview = gameObject.AddComponent<MatrixPanelView>();
        MatrixPanelctrl.Init();
        MatrixPanelview.Init();
    }
}
