/*
 * Keeps only the currently selected assistant weapon type visible under this object. Awake gathers
 * each type's child components, finds the two tagged planes, sets five slot offsets and derives
 * how many strength levels add one copy. Changes to TryMode call ShowCurrentSelectAssistantWeapon,
 * which resubscribes to the saved selection. Each selection shows the matching group through Show
 * and hides every other group, and selection 6 also turns on the two planes.
 */
using UnityEngine;
using DG.Tweening;
using valneza.com;
using UniRx;
using Component = UnityEngine.Component;

public class WeaponsManager : MonoBehaviour
{
    /// <summary>
    /// When true, Show activates every copy regardless of strength level.
    /// </summary>
    [HideInInspector]
    public BoolReactiveProperty TryMode = new BoolReactiveProperty(false);

    AssistantRotatingWeapon[] AssistantRotatingWeapons;
    AssistantCandyWeapon[] AssistantCandyWeapons;
    AssistantBombWeapon[] AssistantBombWeapons;
    AssistantLaserWeapon[] AssistantLaserWeapons;
    AssistantSwordWeapon[] AssistantSwordWeapons;
    AssistantPushingBallWeapon[] AssistantPushingBallWeapons;
    AssistantLigatureWeapon[] AssistantLigatureWeapons;
    AssistantTailAfterWeapon[] AssistantTailAfterWeapons;
    GameObject cycleplane1;//旋转平面子物体1
    GameObject cycleplane2;//旋转平面子物体2

    /// <summary>
    /// Five slots: centre, lower left, lower right, far right and far left, each 0.5 apart.
    /// </summary>
    Vector3[] childAssistantWeaponPos;

    float childAssistantWeaponPosXOffset = 0.5f;
    float childAssistantWeaponPosYOffset = 0.5f;

    int HowManyLevelPlusOneAssistanWeapon;
    System.IDisposable selectSubscription;

    void Awake()
    {
        childAssistantWeaponPos = new Vector3[]
        {
        new Vector3(0,0),
        new Vector3(-childAssistantWeaponPosXOffset, -childAssistantWeaponPosYOffset),
        new Vector3(childAssistantWeaponPosXOffset, -childAssistantWeaponPosYOffset),
        new Vector3(childAssistantWeaponPosXOffset * 2,0),
        new Vector3(-childAssistantWeaponPosXOffset * 2,0),
        };
        AssistantRotatingWeapons = GetComponentsInChildren<AssistantRotatingWeapon>();
        AssistantCandyWeapons = GetComponentsInChildren<AssistantCandyWeapon>();
        AssistantBombWeapons = GetComponentsInChildren<AssistantBombWeapon>();
        AssistantLaserWeapons = GetComponentsInChildren<AssistantLaserWeapon>();
        AssistantSwordWeapons = GetComponentsInChildren<AssistantSwordWeapon>();
        AssistantPushingBallWeapons = GetComponentsInChildren<AssistantPushingBallWeapon>();
        AssistantLigatureWeapons = GetComponentsInChildren<AssistantLigatureWeapon>();
        AssistantTailAfterWeapons = GetComponentsInChildren<AssistantTailAfterWeapon>();

        cycleplane1 = GameObject.FindWithTag("CyClycPlane");
        cycleplane2 = GameObject.FindWithTag("CyClycPlane2");

        // Integer division. This must come out at least 1, meaning AssistantStrengthWeapon of 5 or
        // more, or the division in Show throws.
        HowManyLevelPlusOneAssistanWeapon = Consts.AssistantStrengthWeapon / childAssistantWeaponPos.Length;

        // Every TryMode change calls ShowCurrentSelectAssistantWeapon, which replaces the
        // subscription to CurrentSelectAssistantWeapon.
        TryMode.Subscribe(_ => ShowCurrentSelectAssistantWeapon()).AddTo(this);
    }

