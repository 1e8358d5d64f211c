/*
 * Defines the XML-serialized model of label designs and settings: label sets with their drawn
 * elements, plus the application and print parameters. Each element type copies itself field by
 * field through Clone and reports an export string through ToStringExport, which text boxes build
 * from their text and the label ordinal. A LabelSet owns its element list, clones it deeply, and
 * its setter methods move the prefix or specimen flag onto a single text box. The parameter
 * classes set their defaults in constructors, which XmlSerializer runs before filling in any
 * elements present in the XML.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace PelvaFen.Code.XmlElements
{
    /// <summary>
    /// XmlType names the base type "Element", matching the item name used for it inside a set's
    /// Elements array.
    /// </summary>
    [XmlRoot()]
    [XmlType("Element")]
    public abstract class Element : System.ICloneable
    {
        /// <summary>
        /// Returns the text an element contributes when exported; lines and rectangles return null,
        /// and only text boxes use the ordinal.
        /// </summary>
        public abstract string ToStringExport(int optional_ordinal);
        public abstract Element Clone();

        /// <summary>
        /// The untyped ICloneable member forwards to the typed Clone so both return the same copy.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return Clone();
        }
    }

    [XmlRoot("Graphics")]
    [XmlType("EL_Graphics")]
    public class EL_Graphics : Element
    {
        /// <summary>
        /// XmlEnum fixes the strings written to the file, so renaming a member does not change
        /// stored documents.
        /// </summary>
        [XmlType("EL_Graphics_FlagValue")]
        public enum FlagValue
        {
            [XmlEnum(Name = "None")]
            None,
            [XmlEnum(Name = "DataMatrix")]
            DataMatrix,
            [XmlEnum(Name = "QRcode")]
            QRcode,
            [XmlEnum(Name = "Code128")]
            Code128,
            [XmlEnum(Name = "Code39")]
            Code39
        }

        [XmlElement("X")]
        public double X { get; set; }

        [XmlElement("Y")]
        public double Y { get; set; }

        [XmlElement("Width")]
        public double Width { get; set; }

        [XmlElement("Height")]
        public double Height { get; set; }

        [XmlElement("FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// With DefaultValue, XmlSerializer leaves Flag out of the XML when it is None, and a
        /// missing Flag reads back as None.
        /// </summary>
        [XmlElement("Flag")]
        [DefaultValue(FlagValue.None)]
        public FlagValue Flag { get; set; }

        /// <summary>
        /// Every property is copied; strings are copied by reference, which their immutability
        /// makes equivalent to a copy.
        /// </summary>
        public override Element Clone()
        {
            var cloned = new EL_Graphics();
            cloned.X = this.X;
            cloned.Y = this.Y;
            cloned.Width = this.Width;
            cloned.Height = this.Height;
            cloned.FileName = this.FileName;
            cloned.Flag = this.Flag;
            return cloned;
        }

        public override string ToStringExport(int optional_ordinal)
        {
            // A flagged graphic exports its flag name, so a QR code gives "QRcode"; otherwise it
            // exports the file name, which may be null.
            return Flag != FlagValue.None ? System.Enum.GetName(typeof(FlagValue), Flag) : FileName;
        }
    }

    [XmlRoot("Line")]
    [XmlType("EL_Line")]
    public class EL_Line : Element
    {
        [XmlElement("X1")]
        public double X1 { get; set; }

        [XmlElement("Y1")]
        public double Y1 { get; set; }

        [XmlElement("X2")]
        public double X2 { get; set; }

        [XmlElement("Y2")]
        public double Y2 { get; set; }

        [XmlElement("Border")]
        public double Border { get; set; }

        [XmlElement("Color")]
        public string Color { get; set; }

        /// <summary>
        /// Unlike the graphic and text box flags, a line's Flag is a free string with no default
        /// attribute.
        /// </summary>
        [XmlElement("Flag")]
        public string Flag { get; set; }

        public override Element Clone()
        {
            var cloned = new EL_Line();
            cloned.X1 = this.X1;
            cloned.Y1 = this.Y1;
            cloned.X2 = this.X2;
            cloned.Y2 = this.Y2;
            cloned.Border = this.Border;
            cloned.Color = this.Color;
            cloned.Flag = this.Flag;
            return cloned;
        }

        /// <summary>
        /// Lines contribute nothing to export.
        /// </summary>
        public override string ToStringExport(int optional_ordinal)
        {
            return null;
        }
    }

    [XmlRoot("Rectangle")]
    [XmlType("EL_Rectangle")]
    public class EL_Rectangle : Element
    {
        [XmlElement("X")]
        public double X { get; set; }

        [XmlElement("Y")]
        public double Y { get; set; }

        [XmlElement("Width")]
        public double Width { get; set; }

        [XmlElement("Height")]
        public double Height { get; set; }

        [XmlElement("Radius")]
        public int Radius { get; set; }

        [XmlElement("Border")]
        public double Border { get; set; }

        [XmlElement("OutlineColor")]
        public string OutlineColor { get; set; }

        [XmlElement("FillColor")]
        public string FillColor { get; set; }

        [XmlElement("Flag")]
        public string Flag { get; set; }

        public override Element Clone()
        {
            var cloned = new EL_Rectangle();
            cloned.X = this.X;
            cloned.Y = this.Y;
            cloned.Width = this.Width;
            cloned.Height = this.Height;
            cloned.Radius = this.Radius;
            cloned.Border = this.Border;
            cloned.OutlineColor = this.OutlineColor;
            cloned.FillColor = this.FillColor;
            cloned.Flag = this.Flag;
            return cloned;
        }

        /// <summary>
        /// Rectangles, like lines, export null.
        /// </summary>
        public override string ToStringExport(int optional_ordinal)
        {
            return null;
        }
    }

    [XmlRoot("TextBox")]
    [XmlType("EL_TextBox")]
    public class EL_TextBox : Element
    {
        /// <summary>
        /// PrintingContext takes a label's code bar data from the text boxes carrying Prefix and
        /// SpecimenID.
        /// </summary>
        [XmlType("EL_TextBox_FlagValue")]
        public enum FlagValue
        {
            [XmlEnum(Name = "None")]
            None,
            [XmlEnum(Name = "Prefix")]
            Prefix,
            [XmlEnum(Name = "SpecimenID")]
            SpecimenID
        }

        [XmlElement("X")]
        public double X { get; set; }

        [XmlElement("Y")]
        public double Y { get; set; }

        [XmlElement("Width")]
        public double Width { get; set; }

        [XmlElement("Height")]
        public double Height { get; set; }

        [XmlElement("FontName")]
        public string FontName { get; set; }

        [XmlElement("FontSize")]
        public double FontSize { get; set; }

        [XmlElement("Text")]
        public string Text { get; set; }

        [XmlElement("Color")]
        public string Color { get; set; }

        [XmlElement("Bold")]
        public bool Bold { get; set; }

        [XmlElement("Italic")]
        public bool Italic { get; set; }

        [XmlElement("Vertical")]
        public byte Vertical { get; set; }

        [XmlElement("Justify")]
        public byte Justify { get; set; }

        [XmlElement("Interline")]
        public double Interline { get; set; }

        [XmlElement("IsEditable")]
        public bool IsEditable { get; set; }

        [XmlElement("Flag")]
        [DefaultValue(FlagValue.None)]
        public FlagValue Flag { get; set; }

        public override Element Clone()
        {
            var cloned = new EL_TextBox();
            cloned.X = this.X;
            cloned.Y = this.Y;
            cloned.Width = this.Width;
            cloned.Height = this.Height;
            cloned.FontName = this.FontName;
            cloned.FontSize = this.FontSize;
            cloned.Text = this.Text;
            cloned.Color = this.Color;
            cloned.Bold = this.Bold;
            cloned.Italic = this.Italic;
            cloned.Vertical = this.Vertical;
            cloned.Justify = this.Justify;
            cloned.Interline = this.Interline;
            cloned.IsEditable = this.IsEditable;
            cloned.Flag = this.Flag;
            return cloned;
        }

        /// <summary>
        /// Only the first '#' is located here; with none the stored text is returned unchanged,
        /// otherwise Utils.ReplaceSpecialOrdinal receives the text, that position and the ordinal.
        /// </summary>
        public string getText(int optional_ordinal)
        {
            int markIndex = Text.IndexOf('#');
            if (markIndex == -1)
            {
                return Text;
            }
            return Utils.ReplaceSpecialOrdinal(Text, markIndex, optional_ordinal);
        }

        /// <summary>
        /// Export applies the same ordinal substitution as getText.
        /// </summary>
        public override string ToStringExport(int optional_ordinal)
        {
            return getText(optional_ordinal);
        }
    }

    [XmlRoot()]
    public class PelvaFenParams
    {
        /// <summary>
        /// ZoomLevel starts at 400 and PrintZoomLevel at 100; SpecialChars starts empty rather than
        /// null, and all four quiet-zone margins start at zero.
        /// </summary>
        public PelvaFenParams()
        {
            this.WrapText = true;
            this.TextboxOutlines = true;
            this.WhereAdd = true;
            this.SaveToolbar = false;
            this.ToolBarAOrder = "ABCD";
            this.ToolBarBOrder = "ABCDE";
            this.ToolBarLock = true;
            this.ZoomLevel = 400;
            this.PrintZoomLevel = 100;
            this.RulerCorrection = 1.0;
            this.SpecialChars = "";
            this.TopMarginQuietZone = 0.00;
            this.LeftMarginQuietZone = 0.00;
            this.RightMarginQuietZone = 0.00;
            this.BottomMarginQuietZone = 0.00;
        }

        [XmlElement("WrapText")]
        public bool WrapText { get; set; }

        [XmlElement("TextboxOutlines")]
        public bool TextboxOutlines { get; set; }

        [XmlElement("WhereAdd")]
        public bool WhereAdd { get; set; }

        [XmlElement("SaveToolbar")]
        public bool SaveToolbar { get; set; }

        [XmlElement("ToolBarAOrder")]
        public string ToolBarAOrder { get; set; }

        [XmlElement("ToolBarBOrder")]
        public string ToolBarBOrder { get; set; }

        [XmlElement("ToolBarLock")]
        public bool ToolBarLock { get; set; }

        [XmlElement("ZoomLevel")]
        public double ZoomLevel { get; set; }

        [XmlElement("PrintZoomLevel")]
        public double PrintZoomLevel { get; set; }

        [XmlElement("RulerCorrection")]
        public double RulerCorrection { get; set; }

        [XmlElement("SpecialChars")]
        public string SpecialChars { get; set; }

        [XmlElement("TopMarginQuietZone")]
        public double TopMarginQuietZone { get; set; }

        [XmlElement("LeftMarginQuietZone")]
        public double LeftMarginQuietZone { get; set; }

        [XmlElement("RightMarginQuietZone")]
        public double RightMarginQuietZone { get; set; }

        [XmlElement("BottomMarginQuietZone")]
        public double BottomMarginQuietZone { get; set; }
    }

    [XmlRoot()]
    [XmlType("LabelSet")]
    public class LabelSet : System.ICloneable
    {
        /// <summary>
        /// Elements starts empty, so Clone and the flag setters can enumerate a freshly built set.
        /// </summary>
        public LabelSet()
        {
            Elements = new List<Element>();
        }

        [XmlElement("TemplateName")]
        public string TemplateName { get; set; }

        [XmlElement("LabelWidth")]
        public double LabelWidth { get; set; }

        [XmlElement("LabelHeight")]
        public double LabelHeight { get; set; }

        [XmlElement("LabelQuantity")]
        public int LabelQuantity { get; set; }

        /// <summary>
        /// On load the item element name picks the type, so &lt;TextBox&gt; becomes EL_TextBox and
        /// &lt;Graphics&gt; becomes EL_Graphics.
        /// </summary>
        [XmlArray("Elements")]
        [XmlArrayItem(typeof(EL_Line), ElementName = "Line")]
        [XmlArrayItem(typeof(EL_Rectangle), ElementName = "Rectangle")]
        [XmlArrayItem(typeof(EL_TextBox), ElementName = "TextBox")]
        [XmlArrayItem(typeof(EL_Graphics), ElementName = "Graphics")]
        [XmlArrayItem(typeof(Element), ElementName = "Element")]
        public List<Element> Elements { get; set; }

        /// <summary>
        /// Elements are cloned one by one, so editing the copy's elements leaves the original
        /// untouched; a null Elements list on the source gives an empty list on the copy.
        /// </summary>
        public LabelSet Clone()
        {
            var cloned = new LabelSet();
            cloned.TemplateName = this.TemplateName;
            cloned.LabelWidth = this.LabelWidth;
            cloned.LabelHeight = this.LabelHeight;
            cloned.LabelQuantity = this.LabelQuantity;
            if (Elements != null)
            {
                // Capacity is set ahead so the list takes all clones without regrowing.
                cloned.Elements.Capacity = Elements.Count;
                cloned.Elements.AddRange(Elements.Select(dt => dt.Clone()));
            }
            return cloned;
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Moves the Prefix flag to target: every other prefix box is reset to None, specimen flags
        /// on other boxes stay, and a target holding SpecimenID loses it. If target is not in the
        /// list, all prefix flags are simply cleared.
        /// </summary>
        public void setCurrentOrdinalPrefix(EL_TextBox target)
        {
            foreach (var t in Elements.OfType<EL_TextBox>())
            {
                if (t == target) {
                    t.Flag = EL_TextBox.FlagValue.Prefix;
                } else if (t.Flag == EL_TextBox.FlagValue.Prefix) {
                    t.Flag = EL_TextBox.FlagValue.None;
                }
            }
        }

        /// <summary>
        /// Mirror of setCurrentOrdinalPrefix for the SpecimenID flag.
        /// </summary>
        public void setCurrentOrdinalSpecimenId(EL_TextBox target)
        {
            foreach (var t in Elements.OfType<EL_TextBox>())
            {
                if (t == target) {
                    t.Flag = EL_TextBox.FlagValue.SpecimenID;
                } else if (t.Flag == EL_TextBox.FlagValue.SpecimenID) {
                    t.Flag = EL_TextBox.FlagValue.None;
                }
            }
        }
    }

    [XmlRoot()]
    public class PrintParams
    {
        /// <summary>
        /// Paper size and orientation are stored by name and default to the names of
        /// PaperSizeValue.Default and PageOrientationValue.Default, that is A6 and Portrait;
        /// reading them runs those classes' static constructors first.
        /// </summary>
        public PrintParams()
        {
            this.PaperSize = LabelPrinting.PaperSizeValue.Default.Name;
            this.PageOrientation = LabelPrinting.PageOrientationValue.Default.Name;
            this.PageLeftMargin = 10;
            this.PageTopMargin = 10;
            this.PageRightMargin = 10;
            this.PageBottomMargin = 10;
            // Label margins default to 0.20 and page margins to 10; SortCriteria gets no default
            // and stays null until set.
            this.LabelRightMargin = 0.20;
            this.LabelBottomMargin = 0.20;
            this.SpecialTemplate = false;
            this.SpecialTemplateName = "";
            this.LineBreak = false;
        }

        /// <summary>
        /// Stored as the display name, which PaperSizeValue.GetByName can resolve without regard to
        /// case.
        /// </summary>
        [XmlElement("PaperSize")]
        public string PaperSize { get; set; }

        [XmlElement("PageOrientation")]
        public string PageOrientation { get; set; }

        [XmlElement("PageLeftMargin")]
        public double PageLeftMargin { get; set; }

        [XmlElement("PageTopMargin")]
        public double PageTopMargin { get; set; }

        [XmlElement("PageRightMargin")]
        public double PageRightMargin { get; set; }

        [XmlElement("PageBottomMargin")]
        public double PageBottomMargin { get; set; }

        [XmlElement("LabelRightMargin")]
        public double LabelRightMargin { get; set; }

        [XmlElement("LabelBottomMargin")]
        public double LabelBottomMargin { get; set; }

        [XmlElement("SortCriteria")]
        public string SortCriteria { get; set; }

        [XmlElement("SpecialTemplate")]
        public bool SpecialTemplate { get; set; }

        [XmlElement("SpecialTemplateName")]
        public string SpecialTemplateName { get; set; }

        [XmlElement("LineBreak")]
        public bool LineBreak { get; set; }
    }
}
