/*
 * Drives one assistant weapon slot in the selection list; Init sets it up with the shared toggle
 * group and the slot index. Picking the slot saves it as the current assistant weapon and tints
 * its background. On the slot MainPanel marks as max level, picking it also plays an ad that turns
 * on the weapons manager's try mode. The isUnLock flag, set from outside, switches between a
 * greyed icon with a mask button and the plain icon, and the mask button reports the level needed
 * to unlock this slot. MainPanel's marked index also shows or hides the free tip box.
 */
using System;
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

public class AssistantWeaponOpenImage : MonoBehaviour, IMsgSender
{
    [HideInInspector]
    public Toggle selectToggle;
    
    private Image ImageBackground;

    private GameObject FreeTipBox;

    [HideInInspector] public BoolReactiveProperty isUnLock = new BoolReactiveProperty(false);

    private GameObject AssistantWeaponOpenMaskButton;

    private WeaponsManager WeaponsManager;

    private AutoLoadSprite AssistantAutoLoadSprite;

    private Transform Main;

    private Material Custom_BlackAndWhiteSprite;

    private Image ImageAssistant;
    
    public void Init(ToggleGroup group , int index)
    {
        // The grey material is applied to the main and assistant images while the slot is locked
        // and removed once it unlocks.
        Custom_BlackAndWhiteSprite = Resources.Load<Material>("Custom_BlackAndWhiteSprite");
        
        ImageBackground = transform.Find("AssistantWeaponOpenToggle/Background")
            .GetComponent<Image>();
        
        // The player object must carry the MyPlayer tag and a WeaponsManager component for this
        // lookup to succeed.
        WeaponsManager = GameObject.FindWithTag("MyPlayer").GetComponent<WeaponsManager>();
        
        FreeTipBox = transform.Find("FreeTipBoxOpenImage").gameObject;

        AssistantWeaponOpenMaskButton = transform.Find("AssistantWeaponOpenMaskButton").gameObject;
        
        selectToggle = transform.Find("AssistantWeaponOpenToggle")
            .GetComponent<Toggle>();
        
        Main = transform.Find("AssistantWeaponOpenToggle/Background/Main");
        
        ImageAssistant = Main.transform.Find("Assistant").GetComponent<Image>();

        AssistantAutoLoadSprite = transform.Find("AssistantWeaponOpenToggle/Background/Main/Assistant").GetComponent<AutoLoadSprite>();
        Main.GetComponent<AutoLoadSprite>().UpdateUI();
        AssistantAutoLoadSprite.UpdateUI();
        
        // Sharing one group across slots lets only one toggle be on at a time.
        selectToggle.group = group;
        // UniRx emits the current isOn on subscribe; the handler runs again only on the player's
        // own picks, because the saved selection below is restored without notifying it.
        selectToggle
            .OnValueChangedAsObservable()
            .Subscribe(isOn =>
            {
                if (isOn)
                {
                    ALLEVEX.Instance.PlaySound("siclone_extra_life");
                    MonoSingleton<MySaveManager>
                        .Instance
                        .GetSaveMapping()
                        .CurrentSelectAssistantWeapon.Value = index;
                    // Saving right after the write keeps the selection across sessions.
                    MonoSingleton<MySaveManager>
                        .Instance
                        .Save();

                    // When this slot is the one MainPanel marks, picking it starts an ad video,
                    // and try mode is turned on only inside the callback passed to PlayAdVideo.
                    if (index == MainPanel.Instance.AssistantWeaponIsMaxLevelSelectIndex.Value)
                    {
                        MonoSingleton<MySaveManager>
                            .Instance
                            .PlayAdVideo((() =>
                            {
                                WeaponsManager.TryMode.Value = true;
                            }));
                    }

                    ImageBackground.color = "#FF8C117F".HtmlStringToColor();
                }
                else
                {
                    ImageBackground.color = Color.black;
                }
            })
            .AddTo(this);

        // Only the saved index turns on, with the selected colour; the group switches the others off.
        if (index ==
            MonoSingleton<MySaveManager>.Instance.GetSaveMapping().CurrentSelectAssistantWeapon.Value)
        {
            selectToggle.SetIsOnWithoutNotify(true);
            ImageBackground.color = "#FF8C117F".HtmlStringToColor();
        }

        // The reactive index emits its current value on subscribe, so the tip box is correct from
        // the start; for index 2 and a marked index of 2 the box shows, and for any other marked
        // value it hides.
        MainPanel.Instance
            .AssistantWeaponIsMaxLevelSelectIndex
            .Subscribe(num =>
            {
                if (num == index)
                {
                    OpenFreeTipBox();
                }
                else
                {
                    CloseFreeTipBox();
                }
            })
            .AddTo(this);

        // isUnLock starts false, so every slot starts greyed with its mask button showing until
        // outside code sets it true.
        isUnLock
            .Subscribe(isUnLock => 
            {
                if (isUnLock)
                {
                    MainAndAssistantSpriteMaterialCtrl(false);
                    AssistantWeaponOpenMaskButton.Hide();
                }
                else
                {
                    MainAndAssistantSpriteMaterialCtrl(true);
                    AssistantWeaponOpenMaskButton.Show();
                }
            })
            .AddTo(this);

        AssistantWeaponOpenMaskButton.GetComponent<Button>().onClick.AddListener((() =>
        {
            // The message carries the unlock level stored at this slot's index in the level
            // manager's list.
            this.SendLogicMsg(Consts.SendPopTips, MonoSingleton<LevelManager>.Instance.GetLevelUnlockNum()[index].ToString(), 251);
        }));

        // Indexes 0 to 7 each pick one assistant sprite kind; any other index keeps whatever kind
        // the sprite loader already had.
        switch (index)
        {
            case 0:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantRotatingWeapons;
                break;

            case 1:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantCandyWeapons;
                break;

            case 2:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantBombWeapons;
                break;

            case 3:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantLaserWeapons;
                break;

            case 4:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantSwordWeapons;
                break;

            case 5:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantPushingBallWeapons;
                break;

            case 6:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantLigatureWeapons;
                break;

            case 7:
                AssistantAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantTailAfterWeapons;
                break;
        }
    }

    /// <summary>
    /// 关闭FreeTipBox的显示
    /// </summary>
    void CloseFreeTipBox()
    {
        FreeTipBox.Hide();
    }

    /// <summary>
    /// 开启FreeTipBox的显示
    /// </summary>
    void OpenFreeTipBox()
    {
        FreeTipBox.Show();
    }
    
    /// <summary>
    /// True puts the black-and-white material on both images; false sets it to null so they draw
    /// with Unity's default UI material.
    /// </summary>
    void MainAndAssistantSpriteMaterialCtrl(bool isUseMaterial)
    {
        if (isUseMaterial)
        {
            Main.GetComponent<Image>().material = Custom_BlackAndWhiteSprite;
            ImageAssistant.material = Custom_BlackAndWhiteSprite;
        }
        else
        {
            Main.GetComponent<Image>().material = null;
            ImageAssistant.material = null;
        }
    }
}
