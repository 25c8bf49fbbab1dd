// Stands in for the platform SDK bridge OP_ADBaseRechargeMgr (operator sign-in, recharge/billing,
// URL opening, sharing, quitting and device ids of the phone). Nothing here reaches a real SDK:
// sign-in signs in the account named by SignInAccount, billing answers unpaid, the rest logs.
using System;
using System.Reflection;
using UnityEngine;

public class OP_ADBaseRechargeMgr
{
    // The account the sign-in stand-in signs in; the start program sets it from its own setting
    // (by default the environment variable DH_ACCOUNT).
    public static string SignInAccount = Environment.GetEnvironmentVariable("DH_ACCOUNT");

    // Billing answers unpaid: nothing is credited unless a test's own call sets this.
    public static bool RechargePaid = false;
    public static string LastRechargeBillNo;
    public static bool LastRechargeWasPaid;

    public static bool mHaveLoginedOPAccount = false;

    private static string mUserId = string.Empty;

    public static void Login()
    {
        if (string.IsNullOrEmpty(SignInAccount))
        {
            Debug.Log("OP_ADBaseRechargeMgr.Login: no account set, sign-in cancelled");
            return;
        }
        mUserId = SignInAccount;
        mHaveLoginedOPAccount = true;
        Debug.Log("OP_ADBaseRechargeMgr.Login: signed in " + mUserId);
        // The SDK tells the scripts that sign-in finished; the login window listens for this.
        Broadcast("LoginOpServerFin");
    }

    public static void Logout()
    {
        Debug.Log("OP_ADBaseRechargeMgr.Logout: " + mUserId);
        mHaveLoginedOPAccount = false;
        mUserId = string.Empty;
    }

    public static string GetUserId()
    {
        return mUserId;
    }

    public static string GetUserName()
    {
        return mUserId;
    }

    public static string GetGameKey()
    {
        return mHaveLoginedOPAccount ? "key-" + mUserId : string.Empty;
    }

    public static string GetImei()
    {
        return "000000000000000";
    }

    public static string GetMac()
    {
        return "02:00:00:00:00:00";
    }

    public static void EnterPlatformCenter()
    {
        Debug.Log("OP_ADBaseRechargeMgr.EnterPlatformCenter");
    }

    public static void ExitSDK()
    {
        Debug.Log("OP_ADBaseRechargeMgr.ExitSDK");
    }

    public static void ThirdPartyQuitGameQuery()
    {
        Debug.Log("OP_ADBaseRechargeMgr.ThirdPartyQuitGameQuery");
    }

    public static void OpenUrl(string url)
    {
        Debug.Log("OP_ADBaseRechargeMgr.OpenUrl: " + url);
    }

    public static void ShareToFaceBook(string url, string title, string caption, string iconUrl, string content)
    {
        Debug.Log("OP_ADBaseRechargeMgr.ShareToFaceBook: " + url + " " + title);
    }

    public static void AsyncRecharge(string billNo, string itemId, string serverId, string uid, string cid,
        string lv, string name, string version, string amount, string extra)
    {
        Debug.Log("OP_ADBaseRechargeMgr.AsyncRecharge: bill " + billNo + " item " + itemId + " amount " + amount
            + (RechargePaid ? " paid" : " unpaid"));
        LastRechargeBillNo = billNo;
        LastRechargeWasPaid = RechargePaid;
    }

    // The real bridge calls back into the scripts by name; the scripts' event bus is Messenger.
    private static void Broadcast(string eventName)
    {
        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type messenger = asm.GetType("Messenger");
            if (messenger != null)
            {
                MethodInfo broadcast = messenger.GetMethod("Broadcast", BindingFlags.Public | BindingFlags.Static,
                    null, new Type[] { typeof(string) }, null);
                if (broadcast != null)
                {
                    broadcast.Invoke(null, new object[] { eventName });
                    return;
                }
            }
        }
    }
}
