/*
 * Lets the user edit a label template read from Templates/edit.elt and shows each change at once
 * in the preview box pbxPodglad. InicjowanieKontrolekEdycji loads the file into editTemplate and
 * fills the controls. The Update methods copy the model's values for the chosen text field, line
 * and graphic into text boxes and on/off button images. Every event handler writes the user's
 * change into editTemplate, then redraws the preview with GetLabel. The zero-based indexes
 * iSelectedTextLine and iSelectedLine, set from the two combo boxes, choose which text field and
 * line the handlers change. Saving or cancelling closes the form, and FormClosing hands control
 * back to MainForm and, unless cancelled, reloads its template list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace PelvaFenZENVALIX
{
    public partial class EditLabelForm : Form
    {
        // atrybuty klasy
        private Bitmap bmpLinijkaLewa;
        /// <summary>
        /// Bitmap for the top ruler, sized to pbxLinijkaGorna in the constructor and drawn by
        /// RysujLinijki; the field above is the left ruler's bitmap, sized to pbxLinijkaLewa.
        /// </summary>
        private Bitmap bmpLinijkaGorna;
        /// <summary>
        /// Main window that opened this form. It supplies IsNumeric for every numeric box, and
        /// FormClosing uses it to show btnEditELT again and to reload its template list and current
        /// template.
        /// </summary>
        private MainForm uchwytFormy;
        /// <summary>
        /// Pixels per centimetre, equal to 96 / 2.54. RysujLinijki divides it by 10 to get pixels
        /// per millimetre when spacing the ruler ticks.
        /// </summary>
        public float iPixelsInCm = 37.79528f;
        /// <summary>
        /// The template being edited. Every handler writes into this object and renders the preview
        /// from it. Nothing reaches disk until btnSaveTemplate_Click calls SaveTemplate.
        /// </summary>
        public MainForm.SzablonEtykiety editTemplate = new MainForm.SzablonEtykiety();
        /// <summary>
        /// Set only by btnCancel_Click. Closing through the save button or the window's close box
        /// leaves it false, so FormClosing then refreshes MainForm.
        /// </summary>
        private bool AnulowanieEdycji = false;

        /// <summary>
        /// Builds the controls, draws the two rulers, keeps the main form handle and attaches
        /// tooltips to the icon-only controls. It loads no template: that is done by
        /// InicjowanieKontrolekEdycji.
        /// </summary>
        public EditLabelForm(MainForm dialog)
        {
            InitializeComponent();
            // The ruler bitmaps must exist, at the same size as their boxes, before RysujLinijki
            // draws into them. Making them here, after InitializeComponent, gives 16x360 and
            // 935x16 pixels.
            bmpLinijkaLewa = new Bitmap(pbxLinijkaLewa.Width, pbxLinijkaLewa.Height);
            bmpLinijkaGorna = new Bitmap(pbxLinijkaGorna.Width, pbxLinijkaGorna.Height);
            // The rulers depend only on iPixelsInCm and the box sizes, not on the template, so
            // they are drawn once here.
            RysujLinijki();
            uchwytFormy = dialog;
            // The border, pin, expand and style controls are picture boxes without text, so these
            // tooltips are the only text the user sees for them.
            Tip.SetToolTip(pbxBorder1, "Label border: 1 pixel");
            Tip.SetToolTip(pbxBorder2, "Label border: 2 pixels");
            Tip.SetToolTip(pbxPinNone, "No pin point on the label");
            Tip.SetToolTip(pbxPinLeft, "Pin point at the left edge");
            Tip.SetToolTip(pbxPinCenter, "Pin point in the middle of the label");
            Tip.SetToolTip(pbxPinRight, "Pin point at the right edge");
            Tip.SetToolTip(pbxPinBoth, "Two pin points, at both edges");
            Tip.SetToolTip(btnSaveTemplate, "Save changes.");
            Tip.SetToolTip(btnCancel, "Close dialog without saving.");
            Tip.SetToolTip(pbxExpandLeft, "Expand text field to the left edge");
            Tip.SetToolTip(pbxExpandRight, "Expand text field to the right edge");
            Tip.SetToolTip(pbxExpandTop, "Expand text field to the upper edge");
            Tip.SetToolTip(pbxExpandBottom, "Expand text field to the bottom edge");
            Tip.SetToolTip(cbxFontName, "Select font");
            Tip.SetToolTip(cbxFontSize, "Select font size");
            Tip.SetToolTip(cbxTextBox, "Select text field");
            Tip.SetToolTip(cbxLine, "Select line");
            Tip.SetToolTip(pbxLineBorder1, "Line: 1 pixel");
            Tip.SetToolTip(pbxLineBorder2, "Line: 2 pixels");
            Tip.SetToolTip(pbxTextBoxHorizontal, "Horizontal text");
            Tip.SetToolTip(pbxTextBoxVertical, "Vertical text");
            Tip.SetToolTip(pbxTextBoxItalic, "Italic");
            Tip.SetToolTip(pbxTextBoxBold, "Bold");
            Tip.SetToolTip(pbxTextBoxAlignRight, "Align right");
            Tip.SetToolTip(pbxTextBoxAlignLeft, "Align left");
            Tip.SetToolTip(pbxTextBoxAlignCenter, "Align center");
        }

        /// <summary>
        /// Resets both border images and all five pin images to their plain versions, then switches
        /// on the one that matches the model. Any value outside the cases leaves every button of
        /// that group shown as off.
        /// </summary>
        private void UpdateBorderAndPinPointControl()
        {
            // wyswietlenie informacji na temat szerokosci marginesu etykiety (w pikselach)
            pbxBorder1.Image = Properties.Resources.Border1px;
            pbxBorder2.Image = Properties.Resources.Border2px;
            // Only border values 1 and 2 have a button.
            switch (editTemplate.iTemplateBorder)
            {
                case 1:
                    pbxBorder1.Image = Properties.Resources.Border1pxActive;
                    break;
                case 2:
                    pbxBorder2.Image = Properties.Resources.Border2pxActive;
                    break;
            }

            // wyswietlenie informacji na temat polozenia punktow nakluwania etykiety
            pbxPinNone.Image = Properties.Resources.PinNone;
            pbxPinLeft.Image = Properties.Resources.PinLeft;
            pbxPinCenter.Image = Properties.Resources.PinCenter;
            pbxPinRight.Image = Properties.Resources.PinRight;
            pbxPinBoth.Image = Properties.Resources.PinBoth;
            // Pin point codes used throughout this form: 0 means none, 1 left, 2 center, 3 right
            // and 4 both edges. The pbxPin*_Click handlers set the same numbers.
            switch (editTemplate.iTemplatePinPoint)
            {
                case 0:
                    pbxPinNone.Image = Properties.Resources.PinNoneActive;
                    break;
                case 1:
                    pbxPinLeft.Image = Properties.Resources.PinLeftActive;
                    break;
                case 2:
                    pbxPinCenter.Image = Properties.Resources.PinCenterActive;
                    break;
                case 3:
                    pbxPinRight.Image = Properties.Resources.PinRightActive;
                    break;
                case 4:
                    pbxPinBoth.Image = Properties.Resources.PinBothActive;
                    break;
            }
        }

        /// <summary>
        /// Copies text field number id (zero-based) into the edit controls. Setting
        /// txtTextBoxDefaultText.Text and the two combo selections raises their change handlers,
        /// which write into textLines[iSelectedTextLine]. So that index must already equal id, or
        /// the values land on another field.
        /// </summary>
        private void UpdateTextBoxesControls(int id)
        {
            // informacje na temat polozenia pola tekstowego
            txtTextBoxLeft.Text = editTemplate.textLines[id].TextBoxLeft.ToString();
            // Assigning Text from code does not raise Leave, so these lines change no model value
            // and trigger no redraw.
            txtTextBoxTop.Text = editTemplate.textLines[id].TextBoxTop.ToString();
            txtTextBoxWidth.Text = editTemplate.textLines[id].TextBoxWidth.ToString();
            txtTextBoxHeight.Text = editTemplate.textLines[id].TextBoxHeight.ToString();

            // tekst domyslnie wyswietlany w polu tekstowym
            txtTextBoxDefaultText.Text = editTemplate.textLines[id].TextBoxDefaultText;

            //nazwa czcionki
            cbxFontName.SelectedItem = editTemplate.textLines[id].TextBoxFontName;

            // rozmiar czcionki w punktach
            cbxFontSize.SelectedItem = editTemplate.textLines[id].TextBoxFontSize.ToString();

            // czcionka : pogrubiona (1 - pogrubiona, 0 - zwykla)
            if (editTemplate.textLines[id].TextBoxFontBold == 1)
                pbxTextBoxBold.Image = Properties.Resources.BoldActive;
            else
                pbxTextBoxBold.Image = Properties.Resources.Bold;

            // czcionka : pochylona (1 - pochylona, 0 - zwykla)
            if (editTemplate.textLines[id].TextBoxFontItalic == 1)
                pbxTextBoxItalic.Image = Properties.Resources.ItalicActive;
            else
                pbxTextBoxItalic.Image = Properties.Resources.Italic;

            // orientacja tekstu (0 - horyzontalnie, 1 - pionowo)
            pbxTextBoxHorizontal.Image = Properties.Resources.Horizontal;
            // Both direction buttons are reset first so that only one ends up active; a direction
            // value other than 0 or 1 leaves both off.
            pbxTextBoxVertical.Image = Properties.Resources.Vertical;
            switch (editTemplate.textLines[id].TextBoxTextDir)
            {
                case 0:
                    pbxTextBoxHorizontal.Image = Properties.Resources.HorizontalActive;
                    break;
                case 1:
                    pbxTextBoxVertical.Image = Properties.Resources.VerticalActive;
                    break;
            }

            // ustawienie tekstu
            pbxTextBoxAlignLeft.Image = Properties.Resources.Left;
            pbxTextBoxAlignCenter.Image = Properties.Resources.Center;
            pbxTextBoxAlignRight.Image = Properties.Resources.Right;
            // Justify codes: 0 left, 1 center, 2 right. The pbxTextBoxAlign*_Click handlers use
            // the same codes.
            switch (editTemplate.textLines[id].TextBoxJustify)
            {
                case 0: // do lewej
                    pbxTextBoxAlignLeft.Image = Properties.Resources.LeftActive;
                    break;
                case 1: // do srodka
                    pbxTextBoxAlignCenter.Image = Properties.Resources.CenterActive;
                    break;
                case 2: // do prawej
                    pbxTextBoxAlignRight.Image = Properties.Resources.RightActive;
                    break;
            }
        }

        /// <summary>
        /// Fills the four coordinate boxes for line id and shows or hides its arrow buttons by
        /// whether the template has any lines. With no lines the boxes keep their old text and only
        /// become read-only. The width switch below runs in both cases and reads simpleLine[id].
        /// </summary>
        private void UpdateLineControls(int id)
        {
            // ustawienie wspolrzednych linii ciaglych na etykiecie
            if (editTemplate.iLinesCount > 0)
            {
                // With at least one line the boxes are made editable again, which matters after a
                // template with no lines was shown.
                txtLineX1.ReadOnly = txtLineX2.ReadOnly = txtLineY1.ReadOnly = txtLineY2.ReadOnly = false;
                txtLineX1.Text = editTemplate.simpleLine[id].X1.ToString();
                txtLineX2.Text = editTemplate.simpleLine[id].X2.ToString();
                txtLineY1.Text = editTemplate.simpleLine[id].Y1.ToString();
                txtLineY2.Text = editTemplate.simpleLine[id].Y2.ToString();
                pbxX1Left.Visible = pbxX1Right.Visible = pbxX2Left.Visible = pbxX2Right.Visible = pbxY1Left.Visible = 
                    pbxY1Right.Visible = pbxY2Left.Visible = pbxY2Right.Visible = true;
            }
            else
            {
                txtLineX1.ReadOnly = txtLineX2.ReadOnly = txtLineY1.ReadOnly = txtLineY2.ReadOnly = true;
                pbxX1Left.Visible = pbxX1Right.Visible = pbxX2Left.Visible = pbxX2Right.Visible = pbxY1Left.Visible =
                    pbxY1Right.Visible = pbxY2Left.Visible = pbxY2Right.Visible = false;
            }

            // ustawienie szerokosci linii (1lub 2px)
            pbxLineBorder1.Image = Properties.Resources.Border1px;
            pbxLineBorder2.Image = Properties.Resources.Border2px;
            // Line width is stored in pixels. Only 1 and 2 have a button, matching
            // pbxLineBorder1_Click and pbxLineBorder2_Click.
            switch (editTemplate.simpleLine[id].iBorder)
            {
                case 1:
                    pbxLineBorder1.Image = Properties.Resources.Border1pxActive;
                    break;
                case 2:
                    pbxLineBorder2.Image = Properties.Resources.Border2pxActive;
                    break;
            }
        }

        /// <summary>
        /// The template holds at most one graphic. Its boxes and arrows are shown only when
        /// iGraphicsCount is exactly 1; any other count hides them and leaves their text as it was.
        /// </summary>
        public void UpdateGraphicsControls()
        {
            // ustawienie pozycji i rozmiaru grafiki
            if (editTemplate.iGraphicsCount ==1)
            {
                txtGraphicsLeft.Text = editTemplate.iGraphicsLeft.ToString();
                txtGraphicsTop.Text = editTemplate.iGraphicsTop.ToString();
                txtGraphicsSize.Text = editTemplate.iGraphicsSize.ToString();
                txtGraphicsLeft.Visible = txtGraphicsSize.Visible = txtGraphicsTop.Visible = true;
                pbxGraphicsLeftLeft.Visible = pbxGraphicsLeftRight.Visible = pbxGraphicsSizeLeft.Visible = pbxGraphicsSizeRight.Visible = pbxGraphicsTopLeft.Visible = pbxGraphicsTopRight.Visible = true;
            }
            else
            {
                txtGraphicsLeft.Visible = txtGraphicsSize.Visible = txtGraphicsTop.Visible = false;
                pbxGraphicsLeftLeft.Visible = pbxGraphicsLeftRight.Visible = pbxGraphicsSizeLeft.Visible = pbxGraphicsSizeRight.Visible = pbxGraphicsTopLeft.Visible = pbxGraphicsTopRight.Visible = false;
            }
        }

        /// <summary>
        /// Loads Templates/edit.elt into editTemplate and fills every control from it. Returns
        /// false, touching nothing, when the file does not exist. The path is relative, so it is
        /// resolved against the process's current directory.
        /// </summary>
        public bool InicjowanieKontrolekEdycji()
        {
            // upewnienie sie ze plik edit.elt istnieje; w razie potrzeby wyswietlenie stosownej informacji i zatrzymanie dzialania funkcji
            string tpname = System.IO.Path.Combine("Templates", "edit.elt");
            if (!System.IO.File.Exists(tpname))
            {
                // Only existence is checked here. A file that exists but cannot be read is passed
                // straight to LoadTemplate.
                System.Windows.Forms.MessageBox.Show("File " + tpname + " is missing or has incorrect structure.", "PelvaFen");
                return false;
            }

            // wczytanie szablonu przeznaczonego do edycji
            editTemplate.LoadTemplate(tpname);

            // podstawowe parametry szablonu etykiety
            txtTemplateName.Text = editTemplate.iTemplateName;
            // Width and height are shown in labels, not text boxes, so this form cannot change the
            // template's size.
            lblTemplateWidth.Text = editTemplate.iTemplateWidth.ToString();
            lblTemplateHeight.Text = editTemplate.iTemplateHeight.ToString();
            txtPinOffset.Text = editTemplate.iTemplatePinOffset.ToString();
            UpdateBorderAndPinPointControl();

            // pola tekstowe - lista zawiera liczby od 1 do iTextBoxesCount
            lblTextBoxesCount.Text = editTemplate.iTextBoxesCount.ToString();
            // The list is rebuilt from scratch so that reopening does not stack entries. Example:
            // iTextBoxesCount = 3 gives the items "1", "2", "3".
            cbxTextBox.Items.Clear();
            for (int i = 1; i <=editTemplate.iTextBoxesCount ;i++) 
                cbxTextBox.Items.Add(i.ToString());

            // After Clear the selection index is -1, so choosing "1" raises
            // cbxTextBox_SelectedIndexChanged, which sets iSelectedTextLine to 0 and renders the
            // preview. With no text fields "1" is not found and no event fires.
            cbxTextBox.SelectedItem = "1";
            // Called directly as well, so the controls are filled even when the selection above
            // raised no event.
            UpdateTextBoxesControls(0);

            // linie proste - lista zawiera liczby od 1 do iLinesCount
            // jezeli ilosc linii = 0, kontrolki edycyjne linii sa wylaczane w UpdateLineControls
            lblLinesCount.Text = editTemplate.iLinesCount.ToString();
            cbxLine.Items.Clear();
            for (int i=1;i<=editTemplate.iLinesCount;i++)
                cbxLine.Items.Add(i.ToString());
            // As with the text fields, this raises cbxLine_SelectedIndexChanged when at least one
            // line exists, setting iSelectedLine to 0.
            cbxLine.SelectedItem = "1";
            editTemplate.iSelectedTextLine = 0;
            UpdateLineControls(0);

            // grafika (0 lub 1) - przy braku grafiki kontrolki edycyjne sa ukrywane
            lblGraphicsCount.Text = editTemplate.iGraphicsCount.ToString();
            UpdateGraphicsControls();

            // przeprowadzenie przebiegu funkcji poprawnie skonczone
            return true;
        }

        /// <summary>
        /// Public helper that saves under the given name, or under the template's own iTemplateName
        /// when given exactly an empty string. Text of only spaces is not replaced. The save button
        /// calls SaveTemplate directly instead.
        /// </summary>
        public void SaveEditTemplate(string strNewTemplateName)
        {
            // zapisanie edytowanego szablonu pod podana nazwa;
            // przy pustej nazwie uzywana jest nazwa biezacego szablonu
            string path=strNewTemplateName;
            if (path == "") path = editTemplate.iTemplateName;
            
            editTemplate.SaveTemplate(path);
        }

        /// <summary>
        /// Draws both rulers into the bitmaps made in the constructor and assigns them to their
        /// boxes. Nothing is cleared first, so a second call draws over the first result.
        /// </summary>
        public void RysujLinijki()
        {
            // The Graphics objects, font and StringFormat are disposed at the end. The bitmaps are
            // not, because the picture boxes keep showing them.
            Graphics LeftRuler = Graphics.FromImage(bmpLinijkaLewa);
            LeftRuler.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            LeftRuler.SmoothingMode = SmoothingMode.HighQuality;
            Graphics TopRuler = Graphics.FromImage(bmpLinijkaGorna);
            TopRuler.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            TopRuler.SmoothingMode = SmoothingMode.HighQuality;
            Font fntSmall = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;

            // rysuje dluga prosta linie po lewej pionowej linijki
            LeftRuler.DrawLine(Pens.Gray, 15, 0, 15, 360);
            // rysuje kolejne podzialki pionowej linijki
            float increment = 0;
            // Each step is 4 times the pixels in a millimetre: 4 × 3.7795 ≈ 15.12 px. Every fifth
            // step gets a long tick and its step number. The left ruler has 24 steps; the last, i
            // = 23, sits at (int)(347.7 + 6) = 353, inside the 360 px box.
            for (int i = 0; i < 24; i++)
            {
                // The 6 px offset lines tick 0 up with the preview. The left ruler's box starts at
                // y = 286, and 286 + 6 = 292, the top of pbxPodglad. The numbers are drawn 1 px
                // further on, at +7.
                increment = 4 * (iPixelsInCm / 10) * i;
                if (i % 5 == 0)
                {
                    // dluzsza kreska co piata podzialke pionowej linijki
                    LeftRuler.DrawLine(Pens.Gray, 0, (int)(increment + 6), 15, (int)(increment + 6));
                    // numer podzialki
                    LeftRuler.DrawString("" + i, fntSmall, Brushes.Gray, 0, (int)(increment + 7), sf);
                }
                else
                    LeftRuler.DrawLine(Pens.Gray, 10, (int)(increment + 6), 15, (int)(increment + 6));

            }

            // rysuje dluga prosta linie po poziomej linijce u gory
            TopRuler.DrawLine(Pens.Gray, 0, 15, 920, 15);
            // rysuje kolejne podzialki poziomej linijki
            for (int i = 0; i < 61; i++)
            {
                // The top ruler has 61 steps. Its box starts at x = 24, so tick 0 lands at 24 + 6
                // = 30, the left edge of pbxPodglad. The last step, i = 60, is at (int)(907.1 + 6)
                // = 913, inside the 935 px box.
                increment = 4 * (iPixelsInCm / 10) * i;
                if (i % 5 == 0)
                {
                    // dluzsza kreska co piata podzialke poziomej linijki
                    TopRuler.DrawLine(Pens.Gray, (int)(increment + 6), 0, (int)(increment + 6), 15);
                    // numer podzialki
                    TopRuler.DrawString("" + i, fntSmall, Brushes.Gray, (int)(increment + 7), 0, sf);
                }
                else
                    TopRuler.DrawLine(Pens.Gray, (int)(increment + 6), 10, (int)(increment + 6), 15);
            }

            // przypisanie wygenerowanych linijek do kontrolek
            pbxLinijkaLewa.Image = bmpLinijkaLewa;
            // The bitmaps stay assigned to the boxes, so they must not be disposed here.
            pbxLinijkaGorna.Image = bmpLinijkaGorna;

            LeftRuler.Dispose();
            TopRuler.Dispose();
            fntSmall.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Runs on every close: save, cancel or the window's close box. It always shows btnEditELT
        /// again on the main form and clears bEditionMode on editTemplate. The reload steps run
        /// only when the close was not a cancel.
        /// </summary>
        private void EditLabelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // uchwyt formy
            uchwytFormy.btnEditELT.Visible = true;

            // informacja dla MainForm.cs ze zakonczono edycje szablonu etykiety
            editTemplate.bEditionMode = false;

            // dzialania po zakonczeniu edycji szablonu etykiety
            if (!AnulowanieEdycji)
            {
                // odswiezenie listy szablonow w glownym oknie MainForm
                uchwytFormy.WczytajSzablony();
                // przeladuj biezacy szablon w MainForm (jezeli taki istnieje)
                if (uchwytFormy.szablonEtykiety.iTemplateName == txtTemplateName.Text)
                {
                    // The main form reloads its current template only if its name equals the text
                    // now in txtTemplateName, not the name the edit started from. It then redraws
                    // both its real-size view and its preview from the reloaded file.
                    uchwytFormy.szablonEtykiety.LoadTemplate(System.IO.Path.Combine("Templates", txtTemplateName.Text + ".elt"));
                    uchwytFormy.pbxOryginal.Image = uchwytFormy.szablonEtykiety.RealSizeLabel(uchwytFormy.pbxOryginal.Width, uchwytFormy.pbxOryginal.Height);
                    uchwytFormy.pbxPodglad.Image = uchwytFormy.szablonEtykiety.GetLabel("", false);
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the button moves focus to it, so the Leave handler of the box being edited runs
        /// first and its value reaches editTemplate before saving. Text of only spaces counts as
        /// empty and is refused with a message, leaving the form open.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            // pusta nazwa szablonu nie jest akceptowana
             if (txtTemplateName.Text.Trim() == "")
             {
                 System.Windows.Forms.MessageBox.Show("Incorrect template name.", "PelvaFen");
             }
             else
             {
                 // The name is passed as typed, untrimmed. Close then runs FormClosing with
                 // AnulowanieEdycji false, so the main form reloads its template list.
                 editTemplate.SaveTemplate(txtTemplateName.Text);
                 Close();
             }
        }

        private void EditLabelForm_Load(object sender, EventArgs e)
        {
 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag must be set before Close, because FormClosing reads it during Close.
            AnulowanieEdycji = true;
            Close();
        }

        /// <summary>
        /// Items are one-based strings, so the item is parsed and reduced by one: choosing "3"
        /// selects textLines[2]. The preview is redrawn even though no value changed.
        /// </summary>
        private void cbxTextBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selection = int.Parse((string)cbxTextBox.SelectedItem);
            // The index is updated before UpdateTextBoxesControls. That call sets
            // txtTextBoxDefaultText.Text, whose TextChanged handler writes into
            // textLines[iSelectedTextLine], so the old index would copy this field's text into the
            // previous field.
            editTemplate.iSelectedTextLine = selection-1;
            UpdateTextBoxesControls(editTemplate.iSelectedTextLine);
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void cbxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when UpdateTextBoxesControls selects the stored font, writing the same
            // name back and redrawing once more.
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontName = (string)cbxFontName.SelectedItem;
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void cbxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are strings such as "9", so the selected item is parsed back to an int
            // before being stored.
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontSize = int.Parse((string)cbxFontSize.SelectedItem);
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxBold_Click(object sender, EventArgs e)
        {
            // Toggles between 0 and 1 and switches the icon to match. A stored value other than 0
            // or 1 is left unchanged, but the preview is still redrawn.
            switch (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontBold)
            {
                case 0:
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontBold = 1;
                    pbxTextBoxBold.Image = Properties.Resources.BoldActive;
                    break;
                case 1:
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontBold = 0;
                    pbxTextBoxBold.Image = Properties.Resources.Bold;
                    break;
            }
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxItalic_Click(object sender, EventArgs e)
        {
            switch (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontItalic)
            {
                case 0:
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontItalic = 1;
                    pbxTextBoxItalic.Image = Properties.Resources.ItalicActive;
                    break;
                case 1:
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxFontItalic = 0;
                    pbxTextBoxItalic.Image = Properties.Resources.Italic;
                    break;
            }
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxHorizontal_Click(object sender, EventArgs e)
        {
            // Acts only when the field is currently vertical. Clicking the already active
            // horizontal button changes nothing but still redraws.
            if (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTextDir == 1)
            {
                pbxTextBoxHorizontal.Image = Properties.Resources.HorizontalActive;
                pbxTextBoxVertical.Image = Properties.Resources.Vertical;
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTextDir = 0;
            }
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxVertical_Click(object sender, EventArgs e)
        {
            // The mirror of the horizontal handler: it switches only from 0 to 1.
            if (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTextDir == 0)
            {
                pbxTextBoxHorizontal.Image = Properties.Resources.Horizontal;
                pbxTextBoxVertical.Image = Properties.Resources.VerticalActive;
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTextDir = 1;
            }
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxAlignLeft_Click(object sender, EventArgs e)
        {
            // Alignment is not toggled. Each of the three buttons sets all three icons and stores
            // its own code, here 0.
            pbxTextBoxAlignLeft.Image = Properties.Resources.LeftActive;
            pbxTextBoxAlignCenter.Image = Properties.Resources.Center;
            pbxTextBoxAlignRight.Image = Properties.Resources.Right;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxJustify = 0;
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxAlignCenter_Click(object sender, EventArgs e)
        {
            pbxTextBoxAlignLeft.Image = Properties.Resources.Left;
            pbxTextBoxAlignCenter.Image = Properties.Resources.CenterActive;
            pbxTextBoxAlignRight.Image = Properties.Resources.Right;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxJustify = 1;
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxTextBoxAlignRight_Click(object sender, EventArgs e)
        {
            pbxTextBoxAlignLeft.Image = Properties.Resources.Left;
            pbxTextBoxAlignCenter.Image = Properties.Resources.Center;
            pbxTextBoxAlignRight.Image = Properties.Resources.RightActive;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxJustify = 2;
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        /// <summary>
        /// The arrow buttons call this handler directly before reading the box back. After it
        /// returns, the box holds either the applied number or the stored value.
        /// </summary>
        private void txtTextBoxLeft_Leave(object sender, EventArgs e)
        {
            // pobieranie wartosci tekstu z kontrolki edycyjnej (typ - string)
            string tekst = txtTextBoxLeft.Text;

            // sprawdzenie czy wprowadzona wartosc typu string jest liczba (mogla zostac wprowadzona 'kraimaporka' i nie mozna wtedy konwertowac na liczbe typu integer)
            if (uchwytFormy.IsNumeric(tekst))
            {
                // pobieranie z kontrolki edycyjnej wartosci wprowadzonej przez uzytkownika
                int edit_value = int.Parse(tekst);

                // jezeli ta sama wartosc typu integer nie jest wprowadzana wielokrotnie nie ma potrzeby odswiezania szablonu
                if (edit_value != editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft)
                {
                    // edytowanie widoku tekstowego (przypisanie aktualnie wprowadzonej wartosci)
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft = edit_value;

                    // generowanie etykiety i przypisywanie jej wygenerowanego obrazu do PictureBox
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                // przywrocenie poprzedniej wartosci do kontrolki edycyjnej
                txtTextBoxLeft.Text = editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft.ToString();
            }   
        }

        /// <summary>
        /// Same pattern as the left-position box: a numeric entry that differs from the model is
        /// stored and redrawn, an equal one is ignored, and any other entry is replaced by the
        /// stored value.
        /// </summary>
        private void txtTextBoxTop_Leave(object sender, EventArgs e)
        {
            string tekst = txtTextBoxTop.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop)
                {
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtTextBoxTop.Text = editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop.ToString();
            }
        }

        /// <summary>
        /// Same pattern as the left-position box, applied to the field's width.
        /// </summary>
        private void txtTextBoxWidth_Leave(object sender, EventArgs e)
        {
            string tekst = txtTextBoxWidth.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth)
                {
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtTextBoxWidth.Text = editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth.ToString();
            }
        }

        /// <summary>
        /// Same pattern as the left-position box, applied to the field's height.
        /// </summary>
        private void txtTextBoxHeight_Leave(object sender, EventArgs e)
        {
            string tekst = txtTextBoxHeight.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight)
                {
                    editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtTextBoxHeight.Text = editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight.ToString();
            }
        }

        /// <summary>
        /// TextChanged below already stores every keystroke, so the two values normally match here
        /// and no second redraw happens.
        /// </summary>
        private void txtTextBoxDefaultText_Leave(object sender, EventArgs e)
        {
            string tekst = txtTextBoxDefaultText.Text;
            if (tekst != editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxDefaultText)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxDefaultText = tekst;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        /// <summary>
        /// Stores and redraws on every keystroke. It also fires when UpdateTextBoxesControls sets
        /// the text from code, which writes the same value back into the selected field.
        /// </summary>
        private void txtTextBoxDefaultText_TextChanged(object sender, EventArgs e)
        {
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxDefaultText = txtTextBoxDefaultText.Text;
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        /// <summary>
        /// Same mapping as for text fields: choosing "2" selects simpleLine[1].
        /// </summary>
        private void cbxLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // wpisy w cbx sa numerami linii liczonymi od 1, 
            // indeks linii jest zatem o 1 mniejszy od wpisu
            int selection = int.Parse((string)cbxLine.SelectedItem);
            editTemplate.iSelectedLine = selection - 1;
            UpdateLineControls(editTemplate.iSelectedLine);
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        /// <summary>
        /// Stores the name exactly as typed, with no check. The save button and FormClosing read
        /// txtTemplateName.Text directly.
        /// </summary>
        private void txtTemplateName_Leave(object sender, EventArgs e)
        {
            editTemplate.iTemplateName = txtTemplateName.Text;
        }

        /// <summary>
        /// The pin offset also limits how far the left, top, width and height arrows may go, and
        /// where Expand Left puts the field's left edge.
        /// </summary>
        private void txtPinOffset_Leave(object sender, EventArgs e)
        {
            // pobieranie wartosci tekstu z kontrolki edycyjnej (typ - string)
            string tekst = txtPinOffset.Text;
            // sprawdzenie czy wprowadzona wartosc typu string jest liczba (mogla zostac wprowadzona 'kraimaporka' i nie mozna wtedy konwertowac na liczbe typu integer)
            if (uchwytFormy.IsNumeric(tekst))
            {
                // pobieranie z kontrolki edycyjnej wartosci wprowadzonej przez uzytkownika
                int edit_value = int.Parse(tekst);

                // jezeli ta sama wartosc typu integer nie jest wprowadzana wielokrotnie nie ma potrzeby odswiezania szablonu
                if (edit_value != editTemplate.iTemplatePinOffset)
                {
                    // przypisanie aktualnie wprowadzonej wartosci
                    editTemplate.iTemplatePinOffset = edit_value;

                    // generowanie etykiety i przypisywanie jej wygenerowanego obrazu do PictureBox
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                // przywrocenie poprzedniej wartosci do kontrolki edycyjnej
                txtPinOffset.Text = editTemplate.iTemplatePinOffset.ToString();
            }
        }

        /// <summary>
        /// Each pin button stores its code (0 to 4, as listed in UpdateBorderAndPinPointControl)
        /// and redraws both the pin icons and the preview. Clicking the active button repeats the
        /// same work.
        /// </summary>
        private void pbxPinNone_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplatePinPoint = 0;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxPinLeft_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplatePinPoint = 1;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxPinCenter_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplatePinPoint = 2;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxPinRight_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplatePinPoint = 3;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxPinBoth_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplatePinPoint = 4;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        /// <summary>
        /// Border buttons store the width in pixels, 1 or 2, and refresh the icons and preview the
        /// same way as the pin buttons.
        /// </summary>
        private void pbxBorder1_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplateBorder = 1;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxBorder2_Click(object sender, EventArgs e)
        {
            editTemplate.iTemplateBorder = 2;
            UpdateBorderAndPinPointControl();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        /// <summary>
        /// Reads and writes simpleLine[iSelectedLine]. When the template has no lines these boxes
        /// are read-only, so their text cannot change and the numeric branch finds nothing new.
        /// </summary>
        private void txtLineX1_Leave(object sender, EventArgs e)
        {
            // pobieranie wartosci tekstu z kontrolki edycyjnej (typ - string)
            string tekst = txtLineX1.Text;

            // sprawdzenie czy wprowadzona wartosc typu string jest liczba (mogla zostac wprowadzona 'kraimaporka' i nie mozna wtedy konwertowac na liczbe typu integer)
            if (uchwytFormy.IsNumeric(tekst))
            {
                // pobieranie z kontrolki edycyjnej wartosci wprowadzonej przez uzytkownika
                int edit_value = int.Parse(tekst);

                // jezeli ta sama wartosc typu integer nie jest wprowadzana wielokrotnie nie ma potrzeby odswiezania szablonu
                if (edit_value != editTemplate.simpleLine[editTemplate.iSelectedLine].X1)
                {
                    // edytowanie linii (przypisanie aktualnie wprowadzonej wartosci)
                    editTemplate.simpleLine[editTemplate.iSelectedLine].X1 = edit_value;

                    // generowanie etykiety i przypisywanie jej wygenerowanego obrazu do PictureBox
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                // przywrocenie poprzedniej wartosci do kontrolki edycyjnej
                txtLineX1.Text = editTemplate.simpleLine[editTemplate.iSelectedLine].X1.ToString();
            }  
        }

        /// <summary>
        /// Same pattern as X1, for the first point's Y coordinate.
        /// </summary>
        private void txtLineY1_Leave(object sender, EventArgs e)
        {
            string tekst = txtLineY1.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.simpleLine[editTemplate.iSelectedLine].Y1)
                {
                    editTemplate.simpleLine[editTemplate.iSelectedLine].Y1 = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtLineY1.Text = editTemplate.simpleLine[editTemplate.iSelectedLine].Y1.ToString();
            }
        }

        /// <summary>
        /// Same pattern as X1, for the second point's X coordinate.
        /// </summary>
        private void txtLineX2_Leave(object sender, EventArgs e)
        {
            string tekst = txtLineX2.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.simpleLine[editTemplate.iSelectedLine].X2)
                {
                    editTemplate.simpleLine[editTemplate.iSelectedLine].X2 = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtLineX2.Text = editTemplate.simpleLine[editTemplate.iSelectedLine].X2.ToString();
            }
        }

        /// <summary>
        /// Same pattern as X1, for the second point's Y coordinate.
        /// </summary>
        private void txtLineY2_Leave(object sender, EventArgs e)
        {
            string tekst = txtLineY2.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.simpleLine[editTemplate.iSelectedLine].Y2)
                {
                    editTemplate.simpleLine[editTemplate.iSelectedLine].Y2 = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtLineY2.Text = editTemplate.simpleLine[editTemplate.iSelectedLine].Y2.ToString();
            }
        }

        /// <summary>
        /// Changes the width only when the line is currently 2 px wide. Any other stored value is
        /// ignored and nothing is redrawn, unlike the label border buttons, which always set their
        /// value.
        /// </summary>
        private void pbxLineBorder1_Click(object sender, EventArgs e)
        {
            // 1px oznacza linie cienka, 2px linia gruba
            if (editTemplate.simpleLine[editTemplate.iSelectedLine].iBorder == 2)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].iBorder = 1;
                pbxLineBorder1.Image = Properties.Resources.Border1pxActive;
                pbxLineBorder2.Image = Properties.Resources.Border2px;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        /// <summary>
        /// Switches only a 1 px line to 2 px; otherwise it does nothing.
        /// </summary>
        private void pbxLineBorder2_Click(object sender, EventArgs e)
        {
            // 1px oznacza linie cienka, 2px linia gruba
            if (editTemplate.simpleLine[editTemplate.iSelectedLine].iBorder == 1)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].iBorder = 2;
                pbxLineBorder1.Image = Properties.Resources.Border1px;
                pbxLineBorder2.Image = Properties.Resources.Border2pxActive;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        /// <summary>
        /// Same pattern as the text field boxes, but the position and size belong to the template's
        /// single graphic, not to a selected item.
        /// </summary>
        private void txtGraphicsLeft_Leave(object sender, EventArgs e)
        {
            string tekst = txtGraphicsLeft.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.iGraphicsLeft)
                {
                    editTemplate.iGraphicsLeft = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtGraphicsLeft.Text = editTemplate.iGraphicsLeft.ToString();
            }
        }

        /// <summary>
        /// Same pattern, for the graphic's top position.
        /// </summary>
        private void txtGraphicsTop_Leave(object sender, EventArgs e)
        {
            string tekst = txtGraphicsTop.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.iGraphicsTop)
                {
                    editTemplate.iGraphicsTop = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtGraphicsTop.Text = editTemplate.iGraphicsTop.ToString();
            }
        }

        /// <summary>
        /// Same pattern, for the graphic's size.
        /// </summary>
        private void txtGraphicsSize_Leave(object sender, EventArgs e)
        {
            string tekst = txtGraphicsSize.Text;
            if (uchwytFormy.IsNumeric(tekst))
            {
                int edit_value = int.Parse(tekst);
                if (edit_value != editTemplate.iGraphicsSize)
                {
                    editTemplate.iGraphicsSize = edit_value;
                    pbxPodglad.Image = editTemplate.GetLabel("", false);
                }
            }
            else
            {
                txtGraphicsSize.Text = editTemplate.iGraphicsSize.ToString();
            }
        }

        /// <summary>
        /// The arrow buttons read the current value from the text box, not from the model. The
        /// picture boxes take no focus, so each first runs the box's Leave handler, which applies a
        /// typed number or puts back the stored value. Left moves one pixel toward 0 and stops at 0.
        /// </summary>
        private void pbxLeftLeft_Click(object sender, EventArgs e)
        {
            // After this call the box holds digits from the user or the stored value, so the text
            // is parsed back rather than read from the model.
            txtTextBoxLeft_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxLeft.Text);
            // The left position stops at 0: 1 becomes 0, and 0 stays 0 with no redraw.
            if (edit_value > 0)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft = edit_value-1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxLeft.Text = (edit_value - 1).ToString();
            }
        }

        private void pbxLeftRight_Click(object sender, EventArgs e)
        {
            txtTextBoxLeft_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxLeft.Text);
            // The upper limit is the bitmap width minus the pin offset, compared as a float. With
            // width 300 and offset 10 the value rises while below 290, so 289 becomes 290 and
            // stops there. The field's width is not part of this limit.
            if (edit_value < editTemplate.fLabelBmpWidth - editTemplate.iTemplatePinOffset)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft = edit_value + 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxLeft.Text = (edit_value + 1).ToString();
            }
        }

        private void pbxTopLeft_Click(object sender, EventArgs e)
        {
            txtTextBoxTop_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxTop.Text);
            // The top position stops at 0, like the left position.
            if (edit_value > 0)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop = edit_value - 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxTop.Text = (edit_value - 1).ToString();
            }
        }

        private void pbxTopRight_Click(object sender, EventArgs e)
        {
            txtTextBoxTop_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxTop.Text);
            // The vertical limit also subtracts the horizontal pin offset: with height 120 and
            // offset 10 the top stops at 110.
            if (edit_value < editTemplate.fLabelBmpHeight - editTemplate.iTemplatePinOffset)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop = edit_value + 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxTop.Text = (edit_value + 1).ToString();
            }
        }

        private void pbxWidthLeft_Click(object sender, EventArgs e)
        {
            txtTextBoxWidth_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxWidth.Text);
            // Width never drops below 8: 9 becomes 8, and 8 stays 8.
            if (edit_value > 8)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth = edit_value - 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxWidth.Text = (edit_value - 1).ToString();
            }
        }

        private void pbxWidthRight_Click(object sender, EventArgs e)
        {
            txtTextBoxWidth_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxWidth.Text);
            // The width is compared on its own against the bitmap width minus the pin offset,
            // without adding the field's left position.
            if (edit_value < editTemplate.fLabelBmpWidth - editTemplate.iTemplatePinOffset)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth = edit_value + 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxWidth.Text = (edit_value + 1).ToString();
            }
        }

        private void pbxHeightLeft_Click(object sender, EventArgs e)
        {
            txtTextBoxHeight_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxHeight.Text);
            // Height has the same minimum of 8 as width.
            if (edit_value > 8)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight = edit_value - 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxHeight.Text = (edit_value - 1).ToString();
            }
        }

        private void pbxHeightRight_Click(object sender, EventArgs e)
        {
            txtTextBoxHeight_Leave(sender, e);
            int edit_value = int.Parse(txtTextBoxHeight.Text);
            // Uses the same limit as the top arrow: bitmap height minus pin offset.
            if (edit_value < editTemplate.fLabelBmpHeight - editTemplate.iTemplatePinOffset)
            {
                editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight = edit_value + 1;
                pbxPodglad.Image = editTemplate.GetLabel("", false);
                txtTextBoxHeight.Text = (edit_value + 1).ToString();
            }
        }

        private void pbxExpandRight_Click(object sender, EventArgs e)
        {
            // Stretches the field so its right edge stops one pin offset short of the bitmap's
            // right side. Example: width 300.0, left 40, offset 10 gives 300 − 40 − 10 = 250, so
            // the right edge is at 290. The width is cast to int first, dropping any fraction.
            int edit_value = (int)editTemplate.fLabelBmpWidth - editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft - editTemplate.iTemplatePinOffset;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth = edit_value;
            txtTextBoxWidth.Text = edit_value.ToString();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxExpandLeft_Click(object sender, EventArgs e)
        {
            // Moves the left edge to the pin offset and keeps the right edge where it was.
            // Example: left 40, width 100, offset 10 gives width (40 − 10) + 100 = 130 and left
            // 10, so the right edge stays at 140.
            int edit_valueWidth = (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft - editTemplate.iTemplatePinOffset)+editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxLeft = editTemplate.iTemplatePinOffset;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxWidth = edit_valueWidth;
            txtTextBoxLeft.Text = editTemplate.iTemplatePinOffset.ToString();
            txtTextBoxWidth.Text = edit_valueWidth.ToString();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxExpandBottom_Click(object sender, EventArgs e)
        {
            // The bottom margin is a fixed 5 px, not the pin offset. Example: bitmap height 120
            // and top 30 give height 120 − 30 − 5 = 85, so the bottom edge is at 115.
            int edit_value = (int)editTemplate.fLabelBmpHeight - editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop - 5;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight = edit_value;
            txtTextBoxHeight.Text = edit_value.ToString();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxExpandTop_Click(object sender, EventArgs e)
        {
            // Moves the top edge to the fixed 5 px margin and keeps the bottom edge. Example: top
            // 30, height 50 gives height (30 − 5) + 50 = 75, so the bottom stays at 80.
            int edit_valueHeight = (editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop - 5) + editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxTop = 5;
            editTemplate.textLines[editTemplate.iSelectedTextLine].TextBoxHeight = edit_valueHeight;
            txtTextBoxTop.Text = "5";
            txtTextBoxHeight.Text = edit_valueHeight.ToString();
            pbxPodglad.Image = editTemplate.GetLabel("", false);
        }

        private void pbxX1Left_Click(object sender, EventArgs e)
        {
            txtLineX1_Leave(sender, e);
            int edit_value = int.Parse(txtLineX1.Text);
            // Line coordinates stop at 0. Unlike the text field arrows, these handlers update the
            // box before redrawing, which makes no difference to the result.
            if (edit_value > 0)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].X1 = edit_value - 1;
                txtLineX1.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxX1Right_Click(object sender, EventArgs e)
        {
            txtLineX1_Leave(sender, e);
            int edit_value = int.Parse(txtLineX1.Text);
            // Line X coordinates are kept within 0 to width − 1 and ignore the pin offset. With
            // width 300, 298 becomes 299 and then stops.
            if (edit_value < editTemplate.fLabelBmpWidth - 1)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].X1 = edit_value + 1;
                txtLineX1.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxY1Left_Click(object sender, EventArgs e)
        {
            txtLineY1_Leave(sender, e);
            int edit_value = int.Parse(txtLineY1.Text);
            // Same lower limit of 0 as X1.
            if (edit_value > 0)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].Y1 = edit_value - 1;
                txtLineY1.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxY1Right_Click(object sender, EventArgs e)
        {
            txtLineY1_Leave(sender, e);
            int edit_value = int.Parse(txtLineY1.Text);
            // Y coordinates use the bitmap height instead: with height 120 the largest value
            // reached is 119.
            if (edit_value < editTemplate.fLabelBmpHeight - 1)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].Y1 = edit_value + 1;
                txtLineY1.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxX2Left_Click(object sender, EventArgs e)
        {
            txtLineX2_Leave(sender, e);
            int edit_value = int.Parse(txtLineX2.Text);
            // Same lower limit of 0 as X1.
            if (edit_value > 0)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].X2 = edit_value - 1;
                txtLineX2.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxX2Right_Click(object sender, EventArgs e)
        {
            txtLineX2_Leave(sender, e);
            int edit_value = int.Parse(txtLineX2.Text);
            // Same upper limit as X1: bitmap width minus 1.
            if (edit_value < editTemplate.fLabelBmpWidth - 1)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].X2 = edit_value + 1;
                txtLineX2.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxY2Left_Click(object sender, EventArgs e)
        {
            txtLineY2_Leave(sender, e);
            int edit_value = int.Parse(txtLineY2.Text);
            // Same lower limit of 0 as X1.
            if (edit_value > 0)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].Y2 = edit_value - 1;
                txtLineY2.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxY2Right_Click(object sender, EventArgs e)
        {
            txtLineY2_Leave(sender, e);
            int edit_value = int.Parse(txtLineY2.Text);
            // Same upper limit as Y1: bitmap height minus 1.
            if (edit_value < editTemplate.fLabelBmpHeight - 1)
            {
                editTemplate.simpleLine[editTemplate.iSelectedLine].Y2 = edit_value + 1;
                txtLineY2.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsLeftLeft_Click(object sender, EventArgs e)
        {
            txtGraphicsLeft_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsLeft.Text);
            // The graphic's left position stops at 0.
            if (edit_value > 0)
            {
                editTemplate.iGraphicsLeft = edit_value - 1;
                txtGraphicsLeft.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsLeftRight_Click(object sender, EventArgs e)
        {
            txtGraphicsLeft_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsLeft.Text);
            // The graphic's left position reaches at most width − 1, whatever its size, so the
            // graphic can extend past the right edge.
            if (edit_value < editTemplate.fLabelBmpWidth - 1)
            {
                editTemplate.iGraphicsLeft = edit_value + 1;
                txtGraphicsLeft.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsTopLeft_Click(object sender, EventArgs e)
        {
            txtGraphicsTop_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsTop.Text);
            // The graphic's top position stops at 0.
            if (edit_value > 0)
            {
                editTemplate.iGraphicsTop = edit_value - 1;
                txtGraphicsTop.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsTopRight_Click(object sender, EventArgs e)
        {
            txtGraphicsTop_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsTop.Text);
            // The graphic's top position reaches at most height − 1.
            if (edit_value < editTemplate.fLabelBmpHeight - 1)
            {
                editTemplate.iGraphicsTop = edit_value + 1;
                txtGraphicsTop.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsSizeLeft_Click(object sender, EventArgs e)
        {
            txtGraphicsSize_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsSize.Text);
            // The graphic's size never drops below 5: 6 becomes 5, and 5 stays.
            if (edit_value > 5)
            {
                editTemplate.iGraphicsSize = edit_value - 1;
                txtGraphicsSize.Text = (edit_value - 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        private void pbxGraphicsSizeRight_Click(object sender, EventArgs e)
        {
            txtGraphicsSize_Leave(sender, e);
            int edit_value = int.Parse(txtGraphicsSize.Text);
            // Growth stops at the smaller of the two limits. With width 300 and height 100, 98
            // becomes 99, and then 99 is not below 99, so it stops.
            if (edit_value < editTemplate.fLabelBmpHeight - 1 && edit_value < editTemplate.fLabelBmpWidth)
            {
                editTemplate.iGraphicsSize = edit_value + 1;
                txtGraphicsSize.Text = (edit_value + 1).ToString();
                pbxPodglad.Image = editTemplate.GetLabel("", false);
            }
        }

        /// <summary>
        /// Selects the text field the user clicked in the preview. The mouse point is tested
        /// against each field's rectangle as stored, so field coordinates are taken as pixels of
        /// the preview box.
        /// </summary>
        private void pbxPodglad_MouseClick(object sender, MouseEventArgs e)
        {
            Rectangle textRec = new Rectangle();
            Point p = new Point(e.X, e.Y);
            // −1 means no field was hit. A click outside every field changes nothing.
            int edit_value=-1;
            for (int i = 0; i < editTemplate.iTextBoxesCount; i++)
            {
                textRec.Location = new Point(editTemplate.textLines[i].TextBoxLeft, editTemplate.textLines[i].TextBoxTop);
                textRec.Size = new Size(editTemplate.textLines[i].TextBoxWidth,editTemplate.textLines[i].TextBoxHeight);
                // Fields are checked in index order and the loop stops at the first hit, so where
                // fields overlap the lower-numbered one wins. Contains includes the left and top
                // edges and excludes the right and bottom: a field at 10,20 of size 100x30 takes a
                // click at (109,49) but not one at (110,20).
                if (textRec.Contains(p)) { edit_value = i; break; };
            }
            if (edit_value != -1)
            {
                // The zero-based hit index is turned back into its one-based item text. Setting
                // SelectedIndex raises cbxTextBox_SelectedIndexChanged, which loads the field into
                // the controls and redraws; picking the field already selected raises no event.
                int idx = cbxTextBox.Items.IndexOf((edit_value+1).ToString());
                cbxTextBox.SelectedIndex = idx;
            }
        }
    }
}
