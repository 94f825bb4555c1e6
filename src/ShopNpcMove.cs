using UnityEngine;

/// <summary>
/// 店里的顾客(ShopDeal.ZmNpc 生成)：isGoods 为有需求，shopid 为所在店(shopinn)，也是其动作按钮组。
/// </summary>
public class ShopNpcMove : MonoBehaviour
{
    public bool isGoods;
    public int shopid;
}
