// Stands in for Unity's UnityEngine.Color: holds the four channels, no colour maths.
namespace UnityEngine;

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    /// <summary>
    /// Unlike Unity, no fixed three decimals.
    /// </summary>
    public override string ToString()
    {
        return $"RGBA({r}, {g}, {b}, {a})";
    }
}
