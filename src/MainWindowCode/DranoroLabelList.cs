/*
 * Keeps the list of label sets and the WPF list box that shows them in step, so that index i in
 * LabelsList always matches item i in the list box. Every add, insert, move and delete updates
 * both collections and then sets the selection. Most other methods read the selected index as "the
 * current label". init must be called before any other method, because the controls are held in
 * static fields. The class also exports the labels as CSV text, searches a label's text boxes, and
 * saves or loads the list through Utils.
 */
using PelvaFen.Code.XmlElements;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PelvaFen.MainWindowCode {
   public static class DranoroLabelList {
      static System.Windows.Controls.ListBox labelsListBox;
      static System.Windows.Controls.Label labelCurrentRecord;

      public static void init(System.Windows.Controls.ListBox _labelsListBox, System.Windows.Controls.Label _labelCurrentRecord) {
         labelsListBox = _labelsListBox;
         labelCurrentRecord = _labelCurrentRecord;
      }

      /// <summary>
      /// The copy is placed either at the end or directly after the selected label, depending on
      /// the global setting, and then becomes the selection.
      /// </summary>
      public static void duplicateLabel() {
         var orig = getCurrentLabel();
         var copy = orig.Clone();

         if (Globals.add_labels_on_end_of_list) {
            LabelsList.Add(copy);
            labelsListBox.Items.Add(new MyItem { LabelName = copy.TemplateName, Quantity = copy.LabelQuantity });
            labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
         }
         else {
            int idx = labelsListBox.SelectedIndex + 1;
            LabelsList.Insert(idx, copy);
            labelsListBox.Items.Insert(idx, new MyItem { LabelName = copy.TemplateName, Quantity = copy.LabelQuantity });
            labelsListBox.SelectedIndex = idx;
         }
      }

      /// <summary>
      /// skip 0 moves the label to the top and skip 2 to the bottom; any other value is an offset
      /// from the current position. Example: items A,B,C,D with C selected and skip 1 gives new_idx
      /// 3; deleting C leaves A,B,D, and inserting at 3 yields A,B,D,C. The clone is taken first
      /// because deleteCurrent removes the original.
      /// </summary>
      public static void moveLabel(int skip) {
         var orig = getCurrentLabel();
         var moving = orig.Clone();
         int new_idx = labelsListBox.SelectedIndex + skip;
         if (skip == 0)
            new_idx = 0;
         if (skip == 2)
            new_idx = labelsListBox.Items.Count - 1;

         deleteCurrent();

         LabelsList.Insert(new_idx, moving);
         labelsListBox.Items.Insert(new_idx, new MyItem { LabelName = moving.TemplateName, Quantity = moving.LabelQuantity });
         labelsListBox.SelectedIndex = new_idx;
      }

      /// <summary>
      /// Builds CSV text with one line for each printed copy, so a label set with quantity 3 gives
      /// three lines. Each line holds the quoted template name, then the quoted export text for
      /// copy j of every element. Quotes inside values are doubled, and elements that return null
      /// are skipped. The field separator is the current culture's list separator, which is a comma
      /// or a semicolon depending on region.
      /// </summary>
      public static string ExportLabels() {
         string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
         var strb = new StringBuilder();

         foreach (var aLabelSet in LabelsList) {
            int qnt = aLabelSet.LabelQuantity;
            for (int j = 0; j < qnt; j++) {
               strb.Append("\"" + aLabelSet.TemplateName?.Replace("\"", "\"\"") + "\"").Append(sep);
               foreach (var anElement in aLabelSet.Elements) {
                  var text = anElement.ToStringExport(j);
                  if (text != null) {
                     text = text.Replace("\"", "\"\"");
                     strb.Append("\"").Append(text).Append("\"").Append(sep);
                  }
               }
               // Drops the separator left after the last field of the line.
               if (strb.Length > 0)
                  strb.Remove(strb.Length - sep.Length, sep.Length);
               strb.Append("\r\n");
            }
         }
         // Removes the final line break so the text does not end with an empty line.
         if (strb.Length > 0)
            strb.Remove(strb.Length - "\r\n".Length, "\r\n".Length);
         return strb.ToString();
      }

      /// <summary>
      /// Looks only at the text boxes of the label set at SearchItemIndex and stops at the first
      /// match. It returns that index, or -1 when nothing matches. On a hit it stores the element's
      /// display name, such as "Textbox [2]", in Globals.searchElementName. Editable and fixed text
      /// boxes are counted separately, in the same style as the names built by
      /// ElementsManager.registerNewObject.
      /// </summary>
      public static int SearchLabelsList(int SearchItemIndex, string SearchText) {

         LabelSet aLabelSet = LabelsList[SearchItemIndex];

         int textboxNumber = 0;
         int labelNumber = 0;
         foreach (var anElement in aLabelSet.Elements) {
            if (anElement is EL_TextBox) {
               var currentEL_TextBox = ((EL_TextBox)anElement);
               if (currentEL_TextBox.IsEditable) textboxNumber++; else labelNumber++;
               var idx = currentEL_TextBox.Text.IndexOf('#');
               // A text with '#' is expanded for every copy j through Utils.ReplaceSpecialOrdinal,
               // using the first '#' position. It is then compared case-sensitively, so a search
               // can find a number that appears only on one copy.
               if (idx != -1) {
                  var copyOfText = currentEL_TextBox.Text;
                  for (int j = 0; j < aLabelSet.LabelQuantity; j++) {
                     var numberedText = Utils.ReplaceSpecialOrdinal(copyOfText, idx, j);
                     if (numberedText.Contains(SearchText)) {
                        if (currentEL_TextBox.IsEditable) Globals.searchElementName = "Textbox [" + textboxNumber + "]"; else Globals.searchElementName = "Label [" + labelNumber + "]";
                        return SearchItemIndex;
                     }
                  }

               }
               else {

                  // Texts without '#' are compared without regard to case.
                  if (currentEL_TextBox.Text.ToUpperInvariant().Contains(SearchText.ToUpperInvariant())) {

                     if (currentEL_TextBox.IsEditable) Globals.searchElementName = "Textbox [" + textboxNumber + "]";
                     else Globals.searchElementName = "Label [" + labelNumber + "]";
                     return SearchItemIndex;
                  }
               }
            }

         }
         return -1;

      }

      /// <summary>
      /// The title is only the list box caption; the label set itself keeps its own template name.
      /// </summary>
      public static void addLabel(LabelSet labelset, string title) {
         if (Globals.add_labels_on_end_of_list) {
            LabelsList.Add(labelset);
            labelsListBox.Items.Add(new MyItem { LabelName = title, Quantity = labelset.LabelQuantity });
            labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
         }
         else {
            int idx = labelsListBox.SelectedIndex + 1;
            LabelsList.Insert(idx, labelset);
            labelsListBox.Items.Insert(idx, new MyItem { LabelName = title, Quantity = labelset.LabelQuantity });
            labelsListBox.SelectedIndex = idx;
         }
      }

      public static void clearLabelsList() {
         labelsListBox.Items.Clear();
         LabelsList.Clear();
      }

      public static int labelsListCount() {
         return labelsListBox.Items.Count;
      }

      /// <summary>
      /// Only LabelsList is written; the list box is rebuilt from the loaded sets.
      /// </summary>
      public static void serialize(string pathAndFileName) {
         Utils.Serialize(LabelsList, pathAndFileName);
      }

      public static void deserialize(string pathAndFileName) {
         Utils.Deserialize(pathAndFileName, out List<LabelSet> deser);
         LabelsList.Clear();
         LabelsList.AddRange(deser);

         foreach (var aLabelSet in LabelsList) {
            labelsListBox.Items.Add(new MyItem { LabelName = aLabelSet.TemplateName, Quantity = aLabelSet.LabelQuantity });
         }
      }

      /// <summary>
      /// The loaded sets are appended after the existing ones, keeping both collections aligned.
      /// </summary>
      public static void deserializeMerge(string pathAndFileName) {
         Utils.Deserialize(pathAndFileName, out List<LabelSet> deser);

         foreach (var aLabelSet in deser) {
            labelsListBox.Items.Add(new MyItem { LabelName = aLabelSet.TemplateName, Quantity = aLabelSet.LabelQuantity });
            LabelsList.Add(aLabelSet);
         }
      }
      /// <summary>
      /// Total of printed copies, not of list entries: sets with quantities 2 and 3 give 5.
      /// </summary>
      public static int updateTotalLabelCount() {
         int total = 0;
         foreach (var aLabelSet in LabelsList)
            total += aLabelSet.LabelQuantity;
         return total;
      }

      /// <summary>
      /// The index comes from the list box, so callers must check isLabelSelected first; at index
      /// -1 the list indexer throws.
      /// </summary>
      public static LabelSet getCurrentLabel() {
         return LabelsList[labelsListBox.SelectedIndex];
      }

      /// <summary>
      /// The caption is changed on the selected MyItem in place; Refresh redraws the list and the
      /// selection index is then set again.
      /// </summary>
      public static void LabelsListUpdateItemName(string NewName) {
         int index = labelsListBox.SelectedIndex;
         MyItem it = (MyItem)labelsListBox.SelectedItems[0];
         it.LabelName = NewName;
         labelsListBox.Items.Refresh();
         labelsListBox.SelectedIndex = index;
      }

      public static bool isLabelSelected() {
         return labelsListBox.SelectedIndex > -1;
      }

      public static void updateCurrentRecordLabel() {
         // Shows the 1-based position, for example "Label  2  of  5".
         labelCurrentRecord.Content = "Label  " + (labelsListBox.SelectedIndex + 1) + "  of  " + labelsListBox.Items.Count;
      }

      public static void clearCurrentLabel() {
         labelsListBox.SelectedIndex = -1;
         labelCurrentRecord.Content = "Label <none>";
      }

      public static void setCurrentLabel_theFirst() {
         labelsListBox.SelectedIndex = 0;
      }

      public static void setCurrentLabel_theLast() {
         labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
      }

      /// <summary>
      /// After removal the same position stays selected, or the new last item when the last one was
      /// removed. Example: three items with index 2 deleted leaves two, so index 1 is selected. An
      /// empty list is left with no selection.
      /// </summary>
      internal static void deleteCurrent() {
         int indexBefore = labelsListBox.SelectedIndex;

         LabelsList.RemoveAt(labelsListBox.SelectedIndex);
         labelsListBox.Items.RemoveAt(labelsListBox.SelectedIndex);
         if (labelsListBox.Items.Count > 0) {
            if (labelsListBox.Items.Count > indexBefore)
               labelsListBox.SelectedIndex = indexBefore;
            else
               labelsListBox.SelectedIndex = labelsListBox.Items.Count - 1;
         }
      }

      public static List<LabelSet> LabelsList { get; } = new List<LabelSet>();

   }
}
