/*
 * Print layout settings: page size and orientation, the four page margins, the spacing to the
 * right of and below each label, the sort criteria, an optional special template and a line-break
 * switch.
 */
namespace PelvaFen
{
    public class PrintParams
    {
        public string PageSize { get; set; }
        public string PageOrientation { get; set; }
        public double PageLeftMargin { get; set; }
        public double PageTopMargin { get; set; }
        public double PageRightMargin { get; set; }
        public double PageBottomMargin { get; set; }
        public double LabelRightMargin { get; set; }
        public double LabelBottomMargin { get; set; }
        public string SortCriteria { get; set; }
        public bool SpecialTemplate { get; set; }
        public string SpecialTemplateName { get; set; }
        public bool LineBreak { get; set; }

        /// <summary>
        /// Defaults: an A6 portrait page with margins of 10 on every side and 0.2 between labels,
        /// no special template and no line break. SortCriteria is left null.
        /// </summary>
        public PrintParams()
        {
            PageSize = "A6";
            PageOrientation = "Portrait";
            PageLeftMargin = 10;
            PageTopMargin = 10;
            PageRightMargin = 10;
            PageBottomMargin = 10;
            LabelRightMargin = 0.2;
            LabelBottomMargin = 0.2;
            SpecialTemplate = false;
            SpecialTemplateName = "";
            LineBreak = false;
        }
    }
}
