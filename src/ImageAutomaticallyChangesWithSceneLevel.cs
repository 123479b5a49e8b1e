/*
 * Assigns this object's SpriteRenderer one sprite from the serialized array, chosen once at Start
 * by MyTool's scene-level helper.
 */
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

public class ImageAutomaticallyChangesWithSceneLevel : MonoBehaviour
{

    public Sprite[] spreites;


    private SpriteRenderer sr;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        sr.sprite = MyTool.GetSpriteWithCurrentSceneLevelAndMaxLevelRate(spreites);
    }
}
