using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PelvaFenZENVALIX
{
    /// <summary>
    /// The templates in Templates/, the selected one at real size and in its preview, and the
    /// button that opens the editor on it.
    /// </summary>
    public partial class MainForm : Form
    {
        private const string EditFileName = "edit";

        public SzablonEtykiety szablonEtykiety = new SzablonEtykiety();

        public MainForm()
        {
            InitializeComponent();
            WczytajSzablony();
            if (lbxSzablony.Items.Count > 0)
                lbxSzablony.SelectedIndex = 0;
        }

        private static string TemplatePath(string name)
        {
            return Path.Combine("Templates", name + ".elt");
        }

        /// <summary>
        /// Fills the list with the templates in Templates/ (the editor's working copy aside),
        /// keeping the selection.
        /// </summary>
        public void WczytajSzablony()
        {
            var selected = lbxSzablony.SelectedItem;
            lbxSzablony.Items.Clear();
            var names = Directory.GetFiles("Templates", "*.elt").Select(Path.GetFileNameWithoutExtension)
                .Where(n => n != EditFileName).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase);
            foreach (var name in names)
                lbxSzablony.Items.Add(name);
            if (selected != null && lbxSzablony.Items.Contains(selected))
                lbxSzablony.SelectedItem = selected;
        }

        /// <summary>
        /// True exactly when int.Parse accepts the text.
        /// </summary>
        public bool IsNumeric(string text)
        {
            return int.TryParse(text, out _);
        }

        private void lbxSzablony_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbxSzablony.SelectedItem == null) return;
            szablonEtykiety.LoadTemplate(TemplatePath((string)lbxSzablony.SelectedItem));
            pbxOryginal.Image = szablonEtykiety.RealSizeLabel(pbxOryginal.Width, pbxOryginal.Height);
            pbxPodglad.Image = szablonEtykiety.GetLabel("", false);
        }

        /// <summary>
        /// Puts the selected template into Templates/edit.elt and opens the editor on it.
        /// </summary>
        private void btnEditELT_Click(object sender, EventArgs e)
        {
            File.Delete(TemplatePath(EditFileName));
            var selected = lbxSzablony.SelectedItem == null ? null : TemplatePath((string)lbxSzablony.SelectedItem);
            if (File.Exists(selected))
                File.Copy(selected, TemplatePath(EditFileName));

            btnEditELT.Visible = false;
            var editor = new EditLabelForm(this);
            if (editor.InicjowanieKontrolekEdycji())
                editor.Show(this);
            else
                btnEditELT.Visible = true;
        }
    }
}
