using UnityEngine;
using UnityEngine.UI;

public class Troot : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        UiManager._Instance.Troot = UiManager._Instance.Sroot;
        // Registers this object as the parent AdReb searches for rebuilt models by name.
        UiManager._Instance.Troot = this.gameObject;
    }
}
