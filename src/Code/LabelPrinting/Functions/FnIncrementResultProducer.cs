/*
 * Produces the next value of a named counter, zero-padded to a width taken from the pattern.
 */
using System.Globalization;
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal class FnIncrementResultProducer : ITextProducer
    {
        private readonly int _begin;
        private readonly string _name;
        private readonly string _format;

        public FnIncrementResultProducer(string name, string pattern)
        {
            // Upper-cased, so counter names that differ only in letter case give the same key to
            // GetIncrementData.
            _name = name.ToUpperInvariant();

            if (string.IsNullOrEmpty(pattern))
            {
                _begin = 1;
                _format = "D";
            }
            else
            {
                // A numeric pattern gives both the start and the width: "007" starts at 7 with
                // format D3, so 7 prints as "007". A non-numeric pattern such as "ab" starts at 1
                // but still pads to D2.
                if (!int.TryParse(pattern, out _begin))
                    _begin = 1;

                _format = "D" + pattern.Length.ToString();
            }
        }

        public string GetError()
        {
            return null;
        }

        public void Produce(PrintingContext context, StringBuilder output)
        {
            var incData = context.GetIncrementData(_name, _begin);
            var num = incData.GetNext();
            var text = num.ToString(_format, CultureInfo.InvariantCulture);
            output.Append(text);
        }
    }
}
