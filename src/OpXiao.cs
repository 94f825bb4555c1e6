/*
 * Pulses this object's x and y scale between 0.9 and 1.1, about once a second. The scale resets to
 * 1 on Init and whenever the object is disabled.
 */
using UnityEngine;

/// <summary>
/// 改建按钮的提醒效果：启用时按钮缩放呼吸，禁用时复原。
/// </summary>
public class OpXiao : MonoBehaviour
{
    private float t;

    public void Init()
    {
        t = 0;
        transform.localScale = Vector3.one;
    }

    void Update()
    {
        t += Time.deltaTime;
        float s = 1 + 0.1f * Mathf.Sin(t * 6);
        transform.localScale = new Vector3(s, s, 1);
    }

    void OnDisable()
    {
        transform.localScale = Vector3.one;
    }
}
