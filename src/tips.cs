/*
 * Shows a hint for a timed period: 4 s after Start the Text found on this object or below it gets
 * a new message, and 3 s later the whole object is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class tips : MonoBehaviour
{
    private Text text;
    void Awake()
    {
        text = gameObject.GetComponentInChildren<Text>();
    }
    void Start()
    {
        Invoke("ChangText", 4f);
    }
    public void ChangText()
    {
        text.text = "在停车点p点挂下P挡来完成游戏";
        Invoke("over", 3f);
    }
    public void over()
    {
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
