// Plain stand-in of the analytics (Google Analytics) logger: appends steps to a flow and writes it to the log; no server.
using UnityEngine;

public class GAEventLogger
{
    public static string TutorialFlow = "";
    public static string MainGameFlow = "";

    public static void AppendAndLogEvent(ref string flow, params string[] steps)
    {
        foreach (string step in steps)
        {
            flow = flow == "" ? step : flow + "/" + step;
        }
        Debug.Log("Flow: " + flow);
    }
}
