/*
 * Collects the distinct function calls written in the text boxes of a list of label sets. Each
 * text is matched against Globals.rx_function. The first three capture groups give the function
 * name, which is upper-cased, and up to two arguments; an unmatched group yields an empty string.
 * The results are sorted by name and then by arguments, and repeats of the same full match text
 * are removed, ignoring case. A null list gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PelvaFen.Code.XmlElements;

namespace PelvaFen.MainWindowCode {
    public class FunctionOption {
        private readonly string _fullText;
        private readonly string _fnName;
        private readonly string _fnArg1;
        private readonly string _fnArg2;

        public string FnArg1 {
            get => _fnArg1;
        }

        public string FnArg2 {
            get => _fnArg2;
        }

        public string FnName {
            get => _fnName;
        }

        public string FullText {
            get => _fullText;
        }

        public FunctionOption(string fullText, string fnName, string fnArg1, string fnArg2) {
            _fullText = fullText;
            _fnName = fnName;
            _fnArg1 = fnArg1;
            _fnArg2 = fnArg2;
        }

        public static List<FunctionOption> DetectAllFunctions(List<LabelSet> labelsList) {
            var result = new List<FunctionOption>();
            if(labelsList == null)
                return result;

            foreach (var labelSet in labelsList)
                DetectAllFunctions(labelSet, result);

            //remove duplicates
            if (result.Count > 1) {
                // Ordinal comparison of name, then the first argument, then the second, gives a
                // stable, culture-independent order.
                result.Sort(FunctionOptionComparison);
                var seenTexts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // HashSet.Add returns false for a text already seen, so later items whose full
                // text matches an earlier one, ignoring case, are removed. For example, "fn(a)"
                // and "FN(a)" leave one entry.
                result.RemoveAll(x => !seenTexts.Add(x.FullText));
            }

            return result;
        }

        /// <summary>
        /// Only text box elements are scanned, and empty texts are skipped.
        /// </summary>
        private static void DetectAllFunctions(LabelSet labelSet, List<FunctionOption> result) {
            foreach (var elTextBox in labelSet.Elements.OfType<EL_TextBox>()) {
                var text = elTextBox.Text;
                if (!string.IsNullOrEmpty(text))
                    ParseText(text, result);
            }
        }

        private static int FunctionOptionComparison(FunctionOption x, FunctionOption y) {
            int cmp = string.CompareOrdinal(x.FnName, y.FnName);
            if (cmp == 0) {
                cmp = string.CompareOrdinal(x.FnArg1, y.FnArg1);
                if (cmp == 0)
                    cmp = string.CompareOrdinal(x.FnArg2, y.FnArg2);
            }
            return cmp;
        }

        private static void ParseText(string text, List<FunctionOption> result) {
            var matches = Globals.rx_function.Matches(text);
            foreach (Match match in matches) {
                var fnName = match.Groups[1].Value.ToUpperInvariant();
          var fnArg1 = match.Groups[2].Value;
          var fnArg2 = match.Groups[3].Value;

                result.Add(new FunctionOption(match.Value, fnName, fnArg1, fnArg2));
            }
        }
    }
}
