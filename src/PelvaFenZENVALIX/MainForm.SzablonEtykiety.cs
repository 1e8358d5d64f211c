using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace PelvaFenZENVALIX
{
    public partial class MainForm
    {
        /// <summary>
        /// Szablon etykiety: a label template. Positions and sizes are pixels of the preview bitmap,
        /// which shows the label at 4 x 3.78 px per mm (the editor's rulers); the .elt file is this
        /// class serialized as XML.
        /// </summary>
        public class SzablonEtykiety
        {
            /// <summary>
            /// Preview pixels in one millimetre: 4 x 96 / 25.4.
            /// </summary>
            public const float PixelsPerMm = 4 * 3.779528f;

            private static readonly XmlSerializer serializer = new XmlSerializer(typeof(SzablonEtykiety));

            public string iTemplateName = "";
            public int iTemplateWidth;
            public int iTemplateHeight;
            /// <summary>Label border in pixels: 1 or 2.</summary>
            public int iTemplateBorder = 1;
            /// <summary>0 none, 1 left edge, 2 centre, 3 right edge, 4 both edges.</summary>
            public int iTemplatePinPoint;
            /// <summary>Pixels kept free at the edges of the label, where the pin points sit.</summary>
            public int iTemplatePinOffset;
            public bool bEditionMode;
            public float fLabelBmpWidth;
            public float fLabelBmpHeight;
            public int iSelectedTextLine;
            public int iSelectedLine;
            public int iTextBoxesCount;
            public int iLinesCount;
            public TextLine[] textLines = { new TextLine() };
            public SimpleLine[] simpleLine = { new SimpleLine() };
            /// <summary>0 or 1.</summary>
            public int iGraphicsCount;
            public int iGraphicsLeft;
            public int iGraphicsTop;
            public int iGraphicsSize;

            public class TextLine
            {
                public int TextBoxLeft;
                public int TextBoxTop;
                public int TextBoxWidth;
                public int TextBoxHeight;
                public string TextBoxDefaultText = "";
                public string TextBoxFontName = "Arial";
                /// <summary>Points, 4 to 14, at real size.</summary>
                public int TextBoxFontSize = 8;
                public int TextBoxFontBold;
                public int TextBoxFontItalic;
                /// <summary>0 horizontal, 1 vertical.</summary>
                public int TextBoxTextDir;
                /// <summary>0 left, 1 centre, 2 right.</summary>
                public int TextBoxJustify;
            }

            public class SimpleLine
            {
                public int X1;
                public int Y1;
                public int X2;
                public int Y2;
                public int iBorder = 1;
            }

            /// <summary>
            /// Reads a template file; every field takes the file's value.
            /// </summary>
            public void LoadTemplate(string path)
            {
                SzablonEtykiety read;
                using (var stream = File.OpenRead(path))
                    read = (SzablonEtykiety)serializer.Deserialize(stream);

                foreach (var field in typeof(SzablonEtykiety).GetFields())
                    if (!field.IsLiteral && !field.IsStatic)
                        field.SetValue(this, field.GetValue(read));
            }

            /// <summary>
            /// Writes the template to Templates/&lt;name&gt;.elt under that name.
            /// </summary>
            public void SaveTemplate(string name)
            {
                iTemplateName = name;
                using (var stream = File.Create(Path.Combine("Templates", name + ".elt")))
                    serializer.Serialize(stream, this);
            }

            /// <summary>
            /// The label at the preview scale: border, pin points, text fields, lines and the
            /// graphic. The caller's two arguments change nothing in the drawing.
            /// </summary>
            public Image GetLabel(string text, bool print)
            {
                int width = Math.Max(1, (int)fLabelBmpWidth), height = Math.Max(1, (int)fLabelBmpHeight);
                var bmp = new Bitmap(width, height);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    int b = iTemplateBorder;
                    g.FillRectangle(Brushes.Black, 0, 0, width, b);
                    g.FillRectangle(Brushes.Black, 0, height - b, width, b);
                    g.FillRectangle(Brushes.Black, 0, 0, b, height);
                    g.FillRectangle(Brushes.Black, width - b, 0, b, height);

                    if (iTemplatePinPoint == 1 || iTemplatePinPoint == 4) DrawPinPoint(g, iTemplatePinOffset, height / 2);
                    if (iTemplatePinPoint == 2) DrawPinPoint(g, width / 2, height / 2);
                    if (iTemplatePinPoint == 3 || iTemplatePinPoint == 4) DrawPinPoint(g, width - iTemplatePinOffset, height / 2);

                    for (int i = 0; i < iTextBoxesCount; i++)
                        DrawText(g, textLines[i]);

                    for (int i = 0; i < iLinesCount; i++)
                        using (var pen = new Pen(Color.Black, simpleLine[i].iBorder))
                            g.DrawLine(pen, simpleLine[i].X1, simpleLine[i].Y1, simpleLine[i].X2, simpleLine[i].Y2);

                    if (iGraphicsCount > 0)
                    {
                        g.DrawRectangle(Pens.Gray, iGraphicsLeft, iGraphicsTop, iGraphicsSize, iGraphicsSize);
                        g.DrawLine(Pens.Gray, iGraphicsLeft, iGraphicsTop, iGraphicsLeft + iGraphicsSize, iGraphicsTop + iGraphicsSize);
                        g.DrawLine(Pens.Gray, iGraphicsLeft + iGraphicsSize, iGraphicsTop, iGraphicsLeft, iGraphicsTop + iGraphicsSize);
                    }
                }
                return bmp;
            }

            private static void DrawPinPoint(Graphics g, int x, int y)
            {
                g.DrawEllipse(Pens.Black, x - 4, y - 4, 8, 8);
                g.DrawLine(Pens.Black, x - 6, y, x + 6, y);
                g.DrawLine(Pens.Black, x, y - 6, x, y + 6);
            }

            /// <summary>
            /// The text, cut to its field; the font size is in points at real size, so it is drawn
            /// four times larger here.
            /// </summary>
            private static void DrawText(Graphics g, TextLine t)
            {
                var style = (t.TextBoxFontBold == 1 ? FontStyle.Bold : FontStyle.Regular) | (t.TextBoxFontItalic == 1 ? FontStyle.Italic : FontStyle.Regular);
                using (var font = new Font(t.TextBoxFontName, t.TextBoxFontSize * 4 * 96f / 72f, style, GraphicsUnit.Pixel))
                using (var format = new StringFormat())
                {
                    format.Alignment = t.TextBoxJustify == 1 ? StringAlignment.Center : t.TextBoxJustify == 2 ? StringAlignment.Far : StringAlignment.Near;
                    if (t.TextBoxTextDir == 1) format.FormatFlags = StringFormatFlags.DirectionVertical;
                    var field = new Rectangle(t.TextBoxLeft, t.TextBoxTop, t.TextBoxWidth, t.TextBoxHeight);
                    g.SetClip(field);
                    g.DrawString(t.TextBoxDefaultText, font, Brushes.Black, field, format);
                    g.ResetClip();
                }
            }

            /// <summary>
            /// The label at real size (a quarter of the preview), in a box of the given size.
            /// </summary>
            public Image RealSizeLabel(int width, int height)
            {
                var bmp = new Bitmap(width, height);
                using (var label = GetLabel("", false))
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.WhiteSmoke);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(label, 0, 0, label.Width / 4f, label.Height / 4f);
                }
                return bmp;
            }
        }
    }
}
