/*
 * Dispatches focus highlighting to the renderer that matches a control's WPF type, and holds the
 * text-wrapping mode that TextBoxRender.draw reads whenever it builds a control.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Shapes;


namespace PelvaFen
{
    public static class ElementsRender
    {
        static TextWrapping wrapping_setting = System.Windows.TextWrapping.Wrap;


		public static void renderFocusOnObject(FrameworkElement graphic_el)
		{
            // The checks go by runtime type; a control that matches none of them gets no highlight
            // and its selection is not changed.
            if(graphic_el is TextBox)
			{
                TextBoxRender.renderFocusOnObject(graphic_el);
			}
			else if (graphic_el is Shape)
			{
                ShapeRender.renderFocusOnObject(graphic_el);
            }
			else if (graphic_el is Label)
			{
                LabelRender.renderFocusOnObject(graphic_el);
            }
			else if (graphic_el is Image)
			{
                ImageRender.renderFocusOnObject(graphic_el);
            }
		}


        /// <summary>
        /// Existing TextBoxes keep their old mode, so the whole label is re-rendered through
        /// DranoroLabelManager.render to rebuild them with the new setting.
        /// </summary>
        public static void changeWrappingSetting(Boolean wrap)
        { 
            if (wrap)
            {
                wrapping_setting = System.Windows.TextWrapping.Wrap;
            }                
            else wrapping_setting = System.Windows.TextWrapping.NoWrap;
            DranoroLabelManager.render();
        }


        public static TextWrapping getWrappingSetting(){
            return wrapping_setting;
        }


        public static bool getWrappingSettingBoolean()
        {
            return (wrapping_setting == System.Windows.TextWrapping.Wrap);
        }
    }
}
