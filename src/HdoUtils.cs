/*
 * Sends game debug messages to the log through one static helper.
 */
using UnityEngine;

public class HdoUtils
{
    public static void HdoDebugOut(string message)
    {
        Debug.Log(message);
    }
}
