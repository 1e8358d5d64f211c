/*
 * Appends _begin plus the context's Ordinal, left-padded with zeros to _length digits; with begin
 * 5, length 3 and Ordinal 2 it appends "007". A value with more digits than _length is appended
 * whole, not cut.
 */
using System.Globalization;
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal class OrdinalNumberProducer : ITextProducer
    {
        private readonly int _begin;

        private readonly int _length;

        public OrdinalNumberProducer(int begin, int length)
        {
            _begin = begin;
            _length = length;
        }

        public string GetError()
        {
            return null;
        }

        public void Produce(PrintingContext context, StringBuilder output)
        {
            var value = (_begin + context.Ordinal).ToString(CultureInfo.InvariantCulture);
            var length = value.Length;

            if (length < _length)
                output.Append('0', _length - length);

            output.Append(value);
        }
    }
}
