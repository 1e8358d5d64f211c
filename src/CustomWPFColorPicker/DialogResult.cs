/*
 * Dialog outcomes are declared as flags, with values 1 and 2 that can be combined bitwise.
 */
using System;

namespace CustomWPFColorPicker
{
    [Flags]
    public enum DialogResult { Ok = 1, Cancel = 2 };
}
