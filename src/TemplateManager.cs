/*
 * Keeps the template ComboBox and the template file-name TextBox in static fields and maintains
 * the combo's list in case-insensitive current-culture order. setTemplateList puts Default first.
 * init must be called before any other member. Selecting or adding a template changes only the
 * combo; updateFilenameFromComboBox copies the selection into the text box, which
 * getTemplateFilename then reads.
 */
using System;
using System.Windows.Controls;


namespace PelvaFen
{
    public static class TemplateManager
    {
        public const string DefaultTemplateName = "Default";

        private static ComboBox label_template;
        private static TextBox template_filename;

        public static void init(ComboBox _label_template, TextBox _template_filename)
        {
            label_template = _label_template;
            template_filename = _template_filename;
        }


        internal static void setTemplateList(String[] eltFiles)
        {
            // Sorts the caller's array in place. Any entry equal to Default when case is ignored
            // is skipped, so Default appears once, at index 0.
            Array.Sort(eltFiles, StringComparer.CurrentCultureIgnoreCase);
            label_template.Items.Clear();

            label_template.Items.Add(DefaultTemplateName);

            foreach (String s in eltFiles)
                if (!String.Equals(s, DefaultTemplateName, StringComparison.CurrentCultureIgnoreCase))
                    label_template.Items.Add(s);
        }



        internal static void addTemplate(String name)
        {



            int i;
            int insertIndex = label_template.Items.Count;

            // If an entry matches name when case is ignored, it is selected and nothing is added.
            // For example, with [Default, Alpha, Gamma] and name "beta", the compare with Gamma at
            // i=2 is negative, so "beta" is inserted and selected at 2.
            for (i = 0; i < label_template.Items.Count; i++)
            {
                string item = (string)label_template.Items[i];
                int compareValue = string.Compare(name, item, StringComparison.CurrentCultureIgnoreCase);

                if (compareValue == 0)
                {
                    label_template.SelectedIndex = i;
                    return;
                }

                // Keeps the lowest index after the first entry where name sorts before the entry;
                // with none, it is appended at the end.
                if (compareValue < 0 && i > 0)
                {
                    if (insertIndex > i)
                        insertIndex = i;
                }
            }

            label_template.Items.Insert(insertIndex, name);
            label_template.SelectedIndex = insertIndex;
        }


        internal static String getCurrentTemplateName()
        {
            // Returns the combo's Text rather than its SelectedItem.
            return label_template.Text;
      
        }

        internal static void setCurrentTemplate_theFirst()
        {
            label_template.SelectedIndex = 0;
           
        }

        internal static void updateFilenameFromComboBox()
        {
            // Throws when nothing is selected, because SelectedItem is null then.
            template_filename.Text = label_template.SelectedItem.ToString();
        }

        internal static string getTemplateFilename()
        {
            return template_filename.Text;
        }
    }
}
