/*
 * Combines a paper size with an orientation and derives the page's actual width and height,
 * swapping the base dimensions when the orientation asks for it.
 */
namespace PelvaFen.Code.LabelPrinting
{
    public class PaperSizeWithOrientation
    {
        public PaperSizeWithOrientation(PaperSizeValue paperSize, PageOrientationValue pageOrientation)
        {
            Check.IsNotNull(paperSize, nameof(paperSize));
            Check.IsNotNull(pageOrientation, nameof(pageOrientation));

            PaperSize = paperSize;
            PageOrientation = pageOrientation;
        }

        public PaperSizeValue PaperSize { get; }

        public PageOrientationValue PageOrientation { get; }

        /// <summary>
        /// A4 in Landscape gives width 297 and height 210; Portrait keeps 210 by 297.
        /// </summary>
        public double PageWidth => PageOrientation.ShouldSwapDimensions
            ? PaperSize.BaseHeight
            : PaperSize.BaseWidth;

        public double PageHeight => PageOrientation.ShouldSwapDimensions
            ? PaperSize.BaseWidth
            : PaperSize.BaseHeight;
    }
}
