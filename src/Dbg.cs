using UnityEngine;

/// <summary>
/// Debug log in a colour; the colours are the LogColor hex strings (no leading '#').
/// </summary>
public static class Dbg
{
    public static void Log(string msg, string hexColor = LogColor.WHITE)
    {
        Debug.Log("<color=#" + hexColor + ">" + msg + "</color>");
    }
}
