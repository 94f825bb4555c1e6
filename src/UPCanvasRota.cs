/*
 * Keeps a speech bubble facing the camera and fades it out: each LateUpdate copies the main
 * camera's rotation and counts isTime down. Between 1.85 and 1 the texts are forced opaque white.
 * Below 1, text alpha is isTime and the black backgrounds get half that. At 0 or below the object
 * is destroyed.
 */
using UnityEngine;

public class UPCanvasRota : MonoBehaviour
{
    public float isTime=2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        this.gameObject.transform.rotation = Camera.main.transform.rotation;
        if (isTime > 0)
        {
            isTime -= Time.deltaTime;
            // Example: at isTime 0.5 the text alpha is 0.5 and the backgrounds 0.25.
            if (isTime < 1)
            {
                UnityEngine.Color backColor = new Color(0,0,0,isTime/2);
                UnityEngine.Color textColor = new Color(1,1,1,isTime);
                this.gameObject.transform.Find("NBack").GetComponent<UnityEngine.UI.Image>().color = backColor;
                this.gameObject.transform.Find("DBack").GetComponent<UnityEngine.UI.Image>().color = backColor;
                this.gameObject.transform.Find("NBack/NameShow").GetComponent<UnityEngine.UI.Text>().color = textColor;
                this.gameObject.transform.Find("DBack/Dialogue").GetComponent<UnityEngine.UI.Text>().color = textColor;
            }
            else if(isTime < 1.85f)
            {
                // During the first 0.15 s, while isTime is above 1.85, the colors stay as the
                // prefab set them.
                this.gameObject.transform.Find("NBack/NameShow").GetComponent<UnityEngine.UI.Text>().color = new Color(1f,1f,1f,1f);
                this.gameObject.transform.Find("DBack/Dialogue").GetComponent<UnityEngine.UI.Text>().color = new Color(1f,1f,1f,1f);
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
