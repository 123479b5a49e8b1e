/*
 * On Awake, waits a configured delay, fades the panel's CanvasGroup to fully transparent, then
 * deactivates the panel and starts the "TownTheme" music.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;
using valneza.com;

public class MyComLogoPanel : MonoBehaviour
{
    CanvasGroup canvasGroup;

    private void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();

        this.Delay(Consts.ComLogoSaveTime, () =>
        {
            canvasGroup.DOFade(0, Consts.ComLogoFadeTime).OnComplete(() =>
            {
                gameObject.SetActive(false);
                MyAudioManager.Instance.PlayMusic("TownTheme");
            });
        });
    }

  
}
