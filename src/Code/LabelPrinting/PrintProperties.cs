/*
 * Plain settable bag of print layout values: page margins, printable area size, gaps between
 * labels, and WPF rendering options for bitmap scaling mode, layout rounding and visual brush
 * configuration; it holds no logic.
 */
using System.Printing;
using System.Windows.Media;

namespace PelvaFen.Code.LabelPrinting
{
    public class PrintProperties
    {
        public double MarginLeft { get; set; }
        public double MarginTop { get; set; }
        public double MarginRight { get; set; }
        public double MarginBottom { get; set; }
        public double PrintableAreaWidth { get; set; }
        public double PrintableAreaHeight { get; set; }
        public double LabelGapWidth { get; set; }
        public double LabelGapHeight { get; set; }
        public BitmapScalingMode BitmapScalingMode { get; set; }
        public bool ShouldUseLayoutRounding { get; set; }
        public bool ConfigureVisualBrush { get; set; }
    }
}
