/*
 * Tests for PrintingContext, which fills in label text at print time. The call order is
 * StartNewLabelSet with the set, then StartNewLabelInstance with each copy's ordinal, then
 * ProcessText or GetCodeBarData for that copy. Other tests cover the role flags on text boxes and
 * the listing of [NAME(arg,arg)] functions across a pack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaFen.Code.LabelPrinting;
using PelvaFen.Code.XmlElements;
using PelvaFen.MainWindowCode;
using Xunit;

namespace PelvaFen.Tests
{
    public class LabelPrintingTests
    {
        /// <summary>
        /// Builds a set with one Prefix box and one SpecimenID box, which are the two boxes the
        /// barcode data is built from.
        /// </summary>
        private static LabelSet LabelWithPrefixAndSpecimen(string prefix, string specimen)
        {
            var set = new LabelSet { LabelQuantity = 3 };
            set.Elements.Add(new EL_TextBox { Text = prefix, Flag = EL_TextBox.FlagValue.Prefix });
            set.Elements.Add(new EL_TextBox { Text = specimen, Flag = EL_TextBox.FlagValue.SpecimenID });
            return set;
        }

        [Fact]
        public void PrintingContextGivesEachLabelItsOwnTextAndBarcodeData()
        {
            var context = new PrintingContext(false);
            // The specimen text mixes a '#' ordinal with an INC function, so both must advance
            // with the copy.
            var set = LabelWithPrefixAndSpecimen("AB-", "#05/[INC(n,0100)]");
            context.StartNewLabelSet(set);

            for (int ordinal = 0; ordinal < 3; ordinal++)
            {
                context.StartNewLabelInstance(ordinal);
                // For ordinal 2, #05 gives 07 and INC(n,0100) gives 0102, so the expected text is
                // "No 07 0102".
                string expected = "No " + (5 + ordinal).ToString("00") + " " + (100 + ordinal).ToString("0000");
                // The counter is read once per label, however often the label shows it.
                Assert.Equal(expected, context.ProcessText("No #05 [INC(n,0100)]"));
                // The barcode data is the prefix text followed by the processed specimen text, so
                // ordinal 2 gives AB-07/0102.
                Assert.Equal("AB-" + (5 + ordinal).ToString("00") + "/" + (100 + ordinal).ToString("0000"), context.GetCodeBarData());
            }
        }

        [Fact]
        public void PrefixAndSpecimenAreParsedEachOnTheirOwn()
        {
            var context = new PrintingContext(false);
            context.StartNewLabelSet(LabelWithPrefixAndSpecimen("AB#", "5"));
            context.StartNewLabelInstance(1);
            // The prefix and specimen are processed separately before they are joined. Joined
            // first, "AB#5" at ordinal 1 would become "AB6".
            Assert.Equal("AB#5", context.GetCodeBarData());

            var noText = new LabelSet();
            noText.Elements.Add(new EL_TextBox { Flag = EL_TextBox.FlagValue.Prefix });
            context.StartNewLabelSet(noText);
            context.StartNewLabelInstance(0);
            // A Prefix box with no text gives an empty string, not the no-data text.
            Assert.Equal("", context.GetCodeBarData());
        }

        [Fact]
        public void BarcodeDataWithoutFlaggedBoxesIsNoData()
        {
            var context = new PrintingContext(false);
            context.StartNewLabelSet(new LabelSet());
            context.StartNewLabelInstance(0);
            // A set with no flagged box gives CodeBarNoDataText instead.
            Assert.Equal(PrintingContext.CodeBarNoDataText, context.GetCodeBarData());
        }

        [Fact]
        public void TextWithoutFunctionOrOrdinalStaysAsWritten()
        {
            var context = new PrintingContext(false);
            context.StartNewLabelInstance(2);
            // No label set was started here. A '#' without digits, braces, and brackets without a
            // function call all stay unchanged.
            Assert.Equal("# 5 {tag} [x]", context.ProcessText("# 5 {tag} [x]"));
            Assert.Equal("", context.ProcessText(""));
        }

        [Fact]
        public void UnknownFunctionFailsWhenPrinted()
        {
            var context = new PrintingContext(false);
            context.StartNewLabelInstance(0);
            // An unknown function name throws when the text is printed, and the error message
            // names the function.
            var error = Assert.Throws<InvalidOperationException>(() => context.ProcessText("a[FOO(x)]"));
            Assert.Contains("FOO", error.Message);
        }

        [Fact]
        public void SettingARoleKeepsOneBoxPerRole()
        {
            var first = new EL_TextBox { Flag = EL_TextBox.FlagValue.Prefix };
            var second = new EL_TextBox { Flag = EL_TextBox.FlagValue.SpecimenID };
            var set = new LabelSet();
            set.Elements.Add(first);
            set.Elements.Add(second);

            // Giving a box a role clears that role from whichever box held it, while the role of
            // any other box is kept.
            set.setCurrentOrdinalPrefix(second);
            Assert.Equal(EL_TextBox.FlagValue.None, first.Flag);
            Assert.Equal(EL_TextBox.FlagValue.Prefix, second.Flag);

            set.setCurrentOrdinalSpecimenId(first);
            Assert.Equal(EL_TextBox.FlagValue.SpecimenID, first.Flag);
            Assert.Equal(EL_TextBox.FlagValue.Prefix, second.Flag);
        }
    
        [Fact]
        public void FunctionsOfThePackAreListedOnceEachInOrder()
        {
            var first = new LabelSet();
            first.Elements.Add(new EL_TextBox { Text = "[INC(b,01)] and [inc(A,5)]" });
            var second = new LabelSet();
            second.Elements.Add(new EL_TextBox { Text = "[INC(A,5)]" });
            second.Elements.Add(new EL_Line());

            // Only text boxes are scanned, so the line element adds nothing.
            var options = FunctionOption.DetectAllFunctions(new List<LabelSet> { first, second });

            // [inc(A,5)] and [INC(A,5)] are listed once, under the spelling seen first. The A
            // function comes before the b function, even though b appears first in the text.
            Assert.Equal(new[] { "[inc(A,5)]", "[INC(b,01)]" }, options.Select(o => o.FullText));
            // The function name is given in upper case, even though this entry was written in
            // lower case.
            Assert.Equal(("INC", "A", "5"), (options[0].FnName, options[0].FnArg1, options[0].FnArg2));
        }
    }
}
