/*
 * Tests the older template editor: saving and loading a template, drawing a label bitmap, number
 * checks, and the arrow buttons of the edit form. Saving uses the current directory and the
 * drawing uses GDI+ bitmaps. The forms are created without running their constructors, and only
 * the fields each handler uses are set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using PelvaFenZENVALIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelvaFen.Tests
{
    public class TemplateEditorTests
    {
        /// <summary>
        /// Builds a template with one text line, one simple line and one graphic, each with
        /// distinct values so a field mix-up on load shows.
        /// </summary>
        private static MainForm.SzablonEtykiety Template()
        {
            var t = new MainForm.SzablonEtykiety
            {
                iTemplateWidth = 50, iTemplateHeight = 20, iTemplateBorder = 2, iTemplatePinPoint = 4, iTemplatePinOffset = 30,
                bEditionMode = true, fLabelBmpWidth = 756, fLabelBmpHeight = 302, iSelectedTextLine = 1, iSelectedLine = 0,
                iTextBoxesCount = 1, iLinesCount = 1, iGraphicsCount = 1, iGraphicsLeft = 600, iGraphicsTop = 80, iGraphicsSize = 100
            };
            t.textLines[0] = new MainForm.SzablonEtykiety.TextLine
            {
                TextBoxLeft = 100, TextBoxTop = 60, TextBoxWidth = 300, TextBoxHeight = 80, TextBoxDefaultText = "WWWW",
                TextBoxFontName = "Arial", TextBoxFontSize = 12, TextBoxFontBold = 1, TextBoxFontItalic = 1, TextBoxTextDir = 0, TextBoxJustify = 2
            };
            t.simpleLine[0] = new MainForm.SzablonEtykiety.SimpleLine { X1 = 10, Y1 = 200, X2 = 700, Y2 = 210, iBorder = 2 };
            return t;
        }

        [Fact]
        public void SavedTemplateLoadsBackWithEveryField()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "Templates"));
            string cwd = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                // SaveTemplate writes under Templates in the current directory, which is why the
                // test switches to a fresh temp folder first.
                Template().SaveTemplate("Beetle");
                var read = new MainForm.SzablonEtykiety();
                read.LoadTemplate(Path.Combine("Templates", "Beetle.elt"));

                var expected = Template();
                // Saving stores the name given, so the expected copy must carry it too.
                expected.iTemplateName = "Beetle";
                // Compares only public instance fields of value type or string. The text-line and
                // line arrays are checked one field at a time below.
                foreach (var field in typeof(MainForm.SzablonEtykiety).GetFields())
                    if (!field.IsStatic && (field.FieldType.IsValueType || field.FieldType == typeof(string)))
                        Assert.Equal(field.GetValue(expected), field.GetValue(read));
                Assert.Equal(expected.textLines[0].TextBoxJustify, read.textLines[0].TextBoxJustify);
                Assert.Equal(expected.textLines[0].TextBoxFontItalic, read.textLines[0].TextBoxFontItalic);
                Assert.Equal(expected.textLines[0].TextBoxDefaultText, read.textLines[0].TextBoxDefaultText);
                Assert.Equal(expected.simpleLine[0].Y2, read.simpleLine[0].Y2);
                Assert.Equal(expected.simpleLine[0].iBorder, read.simpleLine[0].iBorder);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LabelDrawsItsTwoPixelBorderAndKeepsTextInItsField()
        {
            var template = Template();
            // Turns off lines, graphics and the pin point, so only the border and the text box
            // draw.
            template.iLinesCount = 0;
            template.iGraphicsCount = 0;
            template.iTemplatePinPoint = 0;
            var bmp = (Bitmap)template.GetLabel("", false);

            // The bitmap takes its size from fLabelBmpWidth and fLabelBmpHeight.
            Assert.Equal((756, 302), (bmp.Width, bmp.Height));
            // Checks pixels 0 and 1 on the left and 755 and 754 on the right, which are the
            // two-pixel border, plus one pixel each on the top and bottom rows.
            foreach (var p in new[] { new Point(0, 150), new Point(1, 150), new Point(755, 10), new Point(754, 10), new Point(300, 0), new Point(300, 301) })
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(p.X, p.Y).ToArgb());
            // Pixel 2 is inside the border, so it must be white.
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, 150).ToArgb());

            int inkInside = 0;
            var field = new Rectangle(100, 60, 300, 80);
            // Scans everything inside the border. Any non-white pixel must lie in the text field
            // at 100,60 sized 300 by 80.
            for (int x = 2; x < 754; x++)
                for (int y = 2; y < 300; y++)
                    if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        Assert.True(field.Contains(x, y), $"ink at {x},{y} outside the text field");
                        inkInside++;
                    }
            // Requires more than 100 inked pixels, so a label that draws no text at all fails.
            Assert.True(inkInside > 100);
        }

        [Fact]
        public void IsNumericIsTrueExactlyWhenIntParseSucceeds()
        {
            // GetUninitializedObject skips the form constructor, so no window or controls are
            // created, and IsNumeric needs none of them.
            var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            Assert.True(form.IsNumeric("12"));
            Assert.True(form.IsNumeric("-3"));
            Assert.False(form.IsNumeric(""));
            Assert.False(form.IsNumeric("1a"));
        }

        [Fact]
        public void ArrowAfterNonNumericTextStepsFromTheStoredValue()
        {
            var editor = (EditLabelForm)FormatterServices.GetUninitializedObject(typeof(EditLabelForm));
            var box = new System.Windows.Forms.TextBox { Text = "abc" };
            editor.editTemplate = Template();
            editor.editTemplate.iSelectedTextLine = 0;
            editor.txtTextBoxLeft = box;
            editor.pbxPodglad = new System.Windows.Forms.PictureBox();
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // The private field uchwytFormy is set through reflection to another uninitialized
            // MainForm, because the handler uses it.
            typeof(EditLabelForm).GetField("uchwytFormy", flags).SetValue(editor, FormatterServices.GetUninitializedObject(typeof(MainForm)));

            // Invokes the private left-arrow click handler with the sender null.
            typeof(EditLabelForm).GetMethod("pbxLeftLeft_Click", flags).Invoke(editor, new object[] { null, EventArgs.Empty });

            // The text abc is not a number, so the handler steps from the stored 100 down to 99
            // and writes 99 back into the box.
            Assert.Equal(99, editor.editTemplate.textLines[0].TextBoxLeft);
            Assert.Equal("99", box.Text);
        }
    }
}
