/*
 * On every frame, writes the current local time to timeText as year-month-day
 * hours:minutes:seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public Text timeText;
    void Update()
    {
        timeText.text = System.DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");//2020-09-16 10:57:13
    }
}
