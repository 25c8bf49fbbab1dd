/*
 * Sends a message to the Unity console through Debug.Log.
 */
using UnityEngine;

public static class DHDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
