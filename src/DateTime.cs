/*
 * Drives the on-screen clock and the score-report times. The date and time label is refreshed
 * every 10 seconds, the start day and date are filled once, and a coroutine rewrites two
 * running-time labels every second from a counter that Update grows each frame. Every clock time
 * shown is UTC.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System;

public class DateTime : MonoBehaviour
{
    string date;
    string time;
    float deltaTime = 0.0f;
    DateTime lastChecked;
    TimeSpan timeCounter;

    public TextMeshProUGUI dateTimeUGUI;
    public TextMeshProUGUI startDayUGUI;
    public TextMeshProUGUI startDateUGUI;
    public TextMeshProUGUI imgRunTimeUGUI;
    public TextMeshProUGUI teamRunTimeUGUI;
    public TextMeshProUGUI reportGeneratedUGUI;

    void Start()
    {
        InvokeRepeating("UpdateDateTime", 0.1f, 10f); //updates dateTime every 10 seconds
        UpdateStartDate();

        timeCounter = new TimeSpan(1);
        StartCoroutine(CalcAndDisplay());
    }

    void Update()
    {
        // Time.deltaTime is scaled time, so the running-time counter slows or stops with
        // Time.timeScale.
        deltaTime += Time.deltaTime;
    }

    void FixedUpdate()
    {
    }

    public void UpdateReportGeneratedTime()
    {
        reportGeneratedUGUI.text = "<b>Report Generated At: " + System.DateTime.UtcNow.ToString("yyyy/M/d HH:mm:ss UTC");
    }

    public void UpdateStartDate()
    {
        startDayUGUI.text = System.DateTime.UtcNow.DayOfWeek.ToString();
        startDateUGUI.text = System.DateTime.UtcNow.Day.ToString();
    }

    public void UpdateDateTime()
    {
        time = System.DateTime.UtcNow.ToString("hh:mm tt<br>dd/MM/yyyy");
        dateTimeUGUI.text = time;
    }

    IEnumerator CalcAndDisplay()
    {
        bool bRun = true;
        while (bRun)
        {
            // For deltaTime 3725.4: sec = 5, min = 62 % 60 = 2 and hrs = 1, shown as 01:02:05.
            // Hours wrap back to 00 after 24.
            int sec = (int)(deltaTime % 60);
            int min = (int)(deltaTime / 60) % 60;
            int hrs = (int)(deltaTime / 3600) % 24;

            string timeString = string.Format("{0:00}:{1:00}:{2:00}", hrs, min, sec);

            imgRunTimeUGUI.text = "<b>Approximate Image Running Time: " + timeString;
            teamRunTimeUGUI.text = "<b>Approximate Team Running Time: " + timeString;
            yield return new WaitForSeconds(1f);
        }
    }
}
