/*
 * Contract for template parts: GetError reports a problem or null, and Produce appends text.
 */
using System.Text;

namespace PelvaFen.Code.LabelPrinting.Functions
{
    internal interface ITextProducer
    {
        string GetError();

        void Produce(PrintingContext context, StringBuilder output);
    }
}
