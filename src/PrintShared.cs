/*
 * Holds shared print settings: a class for printer margins and the largest drawable extent, the
 * names of layout options, and paper orientation and size names as strings.
 */
using System;
using System.IO.Packaging;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using PelvaFen.Code;

namespace PelvaFen
{
    public class PrintShared
    {
        /// <summary>
        /// Plain field holder with no logic; nothing in this class sets or checks the values.
        /// </summary>
        public class PrintProperties
        {
            // printer margins
            public double left;
            public double top;
            public double right;
            public double bottom;

            // max opportunity to draw
            public double max_x;
            public double max_y;
        }

        // option enums

        public enum PrintOptionEnum
        {
            /// <summary>
            /// By default, enum values count up from 0 in declaration order, so reordering these
            /// members changes the number of each one.
            /// </summary>
            Arrange_Rect_Margin_Left,
            Arrange_Rect_Margin_Top,
            Arrange_Rect_Margin_Right,
            Arrange_Rect_Margin_Bottom,
            UseLayoutRounding,
            BitmapScalingMode,
            VisualBrush,
            Label_Margin_Right,
            Label_Margin_Bottom
        };

        public const string PaperOrientation_Portrait = "Portrait";
        public const string PaperOrientation_Landscape = "Landscape";

        /// <summary>
        /// Names are plain strings that include their spaces and brackets, as in "Half Letter" and
        /// "B4 (JIS)".
        /// </summary>
        public const string PaperSize_USL = "Letter";
        public const string PaperSize_HL = "Half Letter";
        public const string PaperSize_LEG = "Legal";

        public const string PaperSize_A3 = "A3";
        public const string PaperSize_A4 = "A4";
        public const string PaperSize_A5 = "A5";
        public const string PaperSize_A6 = "A6";

        public const string PaperSize_B4JIS = "B4 (JIS)";
        public const string PaperSize_B5JIS = "B5 (JIS)";
        public const string PaperSize_B6JIS = "B6 (JIS)";

        public const string PaperSize_HAGA6 = "Hagaki";    
     }
}
