/*
 * Flags enum in which each side is a separate bit, so sides combine: Left|Top is 3.
 */
using System;
namespace ZendaLio.Portable
{
    [Flags]
    public enum DirectionalConstraint
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
    }
}
