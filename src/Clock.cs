using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
    [HideInInspector]
    public int TotalTime = 0;
    //时间组件
    private Text TimeText;
    int mumite;
    int second;
    void Awake()
    {
        TimeText = GetComponent<Text>();
    }

    /// <summary>
    /// This loop never ends, so the caller has to stop the coroutine. It waits a full second first,
    /// so the first value shown is 1.
    /// </summary>
    public IEnumerator StartTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            TotalTime++;
            //显示到屏幕上
            TimeText.text = "Time:" + TotalTime;

            //拆分出分
            mumite = TotalTime / 60;

            //拆分出秒
            second = TotalTime % 60;

            // Minutes and seconds under ten get a leading zero, so 65 s shows 01:05 and 605 s shows 10:05.
            if (second >= 10)
            {
                TimeText.text = mumite.ToString("00") + ":" + second;
            }
            else
            {
                TimeText.text = mumite.ToString("00") + ":0" + second;
            }


        }
    }
}
