/*
 * Keeps the open labels as a private list of LabelSet objects and mirrors each one as a row in a
 * WPF list box, index for index, so the list box selection picks the current label. init must be
 * called with the list box and the record label before any other method touches them. Adding,
 * duplicating, moving and deleting change both sides together. Loading from a file, searching,
 * counting and CSV export read or refill the list. The list box selection, not a stored field,
 * decides which label the editing methods act on.
 */
using System.Collections.Generic;
using PelvaFen.Code;
using System;
using System.Windows.Controls;
using PelvaFen.Translations;
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Text;

namespace PelvaFen
{
    public static class DranoroLabelList
    {
        /// <summary>
        /// Rows hold MyItem objects whose name and quantity text are copied from the LabelSet when
        /// the row is made, so later edits to the set do not reach a row by themselves.
        /// </summary>
        private static ListBox labelsListBox;
        private static Label labelCurrentRecord;

        public static void init(
            ListBox _labelsListBox,
            Label _labelCurrentRecord)
        {
            labelsListBox = _labelsListBox;
            labelCurrentRecord = _labelCurrentRecord;
        }

        public static void forEachLabel(Action<LabelSet> func)
        {
            foreach (LabelSet labelset in DranoroLabelList.LabelsList)
            {
                func(labelset);
            }
        }

