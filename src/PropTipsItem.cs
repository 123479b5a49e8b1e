/*
 * A buff tip that shows a prop's icon and localized label, with a background that empties while a
 * named Timer of Consts.buffSaveTime runs; the tip destroys itself when the timer ends. Init finds
 * its child images by path and then maps the prop type to a language message id. OnDestroy deletes
 * the timer by name so a later tip can create a new one.
 */
using UnityEngine;
using valneza.com;
using Lean.Pool;
using UnityEngine.UI;
using DG.Tweening;
using QFramework.TimeExtend;
using UnityEngine.Rendering;
using UnityEngine.Playables;
using QFramework;

public class PropTipsItem : MonoBehaviour
{
    Image PropBGIconImage;
    Image PropIconImage;
    Text PropIconLabelMText;
    int ID;
    string TimerName;
    public void Init(MyPropBaseEnum type, Sprite sp, string timerName)
    {
        PropBGIconImage = transform.Find("TriangularBackground/PropBGIconImage").GetComponent<Image>();
        PropIconImage = transform.Find("TriangularBackground/PropBGIconImage/PropIconImage").GetComponent<Image>();
        PropIconLabelMText = transform.Find("TriangularBackground/PropIconLabelMText").GetComponent<Text>();

        // Null or any unlisted type keeps the previous ID, which is 0 on a first Init.
        switch (type)
        {
            case MyPropBaseEnum.BestBeatBack: ID = 238; break;
            case MyPropBaseEnum.WeakenThePlanet: ID = 239; break;
            case MyPropBaseEnum.TakingInTheMachine: ID = 240; break;
            case MyPropBaseEnum.ToReduceThePills: ID = 241; break;
            case MyPropBaseEnum.OpenFire: ID = 242; break;
            case MyPropBaseEnum.CallWingman: ID = 243; break;
            case MyPropBaseEnum.FilllnThePlayKing: ID = 244; break;
            case MyPropBaseEnum.NitrogenToAccelerate: ID = 259; break;
            case MyPropBaseEnum.GoldBullet: ID = 246; break;
            case MyPropBaseEnum.WeaponUpgrades: ID = 248; break;
        }
        PropIconLabelMText.text = ALLEVEX.Instance.ReturnLanguageMessage(ID);
        PropIconImage.sprite = sp;
        TimerName = timerName;
        // If a timer with this name already exists, none is added, so this tip gets no fill
        // updates and is not destroyed by a timer.
        if (!Timer.Exist(TimerName))
        {
            Timer.AddTimer(Consts.buffSaveTime, TimerName, true, true).OnUpdated((v) =>
            {

                // The fill is 1 minus v; for example, v of 0.25 leaves three quarters filled.
                PropBGIconImage.fillAmount = 1 - v;
            }).OnCompleted(() =>
            {
                Destroy(gameObject);
            });
        }

    }
    void OnDestroy()
    {
        Timer.DelTimer(TimerName);
    }

}
