/*
 * Assigns a sprite to either a UI Image or a SpriteRenderer on the same GameObject, picking the
 * sprite from a SpriteKind value. That value is set in the Inspector or through the
 * CurrentSpriteKind property. Start and every assignment of CurrentSpriteKind call UpdateUI, which
 * fetches the target component according to isUI, resets its tint to white, then switches on the
 * kind to load a named sprite from the factory returned by ALLEVEXFactorys.GetAssetFactory. Most
 * kinds act only in UI mode; PhysicalPower and the ship kinds act in both modes, and BigBG acts
 * only in renderer mode, drawing from the lists field instead of the factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自动设置UI
/// </summary>
public class AutoLoadSprite : MonoBehaviour
{
    /// <summary>
    /// Candidate sprites read only by the BigBG kind in renderer mode; one is picked at random on
    /// each UpdateUI run with that kind, so it must hold at least one sprite for that case.
    /// </summary>
    public List<Sprite> lists;
    /// <summary>
    /// Backing field for CurrentSpriteKind; it is public so the Inspector can set the starting
    /// kind, but writing it directly skips the UpdateUI refresh that the property setter performs.
    /// </summary>
    public   SpriteKind currentSpriteKind;
    /// <summary>
    /// Chooses the target component: true means the Image on this GameObject, false its
    /// SpriteRenderer. UpdateUI reads it on every call, so changing it takes effect at the next
    /// refresh.
    /// </summary>
    public bool isUI=true;
   
    public SpriteKind CurrentSpriteKind
    {
        get { return currentSpriteKind;}
        // Assigning the kind refreshes the sprite immediately, even when the new value equals the
        // old one.
        set
        {
            currentSpriteKind = value;
            UpdateUI();
        }
    }

    /// <summary>
    /// Applies the kind chosen in the Inspector once, when the component starts.
    /// </summary>
    void Start()
    {
        UpdateUI();
    }
    /// <summary>
    /// Only the field matching isUI is assigned by UpdateUI; the other keeps whatever it held
    /// before. SetSprite reads these fields without fetching, so it depends on UpdateUI having run
    /// at least once in the same mode.
    /// </summary>
    Image image ;
    SpriteRenderer sr;
    public void UpdateUI()
    {
        // The component is fetched again on every call, from this GameObject only and not from
        // children, so the Image or SpriteRenderer for the chosen mode must be present here.
        if (isUI)
        {
            image = GetComponent<Image>();
            // The tint is reset before the switch, so even kinds that load nothing in this mode
            // end up untinted.
            image.color=Color.white;
        }
        else
        {
            sr = GetComponent<SpriteRenderer>();
            sr.color = Color.white;
        }
        // The property getter returns the field with no side effects, so the switch sees the value
        // the setter has just stored.
        switch (CurrentSpriteKind)
        {
            // BigBG is the only kind whose sprite comes from the lists field rather than the asset
            // factory, and it changes nothing in UI mode.
            case SpriteKind.BigBG:
                if (!isUI)
                {
                    // Random.Range with integer arguments excludes the upper bound, so with three
                    // sprites the index is 0, 1 or 2, covering every entry.
                    sr.sprite = lists[UnityEngine.Random.Range(0, lists.Count)];
                }
                break;
            // In renderer mode this case, like the other UI-only cases below, leaves the previous
            // sprite in place, and only the white tint from above takes effect.
            case SpriteKind.GoldCoin:
                if (isUI)
                {
                    // Each branch asks GetAssetFactory for the factory again and loads by name;
                    // nothing is cached in this class, so every refresh repeats the lookup.
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("starCoinWhiteLight");
                }
                break;
            // One of the kinds that loads the same sprite name into whichever component isUI
            // selected.
            case SpriteKind.PhysicalPower:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("icon_energy");
                }
                else
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("icon_energy");
                }
                break;
            case SpriteKind.Diamond:      
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("gem3");
                }
                break;
            case SpriteKind.ExchangeCoinPanelBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("UI board Medium stone");
                }
                // Sliced keeps the sprite's border regions at a fixed size while the middle
                // stretches, so the panel background can fill any rectangle.
                image.type = Image.Type.Sliced;
                break;
            case SpriteKind.ExchangeCoinPanelTitle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("IRONY TITLE  empty");
                }
                image.type = Image.Type.Sliced;
                break;
            // Loads the same sprite name as ExchangeCoinPanelBG, but keeps whatever Image type the
            // component already had, because no sliced setting follows here.
            case SpriteKind.ExchangeCoinPanelExchangeButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("UI board Medium stone");
                }
                break;
            case SpriteKind.ExchangeCoinPanelAddButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("BlueCirclePlus");
                }
                break;
            case SpriteKind.ExchangeCoinPanelCostButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("BlueCircleMinus");
                }
                break;
            case SpriteKind.Set:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("Gear");
                }
                break;
            // ClickGetBG, MaxLevelTryBG, ClickGetBG2, LuckAwardBG, TipBox1, TipBox2 and both
            // weapon logos all load the same sprite name, each through its own case with an
            // identical body.
            case SpriteKind.ClickGetBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.MaxLevelTryBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.TipAddLevel:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("double-arrow-up");
                }
                break;
            case SpriteKind.FreeAndVedio:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("GreenSquareVideocamera");
                }
                break;
            case SpriteKind.ClickGetBG2:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.LuckAwardBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.TipBox1:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.TipBox2:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.ChangeArrowIcon:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("ArrowDown");
                }
                break;
            // Uses the same plus-circle sprite as ExchangeCoinPanelAddButtonBG.
            case SpriteKind.MainSceneOpenExchangePanelButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("BlueCirclePlus");
                }
                break;
            case SpriteKind.CurrentLevelBGImag:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("SinglePlacementTile");
                }
                break;
            // The top and bottom item backgrounds both take the small board sprite and keep their
            // existing Image type.
            case SpriteKind.ExchangeCoinPanelItemTopBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("UI board Small  stone");
                }
                break;
            case SpriteKind.ExchangeCoinPanelItemBottomBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("UI board Small  stone");
                }
                break;
            case SpriteKind.MainWeaponLogo:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            case SpriteKind.AssistantWeaponLogo:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("blue_button12");
                }
                break;
            // Toggle kinds also set the sprite on a child named Checkmark, so the Image must have
            // such a child carrying an Image component. The parent gets the background sprite and
            // the Checkmark child gets the second sprite.
            case SpriteKind.AudioToggle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("panelInset_blue");
                    image.transform.Find("Checkmark").GetComponent<Image>().sprite =
                        ALLEVEXFactorys.GetAssetFactory().LoadSprite("Music");
                }
                break;
            case SpriteKind.SharkeToggle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("panelInset_blue");
                    image.transform.Find("Checkmark").GetComponent<Image>().sprite =
                        ALLEVEXFactorys.GetAssetFactory().LoadSprite("Vibration");

                }
                break;
            // The weapon and earnings toggles pair a button sprite on the parent with its pressed
            // variant on the Checkmark child.
            case SpriteKind.MainWeaponToggle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_beige");
                    image.transform.Find("Checkmark").GetComponent<Image>().sprite =
                        ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_beige_pressed");
                }
                break;
            case SpriteKind.AssistantWeaponToggle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_blue");
                    image.transform.Find("Checkmark").GetComponent<Image>().sprite =
                        ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_blue_pressed");

                }
                break;
            case SpriteKind.EarningsToggle:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_brown");
                    image.transform.Find("Checkmark").GetComponent<Image>().sprite =
                        ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_brown_pressed");
                }
                break;
            case SpriteKind.LuckButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_brown");
                }
                break;
            case SpriteKind.SomeTipBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_brown");
                }
                break;
            case SpriteKind.ResurgenceButtonBG:
                if (isUI)
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("buttonLong_brown");
                }
                break;
            // The ship kinds below load the same sprite into either target, so a ship can be shown
            // both as a scene sprite and as a UI icon.
            case SpriteKind.MyPlayerPlane:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("playerShip1_red");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("playerShip1_red");
                    
                }
                break;
            case SpriteKind.AssistantRotatingWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("sampleShip3");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("sampleShip3");
                    
                }
                break;
            case SpriteKind.AssistantCandyWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_001");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_001");
                    
                }
                break;
            case SpriteKind.AssistantBombWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_002");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_002");
                    
                }
                break;
            case SpriteKind.AssistantLaserWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_003");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_003");

                }
                break;
            case SpriteKind.AssistantSwordWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_004");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_004");
                    
                }
                break;
            case SpriteKind.AssistantPushingBallWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_005");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_005");
                    
                }
                break;
            case SpriteKind.AssistantLigatureWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_006");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_006");
                    
                }
                break;
            case SpriteKind.AssistantTailAfterWeapons:
                if (!isUI)
                {
                    sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_007");

                }
                else
                {
                    image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite("spaceShips_007");
                    
                }
                break;
            // Any SpriteKind value without a case here throws, and the exception propagates out of
            // Start or out of the property setter that called UpdateUI.
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Loads a sprite by name into the target chosen by isUI without fetching any component, so
    /// image or sr must already have been assigned by an UpdateUI call in the same mode.
    /// </summary>
    void SetSprite(string spriteName)
    {
        if (!isUI)
        {
            sr.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite(spriteName);
        }
        else
        {
            image.sprite = ALLEVEXFactorys.GetAssetFactory().LoadSprite(spriteName);
        }
    }
}
