/*
 * Turns label template text into an ITextProducer tree and caches it per text. Matches of
 * Globals.rx_function become function producers. The text between and around them is scanned for
 * '#' followed by digits, which become ordinal number fields, and everything else becomes constant
 * text. Parse wraps the resulting list in a CompositeTextProducer, so producing it appends the
 * parts in template order. Because results are cached, repeated Parse calls with the same text
 * return the same producer objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PelvaFen.Code.LabelPrinting.Functions
{

    internal class TextParser
    {
        private readonly Dictionary<string, ITextProducer> _cache;

        public TextParser()
        {
            _cache = new Dictionary<string, ITextProducer>(StringComparer.InvariantCulture);
        }

        public ITextProducer Parse(string text)
        {
            // The cache key is the exact template text, compared with the invariant culture; null
            // is kept as the empty text.
            text = text ?? string.Empty;
            if (!_cache.TryGetValue(text, out var producer))
            {
                var producers = RawParse(text);

                producer = producers.Count > 0 ?
                    new CompositeTextProducer(producers.ToArray()) :
                    producers[0];
                
                _cache.Add(text, producer);
            }

            return producer;
        }

        /// <summary>
        /// Finds the first '#' in [start, end) that is directly followed by a digit. It returns the
        /// index of that '#', with ordinalStart at the first digit and ordinalEnd one past the
        /// last. For "A#x#12b" over 0..7 it skips the '#' at 1 and returns 3, with 4 and 6. It
        /// returns -1 when no such mark exists, including when '#' is the last character of the
        /// range.
        /// </summary>
        private int IndexOfNextOrdinal(string text, int start, int end, out int ordinalStart, out int ordinalEnd)
        {
            var length = end - start;
            var markIndex = text.IndexOf('#', start, length);

            while (true)
            {
                ordinalStart = markIndex + 1;

                if (markIndex < 0 || ordinalStart >= end)
                {
                    ordinalEnd = -1;
                    return -1;
                }

                if (char.IsDigit(text[ordinalStart]))
                    break;

                markIndex = text.IndexOf('#', ordinalStart, end - ordinalStart);
            }

            ordinalEnd = ordinalStart + 1;

            for (; ordinalEnd < end; ordinalEnd++)
            {
                if (!char.IsDigit(text[ordinalEnd]))
                    break;
            }

            return markIndex;
        }

        private ConstTextProducer MakeConstText(string text)
        {
            return new ConstTextProducer(text);
        }

        private ITextProducer MakeFunction(Match match)
        {
            var name = match.Groups[1].Value.ToUpperInvariant();
            var parameter = match.Groups[2].Value;
            var arguments = match.Groups[3].Value;

            // Only INC is recognized; any other name yields a producer that reports that name as
            // an error.
            switch (name)
            {
                case "INC": return new FnIncrementResultProducer(parameter, arguments);
                default: return new FnInvalidResultProducer(name);
            }
        }

        /// <summary>
        /// Leading zeros set the width: "0005" gives begin 5 and length 4. A digit run too large
        /// for int makes int.Parse throw.
        /// </summary>
        private OrdinalNumberProducer MakeOrdinalText(string ordinalPattern)
        {
            var begin = int.Parse(ordinalPattern, CultureInfo.InvariantCulture);
            var length = ordinalPattern.Length;

            return new OrdinalNumberProducer(begin, length);
        }

        private List<ITextProducer> RawParse(string text)
        {
            var result = new List<ITextProducer>();
            var length = text?.Length ?? 0;

            // Empty text still yields one producer, so the returned list is never empty.
            if (length == 0)
            {
                result.Add(ConstTextProducer.EmptyText);
                return result;
            }

            int start = 0;

            foreach (Match match in Globals.rx_function.Matches(text))
            {
                int index = match.Index;

                if (index > start)
                    RawParseOptionalOrdinal(text, start, index, result);

                var fn = MakeFunction(match);
                result.Add(fn);

                start = index + match.Length;
            }

            if (start < length)
                RawParseOptionalOrdinal(text, start, length, result);

            return result;
        }

        /// <summary>
        /// Splits a plain segment. The text before each ordinal mark becomes constant text, the '#'
        /// itself is dropped, and its digits become an OrdinalNumberProducer. For example, "Box #03
        /// of" gives "Box ", an ordinal with begin 3 and length 2, and " of".
        /// </summary>
        private void RawParseOptionalOrdinal(string text, int start, int end, List<ITextProducer> result)
        {
            string subText;

            while (true)
            {
                var ordinalIndex = IndexOfNextOrdinal(text, start, end, out var ordinalStart, out var ordinalEnd);

                if (ordinalIndex == -1)
                    break;

                if (ordinalIndex > start)
                {
                    subText = text.Substring(start, ordinalIndex - start);
                    result.Add(MakeConstText(subText));
                }

                subText = text.Substring(ordinalStart, ordinalEnd - ordinalStart);
                result.Add(MakeOrdinalText(subText));

                start = ordinalEnd;
            }

            if (start < end)
            {
                subText = text.Substring(start, end - start);
                result.Add(MakeConstText(subText));
            }
        }
    }
}
