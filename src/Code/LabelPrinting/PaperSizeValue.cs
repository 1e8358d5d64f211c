/*
 * Catalogues the paper sizes offered for label pages, each with a display name, a WPF media size
 * name and its portrait width and height in millimetres. The static constructor creates every
 * size, collects them in AllSizes for GetByName, and sets Default to A6. GetPageMediaSize turns a
 * size into the PageMediaSize object used for printing: named sizes pass only their name, while a
 * size with no WPF name carries its own dimensions. Orientation is not applied here;
 * PaperSizeWithOrientation swaps width and height when needed.
 */
using System;
using System.Collections.Generic;
using System.Printing;

namespace PelvaFen.Code.LabelPrinting
{
    public class PaperSizeValue
    {
        public static readonly PaperSizeValue A3;
        public static readonly PaperSizeValue A4;
        public static readonly PaperSizeValue A5;
        public static readonly PaperSizeValue A6;
        public static readonly PaperSizeValue B4JIS;
        public static readonly PaperSizeValue B5JIS;
        public static readonly PaperSizeValue B6JIS;
        public static readonly PaperSizeValue HAGA6;
        public static readonly PaperSizeValue HL;
        public static readonly PaperSizeValue LEG;
        public static readonly PaperSizeValue USL;
        public static readonly PaperSizeValue Default;
        public static readonly IReadOnlyList<PaperSizeValue> AllSizes;

        static PaperSizeValue()
        {
            // Dimensions are portrait, width before height, so A4 is 210 wide and 297 high.
            A3 = new PaperSizeValue("A3", PageMediaSizeName.ISOA3, 297, 420);
            A4 = new PaperSizeValue("A4", PageMediaSizeName.ISOA4, 210, 297);
            A5 = new PaperSizeValue("A5", PageMediaSizeName.ISOA5, 148, 210);
            A6 = new PaperSizeValue("A6", PageMediaSizeName.ISOA6, 105, 148);

            B4JIS = new PaperSizeValue("B4 (JIS)", PageMediaSizeName.JISB4, 257, 364);
            B5JIS = new PaperSizeValue("B5 (JIS)", PageMediaSizeName.JISB5, 182, 257);
            B6JIS = new PaperSizeValue("B6 (JIS)", PageMediaSizeName.JISB6, 128, 182);

            HAGA6 = new PaperSizeValue("Hagaki", PageMediaSizeName.JapanHagakiPostcard, 100, 148);
            // Half Letter has no WPF media name, so it is the one size whose media size
            // GetPageMediaSize builds from these dimensions.
            HL = new PaperSizeValue("Half Letter", PageMediaSizeName.Unknown, 139.7, 215.9);
            LEG = new PaperSizeValue("Legal", PageMediaSizeName.NorthAmericaLegal, 215.9, 355.6);
            USL = new PaperSizeValue("Letter", PageMediaSizeName.NorthAmericaLetter, 215.9, 279.4);

            // This order is both the order GetByName tests and the order of the list exposed to
            // callers.
            AllSizes = new List<PaperSizeValue>
            {
                A3,
                A4,
                A5,
                A6,
                B4JIS,
                B5JIS,
                B6JIS,
                HAGA6,
                HL,
                LEG,
                USL
            };

            Default = A6;
        }

        public PaperSizeValue(string name, PageMediaSizeName pageMediaSizeName, double baseWidth, double baseHeight)
        {
            Name = name;
            PageMediaSizeName = pageMediaSizeName;
            BaseWidth = baseWidth;
            BaseHeight = baseHeight;
        }

        public double BaseHeight { get; }

        public double BaseWidth { get; }

        public string Name { get; }

        public PageMediaSizeName PageMediaSizeName { get; }

        /// <summary>
        /// Matching ignores case, so "a4" finds A4 and "b5 (jis)" finds B5 (JIS); a null or
        /// unlisted name returns null.
        /// </summary>
        public static PaperSizeValue GetByName(string pageSize)
        {
            foreach (var size in AllSizes)
            {
                if (string.Equals(pageSize, size.Name, StringComparison.OrdinalIgnoreCase))
                    return size;
            }

            return null;
        }

        /// <summary>
        /// Unknown sizes are created from BaseWidth and BaseHeight, turned from millimetres into
        /// 1/96-inch units; for every other size the printer's own named size is used.
        /// </summary>
        public PageMediaSize GetPageMediaSize()
        {
            var name = PageMediaSizeName;

            if (name == PageMediaSizeName.Unknown)
            {
                return new PageMediaSize(name, BaseWidth * CONSTS.universal_PointToPrintMilimeter, BaseHeight * CONSTS.universal_PointToPrintMilimeter);
            }

            return new PageMediaSize(name);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
