using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using PelvaFen.Code;
using PelvaFen.Code.LabelPrinting;
using PelvaFen.Code.XmlElements;
using PelvaFen.MainWindowCode;
using PelvaFen.MainWindowCode.ElementRenders;

namespace PelvaFen
{
    /// <summary>
    /// DranoroLabelManager manages the logic by knowing:
    /// - which Labels exist and what objects they have (DranoroLabelList);
    /// - if one is selected and has changed;
    /// - and how to draw it in the Canvas, with the renders of MainWindowCode.ElementRenders.
    /// </summary>

    public class DranoroLabelManager
    {
        /// <summary>
        /// Pairs a model element with its drawn control and action buttons. ui_elem is null for
        /// element types that DrawElement does not handle.
        /// </summary>
        public class elementWithUi
        {
            public readonly Element element;
            public readonly FrameworkElement ui_elem;
            public readonly HashSet<ActionButtonsEnum> actionButtons;
            public readonly bool needs_unique_canvas;
            public elementWithUi(Element element, FrameworkElement ui_elem, HashSet<ActionButtonsEnum> actionButtons, bool needs_unique_canvas)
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

        private readonly ComboBox object_selected;
        private readonly Xceed.Wpf.Toolkit.DoubleUpDown label_width;
        private readonly Xceed.Wpf.Toolkit.DoubleUpDown label_height;
        private readonly Canvas canvas;
        private readonly Xceed.Wpf.Toolkit.DoubleUpDown label_quantity;
        private readonly System.Windows.Shapes.Rectangle l_border;
        private readonly CoreButtonsManager coreButtons;

        public DranoroLabelManager(ComboBox _object_selected,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_width,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_height,
            Canvas _canvas,
            Xceed.Wpf.Toolkit.DoubleUpDown _label_quantity,
            System.Windows.Shapes.Rectangle _l_border,
            CoreButtonsManager _coreButtons
            )
        {
            this.object_selected = _object_selected;
            this.label_width = _label_width;
            this.label_height = _label_height;
            this.canvas = _canvas;
            this.label_quantity = _label_quantity;
            this.l_border = _l_border;
            this.coreButtons = _coreButtons;
        }

        public Canvas Canvas => canvas;

        /// <summary>
        /// Redraws the set, then rebuilds the element combo from what DrawLabel registered, which
        /// is why DrawLabel must run first.
        /// </summary>
        public void render(LabelSet label, Func<elementWithUi, Element_AllData> registerNewObject)
        {
            List<Element_AllData> elements = DrawLabel(label, registerNewObject);

            object_selected.Items.Clear();
            /* Add new objects to the combo box */
            foreach (var extra_data in elements)
            {
                object_selected.Items.Add(extra_data.name);
            }

            DranoroLabelList.updateCurrentRecordLabel();
            updateWidthHeightLabels(label);
            coreButtons.showButtons();
        }

        /*
         * Update the input value for width and height
         */
        private void updateWidthHeightLabels(LabelSet label)
        {
            label_width.Text = label.LabelWidth.ToString();
            label_height.Text = label.LabelHeight.ToString();
        }

        public void clearLabel()
        {
            canvas.Children.Clear();
        }

        public void clearAll()
        {
            clearLabel();
            DranoroLabelList.clearCurrentLabel();
            l_border.Visibility = Visibility.Hidden;
            coreButtons.hideButtons();
        }

        /// <summary>
        /// The label size is scaled by 3.79 per unit, as its elements are, and then by 4 for the
        /// border, whose zoom is a quarter of the canvas zoom. For example, a width of 14 gives
        /// about 212.2.
        /// </summary>
        public void SetBorderSize(LabelSet label)
        {
            l_border.Width = label.LabelWidth * 3.79 * CONSTS.L_BORDER_SCALE;
            l_border.Height = label.LabelHeight * 3.79 * CONSTS.L_BORDER_SCALE;
        }

