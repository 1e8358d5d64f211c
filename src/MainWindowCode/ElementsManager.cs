/*
 * Links the current label's model elements to their on-canvas controls and tracks which one has
 * focus. Rendering and adding go through DranoroLabelManager, which calls back into
 * registerNewObject for every element it draws. That callback gives each element a numbered
 * display name and bundles it into an Element_AllData. It stores the bundle in the control's Tag
 * and in a list, and ties text box edits back to the model. Focus changes swap the highlight,
 * update the action buttons and report the selected name. The name counters and the list are reset
 * whenever the label is re-rendered or cleared, so numbering restarts at 1 for each label.
 */
using PelvaFen.Code.XmlElements;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using PelvaFen.Code;

namespace PelvaFen.MainWindowCode {
    class ElementsManager {

        /// <summary>
        /// Holds the undo action returned when the highlight was drawn, so the previous highlight
        /// can be removed on the next focus change.
        /// </summary>
        Action last_clicked_object_clear = null;
        private Element_AllData last_focused_object = null;
        private readonly List<Element_AllData> extra_data_list = new List<Element_AllData>();

        int text_box_count = 0;
        int label_count = 0;
        int line_count = 0;
        int rectangle_count = 0;
        int image_count = 0;

        private readonly DranoroLabelManager _dranoroLabelManager;
        private readonly ElementsRender _elementsRender;

        public ElementsManager(DranoroLabelManager dranoroLabelManager) {
           _dranoroLabelManager = dranoroLabelManager;
           _elementsRender = new ElementsRender(dranoroLabelManager.Canvas);
        }

        /// <summary>
        /// Does nothing without a selected label. Otherwise it clears focus and the counters before
        /// the label manager redraws, so names start again at "[1]".
        /// </summary>
        public void render() { 
         // render all elements on current specimen
            if (!DranoroLabelList.isLabelSelected())
                return;

            extra_data_list.Clear();

            text_box_count = 0;
            label_count = 0;
            line_count = 0;
            rectangle_count = 0;
            image_count = 0;

            setFocusOnObject(null);

            var labelSet = DranoroLabelList.getCurrentLabel();

            _dranoroLabelManager.render(labelSet, registerNewObject);
        }

        /// <summary>
        /// The element is added to the model first and then drawn; a label must be selected,
        /// because getCurrentLabel is called.
        /// </summary>
        public Element_AllData addNewElement(Element element) { // add ne new element now!
         var labelSet = DranoroLabelList.getCurrentLabel();
         labelSet.Elements.Add(element);
         return _dranoroLabelManager.addNewElement(labelSet, element, registerNewObject);
      }

        public void create(LabelSet labelset, string title) {
            DranoroLabelList.addLabel(labelset, title);
         _dranoroLabelManager.SetBorderVisibility(Visibility.Visible);
        }

        /// <summary>
        /// Returns false when nothing changes: the same object, or another bundle on the same
        /// control, including null versus null. The old highlight is removed before the new one is
        /// drawn. Then the action buttons are enabled for the new element's actions and its name is
        /// sent to the label manager, which is null when focus is cleared.
        /// </summary>
        public bool setFocusOnObject(Element_AllData extraData) { // set focus color or set focus off, if newly focused is null
         if (last_focused_object == extraData || last_focused_object?.framework_element == extraData?.framework_element)
            return false;

         last_focused_object = extraData;

         last_clicked_object_clear?.Invoke();
         last_clicked_object_clear = extraData == null ? null : _elementsRender.renderFocusOnObject(extraData);
         ActionButtonsManager.setActionButtonsVisibility(extraData);
         _dranoroLabelManager.setObjectSelected(extraData?.name);

         return true;
        }

        public void clearAllObjects() {
            extra_data_list.Clear();

            text_box_count = 0;
            label_count = 0;
            line_count = 0;
            rectangle_count = 0;
            image_count = 0;

            setFocusOnObject(null);

         _dranoroLabelManager.clearAll();
        }

