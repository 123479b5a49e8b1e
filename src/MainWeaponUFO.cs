/*
 * Orbits this object around its parent at 200 degrees per second about the z axis, and each frame
 * moves the sibling named UFO onto it.
 */
using UnityEngine;

public class MainWeaponUFO : MonoBehaviour
{
    Transform myPlayer;
    Transform UFO;
    private void Awake()
    {
        myPlayer = transform.parent.gameObject.GetComponent<Transform>();
        UFO = transform.parent.Find("UFO").GetComponent<Transform>();
    }
    void Update()
    {
        transform.RotateAround(myPlayer.position, new Vector3(0, 0, 1), 200 * Time.deltaTime);
        UFO.transform.position = transform.position;
    }
}
