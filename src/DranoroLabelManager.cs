using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using PelvaFen.Code;

namespace PelvaFen
{
    /// <summary>
    /// DranoroLabelManager manages the logic by knowing:
    /// - which Labels exist and what objects they have (DranoroLabelList);
    /// - if one is selected and has changed;
    /// - and how to draw it in the Canvas.
    /// </summary>

    public static class DranoroLabelManager
    {
        /// <summary>
        /// Pairs a model element with its drawn control and action buttons. ui_elem is null for
        /// element types that drawElement does not handle.
        /// </summary>
        public class elementWithUi
        {
            public readonly Element element;
            public readonly FrameworkElement ui_elem;
            public readonly IReadOnlyList<ActionButtonsEnums> actionButtons;
            public readonly bool needs_unique_canvas;
            public elementWithUi(Element element, FrameworkElement ui_elem, IReadOnlyList<ActionButtonsEnums> actionButtons, bool needs_unique_canvas)
            {
                this.element = element;
                this.ui_elem = ui_elem;
                this.actionButtons = actionButtons;
                this.needs_unique_canvas = needs_unique_canvas;
            }
        }

        /// <summary>
        /// A marker put in the combo box Tag while the code changes its selection, so handlers can
        /// tell programmatic changes from user ones.
        /// </summary>
        public static readonly object Manual = new object();

        private static ComboBox object_selected;
        private static Xceed.Wpf.Toolkit.DoubleUpDown label_width;
        private static Xceed.Wpf.Toolkit.DoubleUpDown label_height;
        private static Canvas canvas;
        private static Xceed.Wpf.Toolkit.DoubleUpDown label_quantity;
        private static System.Windows.Shapes.Rectangle l_border;

        public static void init(ComboBox _object_selected,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_width,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_height,
            Canvas _canvas,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_quantity,
            System.Windows.Shapes.Rectangle _l_border
            )
        {
            DranoroLabelManager.object_selected = _object_selected;
            DranoroLabelManager.label_width = _label_width;
            DranoroLabelManager.label_height = _label_height;
            DranoroLabelManager.canvas = _canvas;
            DranoroLabelManager.label_quantity = _label_quantity;
            DranoroLabelManager.l_border = _l_border;
        }

        /// <summary>
        /// Redraws the selected set, then rebuilds the element combo from what DrawLabel
        /// registered, which is why DrawLabel must run first.
        /// </summary>
        public static void render()
        {
            if (!DranoroLabelList.isLabelSelected()) return;

            DrawLabel();

            object_selected.Items.Clear();
            /* Add new objects to the combo box */
            List<Element_AllData> elements = ElementsManager.getListOfObjects_ExtraData();
            foreach (var extra_data in elements)
            {
                object_selected.Items.Add(extra_data.name);
            }

            DranoroLabelList.updateCurrentRecordLabel();
            updateWidthHeightLabels();
            CoreButtonsManager.showButtons();
        }

        /*
         * Update the input value for width and height
         */
        private static void updateWidthHeightLabels()
        {
            if (!DranoroLabelList.isLabelSelected()) return;

            LabelSet label = DranoroLabelList.getCurrentLabel();
            label_width.Text = label.LabelWidth.ToString();
            label_height.Text = label.LabelHeight.ToString();
        }

        public static void clearLabel()
        {
            ElementsManager.clearObjects();
            canvas.Children.Clear();
        }

        public static void clearAll()
        {
            clearLabel();
            DranoroLabelList.clearCurrentLabel();
            l_border.Visibility = Visibility.Hidden;
            CoreButtonsManager.hideButtons();
        }

        private static void DrawLabel()
        {
            if (!DranoroLabelList.isLabelSelected()) return;

            clearLabel();

            LabelSet label = DranoroLabelList.getCurrentLabel();

            label_quantity.Text = label.LabelQuantity.ToString();
            // The label size is scaled by 3.82 per unit and then by 4 for the border. For example,
            // a width of 14 gives about 213.9.
            l_border.Width = label.LabelWidth * 3.82 * 4;
            l_border.Height = label.LabelHeight * 3.82 * 4;

            foreach (Element element in label.Elements)
            {
                elementWithUi tmp = drawElement(element, label);
                // Unhandled element types produce no control and are skipped, so the canvas and
                // the registry stay in step.
                if (tmp.ui_elem != null)
                {
                    canvas.Children.Add(tmp.ui_elem);
                    ElementsManager.registerNewObject(tmp);
                }
            }
        }

        public static Element_AllData addNewElement(Element element)
        {
            LabelSet label = DranoroLabelList.getCurrentLabel();
            label.Elements.Add(element);

            elementWithUi tmp = drawElement(element, label);
            canvas.Children.Add(tmp.ui_elem);
            Element_AllData extra_data = ElementsManager.registerNewObject(tmp);

            object_selected.Items.Add(extra_data.name);

            return extra_data;
        }

