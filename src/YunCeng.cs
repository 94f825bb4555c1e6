/*
 * Shows or hides its own GameObject by activating or deactivating it.
 */
using UnityEngine;

/// <summary>
/// 云层：拉远镜头时显示(Init)，拉近时隐藏(Over)。
/// </summary>
public class YunCeng : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
    }

    public void Over()
    {
        gameObject.SetActive(false);
    }
}
