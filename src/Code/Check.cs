/*
 * Argument guards that throw the standard argument exceptions and name the parameter at fault,
 * marked so the debugger steps over them.
 */
using System;
using System.Diagnostics;

namespace PelvaFen.Code
{
	public static class Check
	{
		[DebuggerStepThrough]
		public static void IsNotEmpty(string argument, string argumentName)
		{
			if (argument == null) throw new ArgumentNullException(argumentName);
			// A null string fails the check above, and an empty string fails this one, so only
			// strings with at least one character pass.
			if (argument.Length == 0) throw new ArgumentException(string.Format(null, "Argument \"{0}\" cannot be empty.", argumentName), argumentName);
		}

		[DebuggerStepThrough]
		public static void IsNotEmpty(Guid argument, string argumentName)
		{
			if (argument == Guid.Empty) throw new ArgumentException(string.Format(null, "Argument \"{0}\" cannot be an empty guid.", argumentName), argumentName);
		}

		[DebuggerStepThrough]
		public static void IsNotNull<TParam>(TParam argument, string argumentName)
		{
			// When TParam is a non-nullable value type, this comparison is always false and the
			// check never throws.
			if (argument == null) throw new ArgumentNullException(argumentName);
		}
	}
}
