using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class ItemGoodsMessageTips : MonoSingleton<ItemGoodsMessageTips>
{

    private Text message;

    private string contentStr;

    private string ContentStr
    {
        get { return contentStr; }
        set
        {
            contentStr = value;
            UpdateMessage();
        }
    }

    private void Awake()
    {
        message = GetComponent<Text>();
    }

    private void UpdateMessage()
    {
        message.text = contentStr;
        // Each call schedules its own clear 2.1 s later; earlier pending clears are not cancelled
        // and still fire.
        this.Delay(2.1f, () => { message.text = string.Empty; });
    }

    public void SetContentStrValue(string tipMessage)
    {
        ContentStr = tipMessage;
    }

}
