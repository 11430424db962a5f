// Stand-in for the HSBColor helper script: a colour as hue, saturation, brightness and alpha, each 0 to 1.
using UnityEngine;

public struct HSBColor {
    public float h, s, b, a;

    public Color ToColor() {
        // The hue picks one of six sectors of the colour wheel; within it one channel rises or falls.
        float sector = (h % 1f + 1f) % 1f * 6f;
        int i = (int)sector;
        float f = sector - i;
        float p = b * (1f - s);
        float q = b * (1f - s * f);
        float t = b * (1f - s * (1f - f));
        switch (i) {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            default: return new Color(b, p, q, a);
        }
    }
}
