// Stand-in for the Standard Assets' CrossPlatformInput, fed by the host.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager {
    static Dictionary<string, float> axes = new();
    static HashSet<string> buttonsDown = new();

    public static void SetAxis(string name, float value) { axes[name] = value; }
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static void SetButtonDown(string name) { buttonsDown.Add(name); }
    /// <summary>
    /// The first read consumes the press, unlike the real manager.
    /// </summary>
    public static bool GetButtonDown(string name) => buttonsDown.Remove(name);
}
