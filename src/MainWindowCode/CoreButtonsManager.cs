/*
 * Holds a list of registered controls that can be disabled or enabled together, for example while
 * no label is shown.
 */
using System.Collections.Generic;
using System.Windows;

namespace PelvaFen.MainWindowCode {
   public class CoreButtonsManager {
      List<FrameworkElement> buttons = new List<FrameworkElement>();

      public void registerButton(FrameworkElement _object) {
         buttons.Add(_object);
      }

      internal void hideButtons() {
         foreach (var btn in buttons)
            btn.IsEnabled = false;
      }

      internal void showButtons() {
         foreach (var btn in buttons)
            btn.IsEnabled = true;
      }
   }
}
