/*
 * Keeps a flag in step with the Button on the same GameObject: setting CanInteractive, directly or
 * through SetInteractive, writes the same value to Button.interactable. The Button is fetched in
 * Awake, so the flag should only be set after Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 控制按钮的可交互性脚本
/// </summary>
public class ButtonInteractiveCtrl : MonoBehaviour {

    //是否可互动性
    private bool canInteractive;
    public bool CanInteractive
    {
        get
        {
            return canInteractive;
        }
        set
        {
            canInteractive = value;
            if (value)
            {
                button.interactable = true;
            }
            else
            {
                button.interactable = false;
            }
        }
    }

    //按钮的引用
    private Button button;

    private void Awake()
    {
        button = GetComponent<Button>();
    }


    //设置可交互性
    public void SetInteractive(bool canInteractive)
    {
        CanInteractive = canInteractive;
    }
}