        /// <summary>
        /// Counters are pre-incremented, so the second editable text box becomes "Textbox [2]" and
        /// the first fixed one "Label [1]". Other element kinds keep an empty name.
        /// </summary>
        public Element_AllData registerNewObject(DranoroLabelManager.elementWithUi pack) {
            //give a user friendly name
            string name = "";
            if (pack.element is EL_TextBox) {
                if (((EL_TextBox)pack.element).IsEditable)
                    name = "Textbox [" + ++text_box_count + "]";
                else
                    name = "Label [" + ++label_count + "]";
            }

            else if (pack.element is EL_Line)
                name = "Line [" + ++line_count + "]";

            else if (pack.element is EL_Rectangle)
                name = "Rectangle [" + ++rectangle_count + "]";

            else if (pack.element is EL_Graphics)
                name = "Image [" + ++image_count + "]";

            var extraData = new Element_AllData(pack.element, pack.ui_elem, pack.actionButtons, name);
            // The Tag link lets getExtraData_byFrameworkElement find the bundle from any control,
            // such as the sender of an event.
            pack.ui_elem.Tag = extraData;
            extra_data_list.Add(extraData);

            // Text box edits are written straight into the model element, so saving or exporting
            // sees typed text without a separate sync step.
            if (pack.ui_elem is TextBox) {
               ((TextBox)pack.ui_elem).TextChanged += textbox_textChanged;
            }

            return extraData;
        }

      private void textbox_textChanged(object sender, TextChangedEventArgs e) {
         var obj = getExtraData_byFrameworkElement((FrameworkElement)sender);
         ((EL_TextBox)obj.element).Text = ((TextBox)sender).Text;
      }

      internal void bringFocusedElementUpDown(int move) {
         if (last_focused_object != null)
            _dranoroLabelManager.bringElementUpDown(last_focused_object, move);
      }

      /// <summary>
      /// Focus is cleared and the text handler removed before the label manager deletes the
      /// element, so no event or highlight refers to the removed control.
      /// </summary>
      public void deleteFocusedObject() {
         var extraData = last_focused_object;
         if (extraData != null) {
            setFocusOnObject(null);
            extra_data_list.Remove(extraData);

            if (extraData.framework_element is TextBox) {
               ((TextBox)extraData.framework_element).TextChanged -= textbox_textChanged;
            }

            _dranoroLabelManager.deleteObject(extraData);
         }
      }

      public List<Element_AllData> getListOfObjects_ExtraData() {
         return extra_data_list;
      }

      /// <summary>
      /// Linear search returning the first bundle with that name, or null.
      /// </summary>
      public Element_AllData getExtraData_byName(string name) {
         foreach (var x in extra_data_list)
            if (x.name == name)
               return x;
         return null;
      }

      public Element_AllData getExtraData_byFrameworkElement(FrameworkElement obj) {
         return obj?.Tag as Element_AllData;
      }

      public Element_AllData getClicked_ExtraData() {
         return last_focused_object;
      }

      /// <summary>
      /// Loads baseDir/Templates/&lt;name&gt;.ELT when it exists. Otherwise it returns a blank set
      /// named "NewTemplate", 14 by 7 in size, with one copy and no elements.
      /// </summary>
      public LabelSet ReadTemplate(string templateName) {
         var fn = System.IO.Path.Combine(Globals.baseDir, "Templates", templateName + ".ELT");
         LabelSet set;

         if (File.Exists(fn)) {
            Utils.Deserialize(fn, out set);
         }
         else {
            //Draw a default labelset
            set = new LabelSet {
               TemplateName = "NewTemplate",
               LabelWidth = 14,
               LabelHeight = 7,
               LabelQuantity = 1,
               Elements = new List<Element>()
            };
         }

         return set;
      }
   }

   /// <summary>
   /// Immutable bundle of a model element, its control, the action buttons it allows and its
   /// display name; the constructor rejects missing parts and an empty name.
   /// </summary>
   public class Element_AllData {
      public readonly Element element;
      public readonly FrameworkElement framework_element;
      public readonly string name;
      public readonly HashSet<ActionButtonsEnum> actionButtons;

      public Element_AllData(Element element, FrameworkElement ui_elem, HashSet<ActionButtonsEnum> actionButtons, string name) {
         Check.IsNotNull(element, nameof(element));
         Check.IsNotNull(ui_elem, nameof(ui_elem));
         Check.IsNotNull(actionButtons, nameof(actionButtons));
         Check.IsNotEmpty(name, nameof(name));

         this.element = element;
         this.framework_element = ui_elem;
         this.actionButtons = actionButtons;
         this.name = name;
      }
   }
}
