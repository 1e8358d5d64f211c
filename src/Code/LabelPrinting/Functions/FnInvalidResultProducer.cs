/*
 * Stands in for a function name the parser does not recognize. GetError always returns a message
 * naming it, and Produce throws InvalidOperationException with that message, so callers must check
 * GetError before producing.
 */
using System;
using System.Globalization;
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal class FnInvalidResultProducer : ITextProducer
    {
        private readonly string _fnName;

        public FnInvalidResultProducer(string fnName)
        {
            _fnName = fnName;
        }

        public string GetError()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "Unknow function \"{0}\".",
                _fnName);
        }

        public void Produce(PrintingContext context, StringBuilder output)
        {
            throw new InvalidOperationException(GetError());
        }
    }
}
