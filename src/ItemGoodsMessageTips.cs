using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class ItemGoodsMessageTips : MonoSingleton<ItemGoodsMessageTips>
{

    private Text message;

    private string contentStr;

    private int shownCount;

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
        // Each call schedules its own clear 2.1 s later; a clear whose tip was followed by a newer
        // one leaves the newer one shown.
        int shown = ++shownCount;
        this.Delay(2.1f, () => { if (shown == shownCount) message.text = string.Empty; });
    }

    public void SetContentStrValue(string tipMessage)
    {
        ContentStr = tipMessage;
    }

}
