using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows;
using static PelvaFen.PrintShared;

namespace PelvaFen
{
	/// <summary>
	/// Interface for gui services delegated to from the printing algorithm
	/// </summary>
	public interface IPrintGUI
	{
		/// <summary>
		/// Callbacks that the print routine uses to get settings and options from the window and to
		/// update the preview.
		/// </summary>
		PrintProperties setupPrintProperties();
        object getOption(PrintOptionEnum _enum);
		void setPreviewLabelContent(string arg);
        Rectangle getPagePreview();
        void addToGrid(UIElement elem);
    }
}