        public void SetBorderVisibility(Visibility visibility)
        {
            l_border.Visibility = visibility;
        }

        private List<Element_AllData> DrawLabel(LabelSet label, Func<elementWithUi, Element_AllData> registerNewObject)
        {
            var registered = new List<Element_AllData>();
            clearLabel();

            label_quantity.Text = label.LabelQuantity.ToString();
            SetBorderSize(label);

            var context = PreviewContext(label);
            foreach (Element element in label.Elements)
            {
                elementWithUi drawn = DrawElement(element, context);
                // Unhandled element types produce no control and are skipped, so the canvas and
                // the registry stay in step.
                if (drawn.ui_elem != null)
                {
                    canvas.Children.Add(drawn.ui_elem);
                    registered.Add(registerNewObject(drawn));
                }
            }
            return registered;
        }

        private static PrintingContext PreviewContext(LabelSet label)
        {
            var context = new PrintingContext(true);
            context.StartNewLabelSet(label);
            return context;
        }

        /// <summary>
        /// The element must already be in the label's list.
        /// </summary>
        public Element_AllData addNewElement(LabelSet label, Element element, Func<elementWithUi, Element_AllData> registerNewObject)
        {
            elementWithUi drawn = DrawElement(element, PreviewContext(label));
            canvas.Children.Add(drawn.ui_elem);
            Element_AllData extra_data = registerNewObject(drawn);

            object_selected.Items.Add(extra_data.name);

            return extra_data;
        }

        /// <summary>
        /// move is the step within the z-order, such as +1 or -1. The canvas, the combo and the
        /// model list are each swapped. An out-of-range target leaves that collection unchanged, so
        /// a move past an edge does nothing anywhere.
        /// </summary>
        public void bringElementUpDown(Element_AllData extra_data, int move)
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

        public void deleteObject(Element_AllData extra_data)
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
         * we need to initialize ui element too. When printing, text with an ordinal or a function
         * and barcodes differ from label to label, so they need a canvas of their own.
         */
        internal static elementWithUi DrawElement(Element element, PrintingContext context)
        {
            bool needs_unique_canvas = false;

            FrameworkElement ui_element = null;
            HashSet<ActionButtonsEnum> actionButtons = null;
            if (element is EL_TextBox)
            {
                EL_TextBox textbox = (EL_TextBox)element;

                if (textbox.IsEditable)
                {
                    ui_element = TextBoxRender.Draw(textbox, context);
                    actionButtons = TextBoxRender.ActionButtons;
                }
                else
                {
                    ui_element = LabelRender.Draw(textbox, context);
                    actionButtons = LabelRender.ActionButtons;
                }

                string text = textbox.Text ?? "";
                if (!context.IsPreviewMode && (text.IndexOf(Globals.special_char_for_ordinal) >= 0 || Globals.rx_function.IsMatch(text)))
                    needs_unique_canvas = true;
            }
            else if (element is EL_Line)
            {
                ui_element = LineRender.drawLine((EL_Line)element);
                actionButtons = LineRender.ActionButtons;
            }
            else if (element is EL_Rectangle)
            {
                ui_element = RectangleRender.drawRectangle((EL_Rectangle)element);
                actionButtons = RectangleRender.ActionButtons;
            }
            else if (element is EL_Graphics)
            {
                ui_element = ImageRender.draw((EL_Graphics)element, context);
                actionButtons = ImageRender.ActionButtons;
                if (!context.IsPreviewMode && ((EL_Graphics)element).Flag != EL_Graphics.FlagValue.None)
                    needs_unique_canvas = true;
            }

            return new elementWithUi(element, ui_element, actionButtons, needs_unique_canvas);
        } // drawElement()

        /// <summary>
        /// Null or empty clears the selection. The Manual tag is always reset, even if setting the
        /// selection throws.
        /// </summary>
        public void setObjectSelected(string name)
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
    }

}
