/*
 * Shared routed commands, each created once as a static instance, named after its property and
 * owned by ElCommands, so every command binding and input binding refers to the same object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaFen.Controls
{
	public static class ElCommands
	{
		/// <summary>
		/// A RoutedCommand carries no logic of its own. It does nothing until an element on its
		/// route has a CommandBinding for it, and it counts as disabled when no binding answers
		/// CanExecute.
		/// </summary>
		private static readonly RoutedCommand _moveFocus
			= new RoutedCommand("MoveFocus", typeof(ElCommands));

		private static readonly RoutedCommand _openNotes
			= new RoutedCommand("OpenNotes", typeof(ElCommands));

		private static readonly RoutedCommand _changeFontSize
			= new RoutedCommand("ChangeFontSize", typeof(ElCommands));

		private static readonly RoutedCommand _nextStep
			= new RoutedCommand("NextStep", typeof(ElCommands));

		private static readonly RoutedCommand _prevStep
			= new RoutedCommand("PrevStep", typeof(ElCommands));

		private static readonly RoutedCommand _insertChar
			= new RoutedCommand("InsertChar", typeof(ElCommands));

		/// <summary>
		/// Inserts the command parameter's text at the caret of the text box.
		/// </summary>
		public static RoutedCommand InsertChar
		{
			get { return _insertChar; }
		}

		public static RoutedCommand ChangeFontSize
		{
			get { return _changeFontSize; }
		}

		public static RoutedCommand NextStep
		{
			get { return _nextStep; }
		}

		public static RoutedCommand PrevStep
		{
			get { return _prevStep; }
		}

		public static RoutedCommand MoveFocus
		{
			get { return _moveFocus; }
		}

		public static RoutedCommand OpenNotes
		{
			get { return _openNotes; }
		}
	}
}
