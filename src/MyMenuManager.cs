/*
 * Declares a scene-wide singleton component with no behaviour of its own.
 */
using UnityEngine;
using QFramework;

public class MyMenuManager : MonoSingleton<MyMenuManager>
{

}
