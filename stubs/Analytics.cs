// Stand-in for the analytics plugin: it prints the event it would send. Nothing leaves the machine.
using UnityEngine;

public class Analytics
{
    public static readonly Analytics gua = new Analytics();

    public void sendEventHit(string category, string action, string label, int value) =>
        Debug.Log($"Analytics: event {category}/{action} label {label ?? "none"} value {value}");
}
