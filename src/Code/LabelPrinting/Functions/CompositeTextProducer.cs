/*
 * Chains several producers into one. Produce runs each producer in array order against the same
 * context and output, so their text is appended in sequence. GetError returns the first non-null
 * error in that order, or null if there is none.
 */
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal class CompositeTextProducer : ITextProducer
    {
        private readonly ITextProducer[] _producers;

        public CompositeTextProducer(ITextProducer[] producers)
        {
            _producers = producers;
        }

        public string GetError()
        {
            foreach (var producer in _producers)
            {
                var error = producer.GetError();
                if (error != null)
                    return error;
            }

            return null;
        }

        public void Produce(PrintingContext context, StringBuilder output)
        {
            foreach (var producer in _producers)
            {
                producer.Produce(context, output);
            }
        }
    }
}
