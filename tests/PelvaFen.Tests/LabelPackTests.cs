/*
 * Round-trip tests for the label model. A LabelSet or a list of them is written and read back
 * through Utils.Serialize and Utils.Deserialize, and the shipped Default template must come back
 * unchanged. The last test checks how a '#' followed by digits in a text box becomes a number for
 * each copy.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using PelvaFen.Code.XmlElements;
using Xunit;

namespace PelvaFen.Tests
{
    public class LabelPackTests
    {
        [Fact]
        public void ShippedDefaultTemplateReadsIntoTheModelAndWritesBackTheSame()
        {
            // The default template is embedded in the same assembly that holds Utils.
            var stream = typeof(Utils).Assembly.GetManifestResourceStream("PelvaFen.FilesNeeded.Templates.Default.elt");
            var shipped = XDocument.Load(stream);
            // Rewinds the stream because XDocument.Load left it at the end, and Deserialize must
            // read it from the start.
            stream.Position = 0;

            Utils.Deserialize(stream, out LabelSet template);
            Assert.Equal("Default", template.TemplateName);
            Assert.Contains(template.Elements, e => e is EL_TextBox);

            var written = new MemoryStream();
            Utils.Serialize(template, written);
            written.Position = 0;
            var back = XDocument.Load(written);
            // The order of the namespace declarations is the serializer's own.
            shipped.Root.Attributes().Remove();
            back.Root.Attributes().Remove();
            // DeepEquals compares names, values and child order, so any dropped, renamed or
            // reordered element fails the test.
            Assert.True(XNode.DeepEquals(shipped.Root, back.Root));
        }

        [Fact]
        public void LabelPackKeepsEveryElementKindThroughUtils()
        {
            // Gives each element kind non-default values, so a property that is not serialized
            // shows up as a default after reading back.
            var set = new LabelSet { TemplateName = "T", LabelWidth = 40, LabelHeight = 20, LabelQuantity = 2 };
            set.Elements.Add(new EL_TextBox { Text = "Nr #01", FontName = "Arial", FontSize = 5, Bold = true, Vertical = 1, Justify = 2, IsEditable = true, Flag = EL_TextBox.FlagValue.SpecimenID });
            set.Elements.Add(new EL_Line { X1 = 1, Y1 = 2, X2 = 3, Y2 = 4, Border = 0.5, Color = "Red", Flag = "2" });
            set.Elements.Add(new EL_Rectangle { X = 1, Y = 1, Width = 5, Height = 6, Radius = 2, OutlineColor = "Blue", FillColor = "#FF00FF00", Flag = "1" });
            set.Elements.Add(new EL_Graphics { X = 2, Y = 3, Width = 4, Height = 4, FileName = "{Image}", Flag = EL_Graphics.FlagValue.QRcode });
            // The pack holds the set and a clone of it, which tests the list form of Serialize.
            var pack = new List<LabelSet> { set, set.Clone() };

            var stream = new MemoryStream();
            Utils.Serialize(pack, stream);
            stream.Position = 0;
            Utils.Deserialize(stream, out List<LabelSet> read);

            Assert.Equal(2, read.Count);
            var elements = read[1].Elements;
            var text = Assert.IsType<EL_TextBox>(elements[0]);
            // Tuple comparison checks several properties in one assertion.
            Assert.Equal(("Nr #01", 5.0, true, (byte)1, (byte)2, EL_TextBox.FlagValue.SpecimenID), (text.Text, text.FontSize, text.Bold, text.Vertical, text.Justify, text.Flag));
            var line = Assert.IsType<EL_Line>(elements[1]);
            Assert.Equal((4.0, "Red", "2"), (line.Y2, line.Color, line.Flag));
            var rectangle = Assert.IsType<EL_Rectangle>(elements[2]);
            Assert.Equal((2, "#FF00FF00"), (rectangle.Radius, rectangle.FillColor));
            var graphics = Assert.IsType<EL_Graphics>(elements[3]);
            Assert.Equal(("{Image}", EL_Graphics.FlagValue.QRcode), (graphics.FileName, graphics.Flag));
            Assert.Equal((40.0, 2), (read[0].LabelWidth, read[0].LabelQuantity));
        }

        [Fact]
        public void NumberedTextGivesEachCopyItsNumber()
        {
            // Digits after '#' are added to the copy ordinal and keep their width. For example,
            // 007 plus 5 gives 012, and the '#' itself is dropped.
            var text = new EL_TextBox { Text = "Nr #007a" };
            Assert.Equal("Nr 007a", text.getText(0));
            Assert.Equal("Nr 012a", text.getText(5));
            // 999 plus 7 gives 1006, and the result grows past three digits rather than being cut.
            Assert.Equal("Nr 1006a", new EL_TextBox { Text = "Nr #999a" }.getText(7));
            Assert.Equal("plain", new EL_TextBox { Text = "plain" }.getText(3));
            // A '#' with no digits after it is left as it is.
            Assert.Equal("a#b", Utils.ReplaceSpecialOrdinal("a#b", 1, 4));
        }
    }
}
