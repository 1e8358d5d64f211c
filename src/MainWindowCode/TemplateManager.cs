/*
 * Keeps the template combo box and the filename text box in step. setTemplateList fills the combo
 * with "Default" first and then the other names in case-insensitive order. addTemplate inserts a
 * new name into that order or selects an existing match. The remaining methods read the current
 * name or copy the selection into the filename box.
 */
using PelvaFen.MainWindowCode;
using System;
using System.Windows.Controls;
using System.Windows.Resources;

namespace PelvaFen.MainWindowCode
{
    internal class TemplateManager
    {
        public const string DefaultTemplateName = "Default";

        private readonly ComboBox label_template;
        private readonly TextBox template_filename;

        public TemplateManager(ComboBox _label_template, TextBox _template_filename)
        {
            label_template = _label_template;
            template_filename = _template_filename;
        }

        internal void setTemplateList(string[] eltFiles)
        {
            // Sorting happens in place, so the caller's array is reordered too.
            Array.Sort(eltFiles, StringComparer.CurrentCultureIgnoreCase);
            label_template.Items.Clear();
            label_template.Items.Add(DefaultTemplateName);
            foreach (string file in eltFiles)
            {
                // A file called "Default", in any letter case, would duplicate the fixed first
                // entry, so it is skipped.
                if (String.Equals(file, DefaultTemplateName, StringComparison.CurrentCultureIgnoreCase))
                    continue;
                label_template.Items.Add(file);
            }
        }

        /// <summary>
        /// Expects items after index 0 to be sorted strings, as setTemplateList leaves them.
        /// Example: with Default, alpha, gamma, adding "beta" finds gamma first sorting after it,
        /// inserts at index 2 and selects it. Adding "ALPHA" only selects index 1.
        /// </summary>
        internal void addTemplate(string name)
        {
            int i;
            int insert_pos = label_template.Items.Count;
            for (i = 0; i < label_template.Items.Count; i++)
            {
                string filename = (string)label_template.Items[i];
                int cmp = String.Compare(name, filename, StringComparison.CurrentCultureIgnoreCase);
                if (cmp == 0)
                {
                    label_template.SelectedIndex = i;
                    return;
                }
                // Keeps only the first entry that sorts after the name. "Default" at index 0 is
                // compared for a duplicate only, so a name sorting before it still goes below it.
                if (cmp < 0 && insert_pos > i && i > 0)
                    insert_pos = i;
            }
            label_template.Items.Insert(insert_pos, name);
            label_template.SelectedIndex = insert_pos;
        }

        internal string getCurrentTemplateName()
        {
            // Returns the combo's Text rather than its SelectedItem.
            return label_template.Text;
        }

        internal void setCurrentTemplate_theFirst()
        {
            label_template.SelectedIndex = 0;
        }

        internal void updateFilenameFromComboBox()
        {
            // SelectedItem must not be null here, so a template has to be selected before the
            // filename is copied.
            template_filename.Text = label_template.SelectedItem.ToString();
        }

        internal string getTemplateFilename()
        {
            return template_filename.Text;
        }
    }
}
