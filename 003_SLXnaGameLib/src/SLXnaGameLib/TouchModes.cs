/*
 * Enumerates whether touch input is handled by Silverlight or by XNA.
 */
using System.Windows;
using System.Windows.Controls;

namespace SLXnaGameLib
{
    public enum TouchModes
    {
        Silverlight = 0,
        XNA = 1,
    };
}
