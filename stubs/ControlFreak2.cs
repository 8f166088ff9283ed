// A plain stand-in for the ControlFreak2 input asset: axes the host sets, 0 when untouched.
using System.Collections.Generic;

namespace ControlFreak2;

public static class CF2Input
{
    public static readonly Dictionary<string, float> axes = new();

    public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);
}
