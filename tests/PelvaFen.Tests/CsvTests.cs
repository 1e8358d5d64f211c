/*
 * Tests for the CSV import path. CsvReader turns text into rows, and the header counts as row 0.
 * QuickFileAnalyzer guesses the separator and encoding from raw bytes. For label templates,
 * EltFileAnalizer finds the tags in an .ELT file, and TemplateProcessor fills those tags from one
 * CSV row, using mappings checked against the header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PelvaFen.Code.Csv;
using PelvaFen.FileImport;
using Xunit;

namespace PelvaFen.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Holds a header and two data rows separated by semicolons. The first data row quotes a
        /// field that contains the separator and doubles its inner quotes, so plain splitting on
        /// ';' would give the wrong fields.
        /// </summary>
        private const string Csv = "Name;Note\r\n\"Smith; J.\";\"say \"\"hi\"\"\"\r\nDoe;plain\r\n";

        [Fact]
        public void ReadsHeaderAndQuotedFields()
        {
            // Read keeps the header as an ordinary row, which is why three rows are expected for
            // one header and two data lines.
            var file = new CsvReader(';', Encoding.UTF8).Read(new StringReader(Csv));

            Assert.Equal(3, file.Count);
            Assert.Equal(new[] { "Name", "Note" }, file[0].Values.ToArray());
            // Inside quotes, each doubled quote becomes one quote, so "say ""hi""" reads as say
            // "hi".
            Assert.Equal(new[] { "Smith; J.", "say \"hi\"" }, file[1].Values.ToArray());
            Assert.Equal("plain", file[2].GetValue(1));

            // A quote inside an unquoted field is kept as text and opens no quoted part.
            var inch = new CsvReader(',', Encoding.UTF8).Read(new StringReader("12\" ruler,x\nnext,y\n"));
            // The stray quote stays in the value, and the newline still ends the row, so the
            // second line becomes row 1.
            Assert.Equal(new[] { "12\" ruler", "x" }, inch[0].Values.ToArray());
            Assert.Equal("next", inch[1].GetValue(0));
        }

        [Fact]
        public void AnalyzerFindsTheSeparatorAndTheEncodingMark()
        {
            // Prepends the UTF-8 byte-order mark so the analyzer has an encoding mark to detect.
            var bytes = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(Csv)).ToArray();
            var analyzer = new QuickFileAnalyzer();
            analyzer.Analyze(bytes);

            Assert.Equal(';', analyzer.DataSeparator);
            // Compares WebName rather than the Encoding objects, because UTF8Encoding instances
            // that differ only in their BOM setting are not equal.
            Assert.Equal(Encoding.UTF8.WebName, analyzer.DetectedEncoding.WebName);
        }

        [Fact]
        public void BinaryDataOutsideQuotesIsRefused()
        {
            var reader = new CsvReader(',', Encoding.UTF8);
            // The control character U+0001 sits outside quotes, and the default reader throws on
            // it.
            Assert.Throws<BinaryDataFoundException>(() => reader.Read(new StringReader("a,b\u0001c\n")));
            // The preview replaces such characters instead.
            var preview = new CsvReader(',', Encoding.UTF8, ch => '?').Read(new StringReader("a,b\u0001c\n"));
            // The third argument maps each such character to a replacement, so the preview keeps
            // reading and gives b?c.
            Assert.Equal("b?c", preview[0].GetValue(1));
        }
    }

    /// <summary>
    /// Checks that template files are analysed correctly and that tags are replaced from CSV rows.
    /// </summary>
    public class TemplateImportTests
    {
        private static string WriteTemplate(string xml)
        {
            // Uses a random name under the temp folder so runs never collide, and the callers
            // delete the file after analysing it.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ELT");
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void AnalyzerFindsTheTagsAndQuantityOfATemplate()
        {
            // The expected placeholders are Genus, Photo and species. Genus appears twice but is
            // listed once, and {NotATag} inside FontName is not expected to count as a tag.
            var path = WriteTemplate("<LabelSet><LabelQuantity>3</LabelQuantity><Elements>" +
                "<TextBox><Text>{Genus} {species}</Text></TextBox><Graphics><FileName>{Photo}</FileName></Graphics>" +
                "<TextBox><FontName>{NotATag}</FontName><Text>{Genus}</Text></TextBox></Elements></LabelSet>");
            var info = new EltFileAnalizer(path).AnalizeEltFile();
            File.Delete(path);

            Assert.True(info.IsTemplate);
            Assert.Equal(3, info.LabelQuantity);
            Assert.Equal(new[] { "Genus", "Photo", "species" }, info.Placeholders);
        }

        [Fact]
        public void FileWithoutTagsIsNoTemplate()
        {
            // A template with no braced tags at all must report IsTemplate as false.
            var path = WriteTemplate("<LabelSet><Elements><TextBox><Text>plain</Text></TextBox></Elements></LabelSet>");
            var info = new EltFileAnalizer(path).AnalizeEltFile();
            File.Delete(path);
            Assert.False(info.IsTemplate);
        }

        /// <summary>
        /// When neither a CSV column nor a custom string is given, the target is EmptyOption,
        /// meaning the tag maps to nothing.
        /// </summary>
        private static CsvFieldMapping Map(string tag, string csvField = null, string custom = null)
        {
            return new CsvFieldMapping
            {
                TemplateTag = tag,
                Target = csvField == null && custom == null ? CsvFieldMappingTarget.EmptyOption : new CsvFieldMappingTarget { CsvField = csvField, CustomString = custom }
            };
        }

        [Fact]
        public void ProcessorFillsTagsFromTheRow()
        {
            // This input has no header line, so row 0 is the data row Carabus,nitens.
            var row = new CsvReader(',', Encoding.UTF8).Read(new StringReader("Carabus,nitens\n"))[0];
            var mappings = new List<CsvFieldMapping> { Map("Genus", "G"), Map("Species", "S"), Map("Leg", custom: "J. Smith"), Map("Note") };
            // The header list G, S lets the mapping to column G resolve to index 0 and S to index
            // 1.
            var processor = TemplateProcessor.Build(mappings, new List<string> { "G", "S" });

            string text = "{Genus} {Species}, leg. {Leg}{Note} {Date}";
            Assert.True(processor.ReplaceTags(ref text, row));
            // Genus and Species come from the row and Leg from its custom string, while Note is
            // mapped to nothing and so is removed. Date has no mapping and stays as written.
            Assert.Equal("Carabus nitens, leg. J. Smith {Date}", text);

            string plain = "no tags";
            // ReplaceTags returns false when the text holds no tag to replace.
            Assert.False(processor.ReplaceTags(ref plain, row));
        }

        [Fact]
        public void MappedColumnMissingFromTheHeaderFailsTheImport()
        {
            var mappings = new List<CsvFieldMapping> { Map("Genus", "Gattung") };
            // Gattung is not in the header, so Build throws at once instead of failing later
            // during replacement.
            Assert.Throws<ArgumentException>(() => TemplateProcessor.Build(mappings, new List<string> { "G" }));
        }
    }
}
