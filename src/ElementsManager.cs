/*
 * Keeps the registry of every element placed on the label canvas and the single current selection.
 * registerNewObject names each new element with a per-kind counter, stores an Element_AllData
 * record in the WPF control's Tag and, for TextBoxes, attaches a handler that copies typed text
 * back into the model. The renderers' renderFocusOnObject methods draw a highlight and pass an
 * undo action to setClickedObject. setClickedObject runs the previous element's undo action before
 * storing the new one, then updates the action buttons and the selected-object name.
 * clearFocusOnObject and deleteObject both go through setClickedObject with null, so the pending
 * highlight is removed by its own undo action.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using PelvaFen;


namespace PelvaFen
{
    internal static class ElementsManager
    {
        // Internal data structure
        private static FrameworkElement last_clicked_object = null;
        /// <summary>
        /// Kept only so that repeated setFocusOnObject calls for the same control are skipped.
        /// </summary>
        private static object last_focused_object = null;

        // Here are stored the object.Tag and its source (Label, Rectangle, Line)
        private static List<Element_AllData> extra_data_list = new List<Element_AllData>();

        /// <summary>
        /// Undo action from the renderer that highlighted last_clicked_object; it runs once and is
        /// then dropped when the selection changes.
        /// </summary>
        private static Action last_clicked_object_clear;

        /// <summary>
        /// Per-kind counters for numbering new element names. They only grow until clearObjects
        /// resets them, so deleting an element never frees its number.
        /// </summary>
        private static int text_box_count;
        private static int label_count;
        private static int line_count;
        private static int rectangle_count;
        private static int image_count;


        public static void setClickedObject(Object _obj, Action on_clear)
        {
            // Reselecting the same control keeps the stored undo action, discards on_clear and
            // leaves the buttons as they are.
            if (last_clicked_object == _obj) return;

            if (last_clicked_object_clear != null)
            {
                // The old highlight is undone before the new action is stored; swapping these two
                // steps would undo the new highlight instead.
                last_clicked_object_clear();
                last_clicked_object_clear = null;
            }
            last_clicked_object_clear = on_clear;
            
            // A non-null object that is not a FrameworkElement throws InvalidCastException here.
            last_clicked_object = (FrameworkElement)_obj;

            if (_obj != null)
            {
                // The control must have been registered through registerNewObject, because its
                // record is read from the Tag.
                var d = getExtraData_byFrameworkElement((FrameworkElement)_obj);
                ActionButtonsManager.setActionButtonsVisibility(d);
                DranoroLabelManager.setObjectSelected(d.name);
            }
            else
            {
                ActionButtonsManager.clearButtonsVisibility();
            }
        }


        public static void clearObjects()
		{
            // After the reset, names start again from [1], for example "Line [1]".
            // clearFocusOnObject also runs the pending highlight undo.
            extra_data_list.Clear();
            clearFocusOnObject();
            DranoroLabelManager.setObjectSelected(null);
            text_box_count = 0;
            label_count = 0;
            line_count = 0;
            rectangle_count = 0;
            image_count = 0;
        }

        /// <summary>
        /// A single shared delegate instance, so deleteObject can unsubscribe it with -=. It finds
        /// the model EL_TextBox through the control's Tag and copies the control's text into it.
        /// </summary>
        private static readonly TextChangedEventHandler textbox_textChanged = delegate (Object sender, TextChangedEventArgs eventArgs)
        {
            Element_AllData d = getExtraData_byFrameworkElement((FrameworkElement)sender);
            ((EL_TextBox)d.element).Text = ((TextBox)sender).Text;
        };


        public static Element_AllData registerNewObject(DranoroLabelManager.elementWithUi pack)
        {
            string name = "";
            // Example: the first editable textbox gets "Textbox [1]", and a later read-only one
            // gets "Text [1]", because each kind has its own counter. Types that match no branch
            // keep an empty name.
            if (pack.element is EL_TextBox)
            {
                if (((EL_TextBox)pack.element).IsEditable)
                    name = "Textbox [" + (++text_box_count) + "]";
                else
                    name = "Text [" + (++label_count) + "]";
            }
            else if (pack.element is EL_Line)
            {
                name = "Line [" + (++line_count) + "]";
            }
            else if (pack.element is EL_Rectangle)
            {
                name = "Rectangle [" + (++rectangle_count) + "]";
            }
            else if (pack.element is EL_Graphics)
            {
                name = "Image [" + (++image_count) + "]";
            }
            var newElementExtraData = new Element_AllData(pack, name);
            // The Tag links the control back to its record, and every lookup by control depends on
            // it.
            pack.ui_elem.Tag = newElementExtraData;
            extra_data_list.Add(newElementExtraData);

            if (pack.ui_elem is TextBox)
            {
                ((TextBox)pack.ui_elem).TextChanged += textbox_textChanged;
            }
            return newElementExtraData;
        }


        public static void deleteObject(Element_AllData el_alldata)
		{
            // Deselecting first runs the highlight undo action and hides the buttons before the
            // element leaves the registry.
            clearFocusOnObject();
            DranoroLabelManager.deleteObject(el_alldata);
            extra_data_list.Remove(el_alldata);
            // The shared handler is detached so that the removed TextBox no longer writes into its
            // model.
            if (el_alldata.framework_element is TextBox)
            {
                ((TextBox)el_alldata.framework_element).TextChanged -= textbox_textChanged;
            }
        }


        /// <summary>
        /// Returns the live list, not a copy, so any change a caller makes alters the registry
        /// itself.
        /// </summary>
        public static List<Element_AllData> getListOfObjects_ExtraData()
        {
            return extra_data_list;
        }


        /// <summary>
        /// Scans the list in order and returns the first record whose name matches exactly, or null
        /// if none does.
        /// </summary>
        public static Element_AllData getExtraData_byName(string name)
        {
            foreach (var elem in extra_data_list)
                if (elem.name == name) return elem;
            return null;
        }


        public static Element_AllData getExtraData_byFrameworkElement(FrameworkElement obj)
        {
            // A null control gives null. Otherwise the Tag is cast, so a Tag holding some other
            // type throws.
            if (obj == null) return null;
            return (Element_AllData)obj.Tag;
        }


        public static FrameworkElement getClickedObject()
        {
            return last_clicked_object;
        }


        public static Element_AllData getClicked_ExtraData ()
        {
            return getExtraData_byFrameworkElement(last_clicked_object);
        }

        
        public static void setFocusOnObject(FrameworkElement graphic_el)
        {
            // Repeat calls for the same control stop here. Otherwise the renderer draws the
            // highlight and, through setClickedObject, also makes the control the clicked object.
            if (last_focused_object == (object) graphic_el) return;
            last_focused_object = graphic_el;
            ElementsRender.renderFocusOnObject(graphic_el);
        }


        public static void clearFocusOnObject ()
        {
            // Resets focus tracking and deselects, which runs the undo action and hides the action
            // buttons.
            last_focused_object = null;
            setClickedObject(null, null);
        }
    }

    /// <summary>
    /// Plain holder of two display strings: a label name and a quantity, kept as text.
    /// </summary>
    public class MyItem
    {
        public string LabelName { get; set; }
        public string Quantity { get; set; }
    }
}
