/*
 * Defines the element types a label set can hold, which are lines, rectangles, text boxes and
 * pictures, as property bags that Utils registers with its XML serializers. Each element
 * implements ToStringExport, which turns it into export text for a given ordinal. Lines and
 * rectangles export null. Text boxes export their text with an embedded #number shifted by the
 * ordinal. Pictures export their file name, or their Flag when they show the placeholder image.
 */
using System;
using System.Windows.Documents;

namespace PelvaFen
{
    public abstract class Element
    {
        public abstract String ToStringExport(int optional_ordinal);

        /// <summary>
        /// Every subclass here holds only value types and immutable strings, so the memberwise copy
        /// is fully independent of the original.
        /// </summary>
        public Element ShallowCopy()
        {
            return (Element)this.MemberwiseClone();
        }
    }






    public class EL_Line : Element
    {
        public double X1 { get; set; }
        
        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        public double Border { get; set; }

        public String Color { get; set; }

        public String Flag { get; set; }

        public override String ToStringExport(int optional_ordinal) { return null; }

    }


    public class EL_Rectangle : Element
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public int Radius { get; set; }

        public double Border { get; set; }

        public String OutlineColor { get; set; }

        public String FillColor { get; set; }

        public String Flag { get; set; }

        public override String ToStringExport(int optional_ordinal) { return null; }

    }


    public class EL_TextBox : Element
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public String FontName { get; set; }

        public double FontSize { get; set; }

        public String Text { get; set; }

        public String Color { get; set; }

        public Boolean Bold { get; set; }

        public Boolean Italic { get; set; }

        public byte Vertical { get; set; }

        public byte Justify { get; set; }

        public double Interline { get; set; }

        public bool IsEditable { get; set; }

        public String Flag { get; set; }

        /// <summary>
        /// Flag holds at most one marker. Setting Prefix or SpecimenID replaces the other, and
        /// disabling either one clears Flag to null, even if it held the other marker.
        /// </summary>
        public bool isOrdinalPrefix()
        {
            return "Prefix".Equals(Flag);
        }

        public bool isOrdinalSpecimenId()
        {
            return "SpecimenID".Equals(Flag);
        }

        public void setOrdinalPrefix(bool enable)
        {
            Flag = enable ? "Prefix" : null;
        }

        public void setOrdinalSpecimenId(bool enable)
        {
            Flag = enable ? "SpecimenID" : null;
        }

        public String getText(int optional_ordinal)
        {
            // Only the first '#' counts. For example, "No. #007" with ordinal 5 becomes "No. 012";
            // text without '#' is returned as it is.
            int indexof=Text.IndexOf('#');
            if (indexof == -1) return Text;

            else return Utils.ReplaceSpecialOrdinal(Text, indexof, optional_ordinal);

         
            
        }

        public override String ToStringExport(int optional_ordinal) { return getText(optional_ordinal); }
    }

    public class EL_Graphics : Element
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public String FileName { get; set; }

        public String Flag { get; set; }

        /// <summary>
        /// The placeholder empty.bmp exports its Flag instead of a file name, using an exact,
        /// case-sensitive comparison.
        /// </summary>
        public override String ToStringExport(int optional_ordinal) {  if (FileName == "empty.bmp") { return Flag; } else { return FileName; } }

    }


}
