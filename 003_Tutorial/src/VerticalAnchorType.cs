/*
 * Flags for vertical anchoring: Stretch sets both the Top and Bottom bits (value 3), and Center is
 * zero, so it sets no bit.
 */
using System;

[Flags]
public enum VerticalAnchorType
{
    Center = 0,
    Top = 1 << 0,
    Bottom = 1 << 1,
    Stretch = Top | Bottom,
    TopStretched = 1 << 2,
}