        /// <summary>
        /// move is the step within the z-order, such as +1 or -1. The canvas, the combo and the
        /// model list are each swapped. An out-of-range target leaves that collection unchanged, so
        /// a move past an edge does nothing anywhere.
        /// </summary>
        public static void bringElementUpDown(Element_AllData extra_data, int move)
        {
            int canvasIndex = canvas.Children.IndexOf(extra_data.framework_element);
            Swap(canvas.Children, canvasIndex, canvasIndex + move);

            int selectedIndex = object_selected.Items.IndexOf(extra_data.name);
            if (Swap(object_selected.Items, selectedIndex, selectedIndex + move))
                object_selected.SelectedIndex = selectedIndex + move;

            LabelSet label = DranoroLabelList.getCurrentLabel();

            int listLabelIndex = label.Elements.IndexOf(extra_data.element);
            Swap(label.Elements, listLabelIndex, listLabelIndex + move);
        }

        /// <summary>
        /// Returns false without changing anything when the target is outside the collection.
        /// Throws when the item was not found.
        /// </summary>
        private static bool Swap(IList collection, int position, int target)
        {
            if (position == -1)
                throw new InvalidOperationException("Element not found");

            if (target < 0 || target >= collection.Count)
                return false;

            var item = collection[position];
            collection.RemoveAt(position);
            collection.Insert(target, item);
            return true;
        }

        public static void deleteObject(Element_AllData extra_data)
        {
            // 1] remove from canvas
            canvas.Children.Remove(extra_data.framework_element);

            // 2] the delete could remove the last object. In this case we need to set null to Selected Object
            setObjectSelected(null);

            // 3] remove object_selected from combobox
            foreach (object o in object_selected.Items)
            {
                if (o.Equals(extra_data.name))
                {
                    object_selected.Items.Remove(o);
                    break;
                }
            }

            // 4] remove from memory list too
            LabelSet label = DranoroLabelList.getCurrentLabel();
            label.Elements.Remove(extra_data.element);
        }

        /*
         * Takes the Element objects and draws on Canvas as a visual element.
         * The Type of the element is a abstract for ui elements, so depending on Element type
         * we need to initialize ui element too.
         */
        public static elementWithUi drawElement(Element element, LabelSet label, int optional_ordinal = -1)
        {
            bool needs_unique_canvas = false;

            FrameworkElement ui_element = null;
            IReadOnlyList<ActionButtonsEnums> actionButtons = null;
            if (element is EL_TextBox)
            {
                bool unique_canvas;
                EL_TextBox textbox = (EL_TextBox)element;

                if (textbox.IsEditable)
                {
                    ui_element = TextBoxRender.draw(textbox, optional_ordinal, out unique_canvas);
                    actionButtons = TextBoxRender.getActionButtons();
                }
                else
                {
                    ui_element = LabelRender.draw(textbox, optional_ordinal, out unique_canvas);
                    actionButtons = LabelRender.getActionButtons();
                }

                if (unique_canvas)
                    needs_unique_canvas = true;
            }
            else if (element is EL_Line)
            {
                ui_element = ShapeRender.drawLine((EL_Line)element);
                actionButtons = ShapeRender.getLineActionButtons();
            }
            else if (element is EL_Rectangle)
            {
                ui_element = ShapeRender.drawRectangle((EL_Rectangle)element);
                actionButtons = ShapeRender.getRectangleActionButtons();
            }
            else if (element is EL_Graphics)
            {
                ui_element = ImageRender.draw((EL_Graphics)element, optional_ordinal, label);
                actionButtons = ImageRender.getActionButtons();
            }

            return new elementWithUi(element, ui_element, actionButtons, needs_unique_canvas);
        } // drawElement()

        public static void create(LabelSet labelset, string title)
        {
            DranoroLabelList.addLabel(labelset, title);
            l_border.Visibility = Visibility.Visible;
        } // create()

        /// <summary>
        /// A missing template file gives a default 14 x 7 set with one label. Init runs on both
        /// paths.
        /// </summary>
        public static LabelSet ReadTemplate(string templateName)
        {
            LabelSet labelset;

            string filePath = Globals.baseDir +
                System.IO.Path.DirectorySeparatorChar + Globals.TemplatesDir +
                System.IO.Path.DirectorySeparatorChar + templateName + ".ELT";

            if (System.IO.File.Exists(filePath))
            {
                Utils.Deserialize(filePath, out labelset);
            }
            else
            {
                labelset = new LabelSet
                {
                    TemplateName = "NewTemplate",
                    LabelWidth = 14,
                    LabelHeight = 7,
                    LabelQuantity = 1,
                    Elements = new List<Element>()
                };
            }

            labelset.Init();

            return labelset;
        } // ReadTemplate

        /// <summary>
        /// Null or empty clears the selection. The Manual tag is always reset, even if setting the
        /// selection throws.
        /// </summary>
        public static void setObjectSelected(string name)
        {
            try
            {
                object_selected.Tag = Manual;
                if (string.IsNullOrEmpty(name))
                {
                    object_selected.SelectedValue = -1;
                }
                else
                {
                    object_selected.SelectedValue = name;
                }
            }
            finally
            {
                object_selected.Tag = null;
            }
        }


        /// <summary>
        /// Re-renders when sets remain, otherwise clears the canvas and hides the controls. Either
        /// way the pack is marked as changed.
        /// </summary>
        internal static void delete()
        {
            DranoroLabelList.deleteCurrent();
            if (DranoroLabelList.labelsListCount() > 0)
            {
                render();
            }
            else
            {
                clearAll();
            }
            Globals.LabelsPackChanged = true;
        }
    }

}
