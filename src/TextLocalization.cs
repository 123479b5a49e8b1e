using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextLocalization : MonoBehaviour
{
    public List<int> messageIDS;
    public int ID;

    public bool isRandomMode = false;
    private Text text;
    private string InsteadWord = "代替文本";

    /// <summary>
    /// The fixed ID is applied once in Awake; random mode instead picks again on every enable.
    /// </summary>
    private void Awake()
    {
        text = GetComponent<Text>();
        if (isRandomMode == false)
        {
            try
            {
                // Falls back to the placeholder text when ALLEVEX is missing or the lookup throws.
                if (ALLEVEX.Instance != null)
                {
                    text.text = ALLEVEX.Instance.ReturnLanguageMessage(ID);
                }
                else
                {
                    text.text = InsteadWord;
                }
            }
            catch (Exception)
            {
                text.text = InsteadWord;
            }
        }
    }

    void OnEnable()
    {
        if (isRandomMode == true)
        {
            // Needs a non-empty messageIDS and an existing ALLEVEX; unlike Awake, nothing here guards
            // against either.
            text.text = ALLEVEX.Instance.ReturnLanguageMessage(messageIDS[UnityEngine.Random.Range(0, messageIDS.Count)]);
        }
    }
}