        /// <summary>
        /// Inserts a deep copy of the selected label either at the end or right after the
        /// selection, then selects the copy. A label must be selected, because getCurrentLabel
        /// fails on index -1.
        /// </summary>
        public static void duplicateLabel()
        {
            LabelSet labelsetToDuplicate = getCurrentLabel();
            LabelSet newLabelSet = labelsetToDuplicate.DeepCopy();

            if (Globals.add_labels_on_end_of_list)
            {
                LabelsList.Add(newLabelSet);
                labelsListBox.Items.Add(new MyItem() { LabelName = newLabelSet.TemplateName, Quantity = newLabelSet.LabelQuantity.ToString() });
                setCurrentLabel_theLast();
            }
            else
            {
                // With the selection at 2, the copy goes to index 2+1=3 in both the list and the
                // list box, which keeps them aligned.
                int index = labelsListBox.SelectedIndex + 1;
                var myitem = labelsListBox.SelectedValue;
                LabelsList.Insert(index, newLabelSet);
                labelsListBox.Items.Insert(index, new MyItem() { LabelName = newLabelSet.TemplateName, Quantity = newLabelSet.LabelQuantity.ToString() });
                labelsListBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// skip is a relative step, except that 0 moves the label to the top and 2 to the bottom.
        /// With four labels and the second selected, skip 1 gives newIndex 2; after the delete
        /// three remain, and the copy is inserted at 2, so it is now third. For skip 2, newIndex is
        /// Count-1 taken before the delete, which equals the new count, so the insert lands at the
        /// end.
        /// </summary>
        public static void moveLabel(int skip)
        {
            // The copy is taken before deleteCurrent removes the original, because the copy is
            // what gets reinserted.
            LabelSet labelsetToDuplicate = getCurrentLabel();
            LabelSet newLabelSet = labelsetToDuplicate.DeepCopy();
            var myitem = labelsListBox.SelectedValue;

            int newIndex = labelsListBox.SelectedIndex + skip;
            if (skip == 0) newIndex = 0;
            if (skip == 2) newIndex = labelsListBox.Items.Count-1;

            // Delete current item and insert again to new place
            deleteCurrent();

            LabelsList.Insert(newIndex, newLabelSet);
            labelsListBox.Items.Insert(newIndex, new MyItem() { LabelName = newLabelSet.TemplateName, Quantity = newLabelSet.LabelQuantity.ToString() });
            labelsListBox.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Builds CSV text with one row per copy: a label with quantity 3 yields rows for ordinals
        /// 0, 1 and 2. Fields are separated by the current culture's list separator and quoted,
        /// with any inner quote doubled, so a"b becomes "a""b". Rows end with CRLF and the last
        /// CRLF is cut off; an empty list gives an empty string.
        /// </summary>
        public static string ExportLabels()
        {
            string csv_separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            StringBuilder sb = new StringBuilder();

            foreach (LabelSet labelset in DranoroLabelList.LabelsList)
            {
                int quantity = labelset.LabelQuantity;

                for (int j = 0; j < quantity; j++)
                {
                    // insert template name field
                    sb.Append("\"" + labelset.TemplateName?.Replace("\"", "\"\"") + "\"").Append(csv_separator);

                    foreach (Element element in labelset.Elements)
                    {
                        // An element whose export for this ordinal is null adds no field, so rows
                        // can differ in length.
                        string data = element.ToStringExport(j);
                        if (data != null)
                        {
                            data = data.Replace("\"", "\"\"");
                            sb.Append("\"").Append(data).Append("\"").Append(csv_separator);
                        }
                    }

                    // Cuts the separator after the last field of the row; the template name field
                    // always makes the builder non-empty at this point.
                    if (sb.Length>0)
                        sb.Remove(sb.Length - csv_separator.Length, csv_separator.Length);
                    sb.Append("\r\n");
                }
            }
            if (sb.Length > 0)
                sb.Remove(sb.Length - "\r\n".Length, "\r\n".Length);

            return sb.ToString();
        }

        /// <summary>
        /// Returns SearchItemIndex if any text element of that label contains SearchText, otherwise
        /// -1. On a match it stores a name such as "Textbox [2]" in Globals.searchElementName.
        /// Editable and fixed text elements are counted separately from 1, in element order, up to
        /// the match, and other element types are skipped.
        /// </summary>
        public static int SearchLabelsList(int SearchItemIndex, string SearchText)
        {
            LabelSet labelset = LabelsList[SearchItemIndex];

            string label_name = labelset.LabelQuantity.ToString();
            int tb_count = 0;
            int l_count = 0;
            foreach (Element element in labelset.Elements)
            {
                if (element is EL_TextBox)
                {
                    EL_TextBox tb = (EL_TextBox)element;

                    // count only labels and textboxes
                    if (tb.IsEditable)
                        tb_count++;
                    else
                        l_count++;

                    // Text holding '#' is tested once per ordinal from 0 to LabelQuantity-1 after
                    // Utils.ReplaceSpecialOrdinal, and this test is case-sensitive; a quantity of
                    // 0 tests nothing. Text without '#' is matched ignoring case.
                    int first_idx = tb.Text.IndexOf('#');
                    if (first_idx != -1)
                    {
                        string text = tb.Text;
                        for (int ordinal = 0; ordinal < labelset.LabelQuantity; ordinal++)
                        {
                            if (Utils.ReplaceSpecialOrdinal(text, first_idx, ordinal)
                                .Contains(SearchText))
                            {
                                if (tb.IsEditable)
                                    Globals.searchElementName = "Textbox [" + tb_count.ToString()+"]";
                                else
                                    Globals.searchElementName = "Label [" + l_count.ToString() + "]";

                                return SearchItemIndex;
                            }
                        }
                    }
                    else
                    {
                        if (tb.Text.ToUpperInvariant().Contains(SearchText.ToUpperInvariant()))
                        {
                            if (tb.IsEditable)
                                Globals.searchElementName = "Textbox [" + tb_count.ToString() + "]";
                            else
                                Globals.searchElementName = "Label [" + l_count.ToString() + "]";

                            return SearchItemIndex;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// When inserting after the selection with nothing selected, SelectedIndex -1 gives
        /// newIndex 0, so the label goes to the top. The title is used only for the row and is not
        /// written to the set.
        /// </summary>
        public static void addLabel(LabelSet labelset, string title)
        {
            if (Globals.add_labels_on_end_of_list)
            {
                LabelsList.Add(labelset);
                labelsListBox.Items.Add(new MyItem() { LabelName = title, Quantity = labelset.LabelQuantity.ToString() });
                labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
            }
            else
            {
                int newIndex = labelsListBox.SelectedIndex + 1;
                LabelsList.Insert(newIndex, labelset);
                labelsListBox.Items.Insert(newIndex, new MyItem() { LabelName = title, Quantity = labelset.LabelQuantity.ToString() });
                labelsListBox.SelectedIndex = newIndex;
            }
        }

        public static void clearLabelsList()
        {
            labelsListBox.Items.Clear();
            LabelsList.Clear();
        }

        /// <summary>
        /// Counts list box rows, which equals the label count as long as both sides stay in step.
        /// </summary>
        public static int labelsListCount()
        {
            return labelsListBox.Items.Count;
        }

        public static void serialize(string pathAndFileName)
        {
            Utils.Serialize(DranoroLabelList.LabelsList, pathAndFileName);
        }

        /// <summary>
        /// The loaded list replaces the current one, but rows are appended without clearing the
        /// list box. The two stay aligned only if the list box was empty beforehand, as it is after
        /// clearLabelsList.
        /// </summary>
        public static void deserialize(string pathAndFileName)
        {
            List<LabelSet> labelsPack;
            Utils.Deserialize(pathAndFileName, out labelsPack);

            DranoroLabelList.LabelsList = labelsPack;
            foreach (LabelSet labelset in DranoroLabelList.LabelsList)
            {
                labelsListBox.Items.Add(new MyItem() { LabelName = labelset.TemplateName, Quantity = labelset.LabelQuantity.ToString() });
            }
        }

        /// <summary>
        /// Appends the file's labels after the existing ones, in file order, adding each row and
        /// its set as a pair.
        /// </summary>
        public static void deserializeMerge(string pathAndFileName)
        {
            List<LabelSet> labelsPack;
            Utils.Deserialize(pathAndFileName, out labelsPack);

            foreach (LabelSet labelset in labelsPack)
            {
                labelsListBox.Items.Add(new MyItem() { LabelName = labelset.TemplateName, Quantity = labelset.LabelQuantity.ToString() });
                DranoroLabelList.LabelsList.Add(labelset);
            }
        }

        /// <summary>
        /// Sums LabelQuantity over every label, so quantities 2, 0 and 5 give 7.
        /// </summary>
        public static int updateTotalLabelCount()
        {
            int myCounter = 0;
            DranoroLabelList.forEachLabel(
                delegate (LabelSet labelset)
                {
                    myCounter += labelset.LabelQuantity;
                }
            );
            return myCounter;
        }

        /// <summary>
        /// A row must be selected, because SelectedIndex -1 makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static LabelSet getCurrentLabel()
        {
            return LabelsList[labelsListBox.SelectedIndex];
        }

        /// <summary>
        /// Only the row's MyItem name changes, not the LabelSet. Refresh redraws the rows so the
        /// new text shows, and the saved index is then set again.
        /// </summary>
        public static void LabelsListUpdateItemName(string NewName)
        {
            int index = labelsListBox.SelectedIndex;
            MyItem slItem = (MyItem)labelsListBox.SelectedItems[0];
            slItem.LabelName = NewName;

            labelsListBox.Items.Refresh();
            labelsListBox.SelectedIndex = index;
        }

        public static bool isLabelSelected()
        {
            return labelsListBox.SelectedIndex > -1;
        }

        /// <summary>
        /// Shows a 1-based position, so selection 2 of 5 labels reads "Label  3  of  5"; with no
        /// selection it shows 0.
        /// </summary>
        public static void updateCurrentRecordLabel()
        {
            labelCurrentRecord.Content = "Label  " + (labelsListBox.SelectedIndex + 1).ToString()
                + "  of  " + labelsListBox.Items.Count.ToString();
        }

        public static void clearCurrentLabel()
        {
            labelsListBox.SelectedIndex = -1;
            labelCurrentRecord.Content = "Label <none>";
        }

        public static void setCurrentLabel_theFirst()
        {
            labelsListBox.SelectedIndex = 0;
        }

        public static void setCurrentLabel_theLast()
        {
            labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
        }

        /// <summary>
        /// The set is removed from the list first, while SelectedIndex still points at the row,
        /// because removing the row can change SelectedIndex. Afterwards the same index stays
        /// selected if a label now sits there, otherwise the last one is selected: deleting index 2
        /// of 3 selects 1, and deleting index 0 of 3 selects 0.
        /// </summary>
        internal static void deleteCurrent()
        {
            int oldIndex = labelsListBox.SelectedIndex;

            LabelsList.RemoveAt(labelsListBox.SelectedIndex);
            labelsListBox.Items.RemoveAt(labelsListBox.SelectedIndex);

            if (labelsListBox.Items.Count > 0)
            {
                if (labelsListBox.Items.Count > oldIndex)
                    labelsListBox.SelectedIndex = oldIndex;
                else
                    setCurrentLabel_theLast();
            }
        }

        public static string getCodeBarData(LabelSet label, int optional_ordinal)
        {
            return label.getCodeBarData(optional_ordinal);
        }

        /// <summary>
        /// Private to this class, so outside code changes the list only through the methods above,
        /// which update list and rows together.
        /// </summary>
        private static List<LabelSet> LabelsList { get; set; } = new List<LabelSet>();
    }  // class DranoroLabelList
}
