/*
 * Gives LoadNotesFile items the assigned MenuItemStyle. Any other item falls through to the base
 * StyleSelector, which picks the style instead.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaFen.NotesEditor
{
  public class NotesFileMenuItemStyleSelector : StyleSelector
  {
    public Style MenuItemStyle { get; set; }

    public override Style SelectStyle(object item, DependencyObject container)
    {
      if (item is LoadNotesFile)
      {
        // Elementos de gestión de la lista
        return MenuItemStyle;
      }

      return base.SelectStyle(item, container);
    }
  }
}
