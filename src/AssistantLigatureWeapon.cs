/*
 * Ligature assistant weapon that on a repeating cycle shows a three-point line from itself through
 * two tagged planes and damages enemies along the first segment. A timer in LateUpdateItem turns
 * CanDrawLine on for half of CD. That property toggles the LineRenderer, enables the damage ray in
 * FixedUpdate and lets DrawLine refresh the line points each frame. Start calls Init(CD), which
 * binds CanFire to the parent's MyPlayerCtrl.IsMove.
 */
using UnityEngine;
using DG.Tweening;
using QFramework;
using UniRx;
using System;

/// <summary>
/// 连结
/// </summary>
public class AssistantLigatureWeapon : IWeapon
{
    private float CD = 7f;
    [HideInInspector]public Transform cyclycPlane;
    private Transform cyclycPlane2;
    private float selfTimer;
    private RadiationMonitoring2D radiationMonitoring2;
    private LineRenderer lineRenderer;
    public BoolReactiveProperty CanDrawLine;
    void Awake()
    {
        WeaponID = 6;
        lineRenderer = GetComponent<LineRenderer>();
        radiationMonitoring2 = GetComponent<RadiationMonitoring2D>();
        // The ray targets the Enemy tag. Its damage is copied again every fixed step below because
        // AssistantDemage changes with the prop flags.
        radiationMonitoring2.Init("Enemy",AssistantDemage);

        CanDrawLine = new BoolReactiveProperty(false);
        CanDrawLine.Subscribe(CanDrawLine => {
            if (CanDrawLine)
                lineRenderer.enabled = true;   
            else
                lineRenderer.enabled = false;        
        }).AddTo(this);
    }

    void Start()
    {
        Init(CD);
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        
        if(CanDrawLine.Value.Equals(true))
        {
            // Aims the ray from this weapon at the second plane, with a length equal to their
            // distance, so only that segment deals damage.
            radiationMonitoring2.dir = cyclycPlane2.position - transform.position;
            radiationMonitoring2.distance = Vector2.Distance(cyclycPlane2.position, transform.position);
            radiationMonitoring2.RadiationMonitoring();
        }

        radiationMonitoring2.Demage = AssistantDemage;
    }

    void DrawLine()
    {
        if (cyclycPlane == null)
        {
            cyclycPlane = GameObject.FindWithTag("CyClycPlane").GetComponent<Transform>();
        }

        if (cyclycPlane2 == null)
        {
            cyclycPlane2 = GameObject.FindWithTag("CyClycPlane2").GetComponent<Transform>();
        }

        // Index 2 requires the LineRenderer to hold at least three positions: weapon, second
        // plane, first plane.
        lineRenderer.SetPosition(0,transform.position);
        lineRenderer.SetPosition(1,cyclycPlane2.position);
        lineRenderer.SetPosition(2,cyclycPlane.position);
    }


    void ResetFunction()
    {
        CanDrawLine.Value = true;
        this.Delay(CD/2,()=>{
            CanDrawLine.Value = false;
        });
    }

    public override void WeaponFire()
    {

    }

    public override void LateUpdateItem()
    {
        if (CanFire.Value.Equals(true))
        {         
            // selfTimer starts at 0, drops below zero on the first frame and is set to exactly CD,
            // so the next frame matches and calls ResetFunction. With CD 7 the line shows for 3.5
            // seconds about every 7 seconds.
            if (selfTimer == CD)
            {
                ResetFunction();
            }

            selfTimer -= Time.deltaTime;
            if (selfTimer < 0)
            {
                selfTimer = CD;
            }

        }

        if(CanDrawLine.Value.Equals(true))
        {
            DrawLine();
        }
    }
}
