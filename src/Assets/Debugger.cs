/*
 * Static logging front end over Unity's Debug console. Each public call must pass two gates: its
 * key must be in filters, and then the matching enable flag must be set. The plain Log, LogWarning
 * and LogError calls use the key "Default". When showMember is true, the message is first rendered
 * with AlsaRenJson; otherwise Unity formats the object itself.
 */
using System.Collections.Generic;
using UnityEngine;


public class Debugger
{

    /// <summary>
    /// All three levels start switched off, so nothing is logged until these flags are set.
    /// </summary>
    public static bool enableLog = false;
    public static bool enableLogWarning = false;
    public static bool enableLogError = false;
    /// <summary>
    /// The list starts empty, so even "Default" must be added before anything gets through.
    /// List.Contains makes the key match exact and case-sensitive.
    /// </summary>
    public static List<string> filters = new List<string>();
    public static string ObjectToString(object o)
    {
        return AlsaRenJson.Instance.ToJson(o);
    }

    public static void Log(object message, bool showMember = false)
    {
        LogAddKey("Default", message, showMember);
    }

    public static void LogAddKey(string key, object message, bool showMember = false)
    {
        // The key is checked first; the level flag is checked afterwards in Logger.
        if (!filters.Contains(key))
        {
            return;
        }
        Logger(message, showMember);
    }

    protected static void Logger(object message, bool showMember)
    {
        if (!enableLog)
        {
            return;
        }
        if (showMember)
        {
            // The rendered text lists the message's public properties and starts with the prefix
            // that ToJson adds.
            Debug.Log(ObjectToString(message));
        }
        else
        {
            Debug.Log(message);
        }
    }

    public static void LogWarning(object message, bool showMember = false)
    {
        LogWarningAddKey("Default",message, showMember);
    }

    public static void LogWarningAddKey(string key, object message, bool showMember = false)
    {
        if (!filters.Contains(key))
        {
            return;
        }
        LoggerWarning(message, showMember);
    }

    protected static void LoggerWarning(object message, bool showMember)
    {
        if (!enableLogWarning)
        {
            return;
        }
        if (showMember)
        {
            Debug.LogWarning(ObjectToString(message));
        }
        else
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message, bool showMember = false)
    {
        LogErrorAddKey("Default",message, showMember);
    }

    public static void LogErrorAddKey(string key, object message, bool showMember = false)
    {
        // Error logging is filtered by key in the same way as the other levels, so errors can be
        // silenced too.
        if (!filters.Contains(key))
        {
            return;
        }
        LoggerError(message, showMember);
    }

    protected static void LoggerError(object message, bool showMember)
    {
        if (!enableLogError)
        {
            return;
        }
        if (showMember)
        {
            Debug.LogError(ObjectToString(message));
        }
        else
        {
            Debug.LogError(message);
        }
    }
}
