using UnityEngine;
using System;

public class OfflineMgr : MonoBehaviour
{
    /// <summary>
    /// Only the pause side writes the timestamp, so offline time is measured from the last time the
    /// app went to the background.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)  //退出
        {
            // ToBinary keeps the DateTime kind, so FromBinary below restores the same value from
            // the stored string.
            PlayerPrefs.SetString("lastOffline", UnbiasedTime.Ins.Now().ToBinary().ToString());
        }
    }

    void OnApplicationQuit()
    {

    }

    //获取离线时间
    public double GetOfflineTime()  //获得秒数
    {
        // With no stored key the default is now, so a first run yields no offline time; a
        // non-numeric string throws FormatException.
        long offlineBinary = Convert.ToInt64(PlayerPrefs.GetString("lastOffline", UnbiasedTime.Ins.Now().ToBinary().ToString()));

        var offlineTime = DateTime.FromBinary(offlineBinary);

        var now = UnbiasedTime.Ins.Now();  //当前时间 

        return (now - offlineTime).TotalSeconds;
    }
}