    public void ShowCurrentSelectAssistantWeapon()
    {
        // Disposing first leaves exactly one live subscription, so earlier ones cannot keep
        // toggling weapons after a TryMode change.
        selectSubscription?.Dispose();
        selectSubscription = MySaveManager.Instance.SaveMapping.CurrentSelectAssistantWeapon.Subscribe(indexNum =>
        {
            // Each switch is independent: the matching group is shown and all the others are
            // hidden. A value outside 0–7 hides everything and turns both planes off.
            switch (indexNum)
            {
                case 0: Show(AssistantRotatingWeapons, indexNum); break;
                default: Hide(AssistantRotatingWeapons); break;
            }
            switch (indexNum)
            {
                case 1: Show(AssistantCandyWeapons, indexNum); break;
                default: Hide(AssistantCandyWeapons); break;
            }
            switch (indexNum)
            {
                case 2: Show(AssistantBombWeapons, indexNum); break;
                default: Hide(AssistantBombWeapons); break;
            }
            switch (indexNum)
            {
                case 3: Show(AssistantLaserWeapons, indexNum); break;
                default: Hide(AssistantLaserWeapons); break;
            }
            switch (indexNum)
            {
                case 4: Show(AssistantSwordWeapons, indexNum); break;
                default: Hide(AssistantSwordWeapons); break;
            }
            switch (indexNum)
            {
                case 5: Show(AssistantPushingBallWeapons, indexNum); break;
                default: Hide(AssistantPushingBallWeapons); break;
            }
            switch (indexNum)
            {
                case 6:
                    Show(AssistantLigatureWeapons, indexNum);
                    cycleplane1.SetActive(true);
                    cycleplane2.SetActive(true);
                    break;
                default:
                    Hide(AssistantLigatureWeapons);
                    cycleplane1.SetActive(false);
                    cycleplane2.SetActive(false);
                    break;
            }
            switch (indexNum)
            {
                case 7: Show(AssistantTailAfterWeapons, indexNum); break;
                default: Hide(AssistantTailAfterWeapons); break;
            }
        }).AddTo(this);
    }
    
    void Show(IWeapon[] weapons, int index)
    {
        // If each extra copy needs 10 levels, StrengthLv 25 gives (24)/10 = 2, so copies 0, 1 and
        // 2 are shown. StrengthLv 1 shows only copy 0.
        int totalLevelToSpawn = (MySaveManager.Instance.GetSaveMapping().assistantWeapons[index].StrengthLv.Value - 1) / HowManyLevelPlusOneAssistanWeapon;
        for (int i = 0; i < weapons.Length; i++)
        {
            if(TryMode.Value)
                WeaponSet(weapons, i);
            else if (i <= totalLevelToSpawn)
                WeaponSet(weapons, i);
            else
                ((Component)weapons[i]).gameObject.SetActive(false);
        }
        // Runs once after all copies are placed. It calls ResetRuleThing on the same name string
        // that WeaponSet passes to GetRuleThing.
        ResetPos();
    }

    void WeaponSet(IWeapon[] weapons, int i)
    {
        ((Component)weapons[i]).gameObject.SetActive(true);
        // Copy 0 is scaled to 0.35, copy 5 to 0.14 and all others to 0.24. Rotation is then
        // cleared and the position is taken from the slot table, keyed on this object's name.
        if (i == 0)
            ((Component)weapons[i]).gameObject.transform.localScale = Vector3.one * 0.35f;
        else if (i == 5)
            ((Component)weapons[i]).gameObject.transform.localScale = Vector3.one * 0.14f;
        else
            ((Component)weapons[i]).gameObject.transform.localScale = Vector3.one * 0.24f;
        ((Component)weapons[i]).gameObject.transform.localRotation = Quaternion.identity;
        ((Component)weapons[i]).gameObject.transform.localPosition = childAssistantWeaponPos.GetRuleThing(gameObject.name);
    }

    void Hide(IWeapon[] weapons)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            ((Component)weapons[i]).gameObject.SetActive(false);
        }
    }

    public Vector3 GetFiveOffsetPos(int index)
    {
        // Valid indexes are 0–4. Any other index throws.
        return childAssistantWeaponPos[index];
    }
    public void ResetPos()
    {
        gameObject.name.ResetRuleThing();
    }
}
