/*
 * Appends a fixed string and never reports an error; EmptyText is one shared instance for empty
 * template text.
 */
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal class ConstTextProducer : ITextProducer
    {
        public static readonly ConstTextProducer EmptyText = new ConstTextProducer(string.Empty);

        private readonly string _text;

        public ConstTextProducer(string text)
        {
            _text = text;
        }

        public string GetError()
        {
            return null;
        }

        public void Produce(PrintingContext context, StringBuilder output)
        {
            output.Append(_text);
        }
    }
}
