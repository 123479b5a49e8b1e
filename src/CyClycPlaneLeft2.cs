/*
 * Lets this object damage anything tagged Enemy along the line between itself and the player's
 * assistant weapon plane, while that weapon can draw its line. It also shifts its circular path by
 * 5.32 units each time a circle ends. Its damage is copied from the weapon every fixed step.
 */
using UnityEngine;
using valneza.com;
using System;
using SimpleInputNamespace;
using DG.Tweening;
using UniRx;
using Lean.Pool;

public class CyClycPlaneLeft2 : MonoBehaviour
{
    RadiationMonitoring2D radiationMonitoring2;
    AssistantLigatureWeapon assistantLigatureWeapon;
    Object2DCricleMove Object2DCricleMove;
    bool isShiftedRight;
    void Start()
    {
        Object2DCricleMove = GetComponent<Object2DCricleMove>();
        Object2DCricleMove.CricleEnd += () =>
        {
            // Alternates on every circle end: the first end moves the path right and the next
            // moves it back, so the path swaps between two places.
            isShiftedRight = !isShiftedRight;
            if (isShiftedRight)
            {
                Object2DCricleMove.InitPos += new Vector2(5.32f, 0);
                Object2DCricleMove.Offset += new Vector2(5.32f, 0);
            }
            else
            {
                Object2DCricleMove.InitPos -= new Vector2(5.32f, 0);
                Object2DCricleMove.Offset -= new Vector2(5.32f, 0);
            }
        };
        assistantLigatureWeapon = GameObject.FindWithTag("MyPlayer").GetComponentInChildren<AssistantLigatureWeapon>();
        radiationMonitoring2 = GetComponent<RadiationMonitoring2D>();
        radiationMonitoring2.Init("Enemy", assistantLigatureWeapon.AssistantDemage);
    }

    private void FixedUpdate()
    {
        if (assistantLigatureWeapon.CanDrawLine.Value.Equals(true))
        {
            // The probe is aimed from this object toward cyclycPlane, with a length equal to the
            // distance between them.
            radiationMonitoring2.dir = assistantLigatureWeapon.cyclycPlane.position - transform.position;
            radiationMonitoring2.distance = Vector2.Distance(assistantLigatureWeapon.cyclycPlane.position, transform.position);
            radiationMonitoring2.RadiationMonitoring();
        }
        // Runs even while the line is off, so a changed AssistantDemage is picked up without
        // calling Init again.
        radiationMonitoring2.Demage = assistantLigatureWeapon.AssistantDemage;
    }
}
