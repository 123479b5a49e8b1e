/*
 * Spins this transform around Z while IsAuto is set, stepping rotateZ by rotateSpeed degrees per
 * frame and wrapping it within 0 to 360.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoRotate2 : MonoBehaviour
{
    public bool IsAuto = false;
    public bool isAnticlockwise = true;
    [SerializeField] public float rotateSpeed = 4;

    private float rotateZ = 180;
	// Update is called once per frame
	void Update ()
    {
        if (IsAuto)
        {
            updatesAnimation();
      
        }
            
    }

    //时钟方向旋转
    public void updatesAnimation()
    {
        // The current angle is applied before it is stepped, so the first frame shows 180 degrees;
        // with speed 4 the next frame shows 184.
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotateZ));
        if (isAnticlockwise)
        {
            rotateZ += rotateSpeed;
            if (rotateZ > 360)
                rotateZ = 0;
        }
        else
        {
            rotateZ -= rotateSpeed;
            if (rotateZ < 0)
                rotateZ = 360;
        }
    }
}
