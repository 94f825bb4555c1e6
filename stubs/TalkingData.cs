// Stand-in for the TalkingData analytics SDK (TalkingDataGA, TDGAMission, TDGAVirtualCurrency): only the members the game
// calls; nothing is sent anywhere, each call writes one log line and the game goes on.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Assets.Resources.Scripts.TalkingData.SDK
{
}

public static class TalkingDataGA
{
    /// <summary>A stable id of this machine (machine and user name hashed).</summary>
    public static string GetDeviceId()
    {
        byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
        return Convert.ToHexString(hash, 0, 8);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { Debug.Log("TDGAMission.OnBegin " + missionId); }
    public static void OnCompleted(string missionId) { Debug.Log("TDGAMission.OnCompleted " + missionId); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TDGAVirtualCurrency.OnChargeRequest " + orderId + " " + iapId);
    }
}
