/*
 * Keeps a static registry that pairs UI controls with action kinds and switches them on or off for
 * the currently focused element. A control is enabled only when the element's action set contains
 * its action. Each enabled control's init callback then runs with the element's data. With no
 * element, or an element without an action set, every registered control is disabled. Controls
 * registered after an update are left untouched until the next call.
 */
using PelvaFen.Code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace PelvaFen.MainWindowCode {
   public static class ActionButtonsManager {
      static List<ButtonStruct> mapping = new List<ButtonStruct>();

      class ButtonStruct {
         public readonly FrameworkElement Control;
         public readonly ActionButtonsEnum Action;
         public readonly Action<Element_AllData, FrameworkElement> InitFunc;

         /// <summary>
         /// The Check calls reject missing arguments at registration time, so the update loop can
         /// use Control and InitFunc without null tests.
         /// </summary>
         public ButtonStruct(ActionButtonsEnum action, FrameworkElement control, Action<Element_AllData, FrameworkElement> initFunc) {
            Check.IsNotNull(action, nameof(action));
            Check.IsNotNull(control, nameof(control));
            Check.IsNotNull(initFunc, nameof(initFunc));

            Action = action;
            Control = control;
            InitFunc = initFunc;
         }
      }

      public static void registerActionButton(ActionButtonsEnum action, FrameworkElement control, Action<Element_AllData, FrameworkElement> initFunc) {
         mapping.Add(new ButtonStruct(action, control, initFunc));
      }

      public static void setActionButtonsVisibility(Element_AllData extraData) {
         var buttons = extraData?.actionButtons;
         if (buttons != null) {
            foreach (var btn in mapping) {
               if (buttons.Contains(btn.Action)) {
                  btn.Control.IsEnabled = true;
                  // The init callback runs after the control is enabled and receives the element's
                  // data, so it can fill the control from the focused element.
                  btn.InitFunc(extraData, btn.Control);
               } else {
                  btn.Control.IsEnabled = false;
               }
            }
         } else {
            foreach (var btn in mapping) {
               btn.Control.IsEnabled = false;
            }
         }
      }
   }
}
