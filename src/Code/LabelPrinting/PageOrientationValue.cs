/*
 * Defines the fixed set of page orientations, each pairing a display name with the WPF printing
 * orientation and with whether a paper size's base width and height must be swapped. The static
 * constructor builds both instances and the list that GetByName searches, so the list order
 * decides lookup order.
 */
using System;
using System.Collections.Generic;
using System.Printing;

namespace PelvaFen.Code.LabelPrinting
{
    public class PageOrientationValue
    {
        public static readonly IReadOnlyList<PageOrientationValue> AllOrientations;
        public static readonly PageOrientationValue Portrait;
        public static readonly PageOrientationValue Landscape;
        public static readonly PageOrientationValue Default;

        static PageOrientationValue()
        {
            Portrait = new PageOrientationValue("Portrait", PageOrientation.Portrait, false);
            Landscape = new PageOrientationValue("Landscape", PageOrientation.Landscape, true);
            AllOrientations = new List<PageOrientationValue>
            {
                Portrait,
                Landscape
            };

            Default = Portrait;
        }

        public PageOrientationValue(string name, PageOrientation orientation, bool shouldSwapDimensions)
        {
            Name = name;
            Orientation = orientation;
            ShouldSwapDimensions = shouldSwapDimensions;
        }

        public string Name { get; }

        public PageOrientation Orientation { get; }

        /// <summary>
        /// True only for Landscape, where PaperSizeWithOrientation reports the base height as the
        /// page width.
        /// </summary>
        public bool ShouldSwapDimensions { get; }

        public static PageOrientationValue GetByName(string pageOrientation)
        {
            foreach (var o in AllOrientations)
            {
                if (string.Equals(pageOrientation, o.Name, StringComparison.OrdinalIgnoreCase))
                    return o;
            }

            // No match, including a null name, yields null rather than Default, so callers must
            // handle an unknown stored name.
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
