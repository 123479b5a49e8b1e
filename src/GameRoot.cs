/*
 * A MonoBehaviour component that declares no fields or methods of its own.
 */
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

public class GameRoot : MonoBehaviour
{
}
