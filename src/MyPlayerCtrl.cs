/*
 * Moves the player by swipe deltas, clamps it to a rectangle and shares a per-frame moving flag
 * with ALLEVEX.
 */
using HedgehogTeam.EasyTouch;
using QFramework;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class MyPlayerCtrl : MonoBehaviour
{
    private float MoveSpeed;
    public BoolReactiveProperty IsMove = new BoolReactiveProperty(false);
    QuickSwipe quickSwipe;
    public float maxAbsX = 2.69f, maxAbsY = 4.85f;
    private void Awake()
    {
        quickSwipe = GetComponent<QuickSwipe>();
        MoveSpeed = 0.008f;
        
        quickSwipe.onSwipeAction.AddListener(sk =>
        {
            IsMove.Value = true;
            // Deltas are scaled by 0.008, so a 100-pixel swipe moves the ship 0.8 units. Then x
            // and y are clamped to ±maxAbsX and ±maxAbsY, and z is forced to 0.
            transform.position +=
                new Vector3(sk.deltaPosition.x, sk.deltaPosition.y, 0) * MoveSpeed;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x,-maxAbsX,maxAbsX),
                Mathf.Clamp(transform.position.y,-maxAbsY,maxAbsY),0);
        });
         
              
        ALLEVEX.Instance.SetIsMove(IsMove);
    }

    void Update()
    {
        //非游戏状态禁用交互（防止引导坑点，游戏结束暂时禁用键盘按键
        quickSwipe.enabled = MonoSingleton<GameLoop>.Instance.ReturnNowGameState() == GameState.GameFightState;
        // IsMove is cleared every frame and set again by each swipe callback, so it stays true
        // only while swipe events keep arriving.
        IsMove.Value = false;
    }
}
