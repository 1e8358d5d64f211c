/*
 * Declares two enums, one choosing to increase or decrease font size and one choosing the
 * direction of a text search.
 */
using System.Windows.Ink;
using System.Windows.Controls;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Windows;

using static PelvaFen.PrintShared;


namespace PelvaFen.Controls
{
    public enum FontSizeChange { Increase, Decrease }
    public enum TextSearchDirection { Forward, Backward };
}
