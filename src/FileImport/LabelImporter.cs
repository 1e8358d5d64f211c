/*
 * Turns each data row of an imported CSV file into a label set by filling a label template's text
 * with that row's values, then adds the results to the main window. DoImport loads the template
 * XML once, maps the header row's field names to column positions and builds a TemplateProcessor
 * from the tag mappings. For each row it copies the template, replaces tags in leaf Text and
 * FileName elements, writes the copy into one reused MemoryStream and reads it back as a LabelSet.
 * The processor resolves each tag to a column value, a fixed string or empty text, and leaves
 * unmapped tags in tag form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

using PelvaFen.Code.XmlElements;
using CsvLine = PelvaFen.Code.Csv.CsvLine;

namespace PelvaFen.FileImport
{
	internal class LabelImporter
	{
		private readonly MainWindow _mainWindow;

		public LabelImporter(MainWindow mainWindow)
		{
			_mainWindow = mainWindow;
		}

		public bool DoImport(FileImportModel model)
		{
			var template = LoadTemplate(model.EltTemplate);

			var readedFile = model.ReadedFile;
			var mappings = model.Mappings;
			// These are the header names in column order. A tag mapped to a CSV field is turned
			// into that field's index here.
			var fieldOrder = GetCsvFieldsOrder(readedFile);

			var templateProcessor = TemplateProcessor.Build(mappings, fieldOrder);

			var nameRoot = PrepareLabelsNamePrefix(model.EltTemplate);
			// Existing labels are cleared only after the template has loaded and the processor has
			// been built, so an error in either step leaves them untouched.
			if (model.RemoveLabels)
				_mainWindow.PrepareNewLabelSet();

			using (var ms = new MemoryStream())
			{
				// First CSV row contains field names, so start from second row
				for (int csvLineIndex = 1; csvLineIndex < readedFile.Count; csvLineIndex++)
				{
					var csvLine = readedFile[csvLineIndex];

					// Each row gets a deep copy, so replacements never build up in the shared
					// template.
					var copy = new XDocument(template);

					FillData(copy, csvLine, templateProcessor);
					SaveToStream(copy, ms);

					// The stream is rewound so the deserializer reads the XML just written.
					ms.Position = 0;

					// Titles are numbered by CSV line index, starting at 1 for the first data row:
					// a template named "PriceTemplate" gives "Price1", "Price2" and so on.
					var labelTitle = nameRoot + csvLineIndex.ToString(CultureInfo.InvariantCulture);
					AddLabelSetFromStream(ms, labelTitle, model.LabelQuantity);

					// Truncating, rather than only rewinding, stops a shorter next document from
					// leaving behind trailing bytes of this one.
					ms.SetLength(0);
				}
			}

			_mainWindow.UpdateTotalLabelsCounter();

			// This always returns true. Failures surface as exceptions instead.
			return true;
		}

		internal static List<string> GetCsvFieldsOrder(Code.Csv.CsvFile readedFile)
		{
			Code.Check.IsNotNull(readedFile, nameof(readedFile));
			var fieldsLine = readedFile.GetLine(0);
            if (fieldsLine != null && fieldsLine.Count > 0) {
                var fields = new List<string>(fieldsLine.Count);
                fields.AddRange(fieldsLine.Values);
                return fields;
            }
            // Null here makes TemplateProcessor.Build throw ArgumentNullException, so an empty
            // header line stops the import before any labels are removed or added.
            return null;
		}

		private void AddLabelSetFromStream(MemoryStream ms, string labelTitle, int? labelQuantity)
		{
			Utils.Deserialize(ms, out LabelSet label);

			// A null quantity keeps the quantity stored in the template itself.
			if (labelQuantity.HasValue)
				label.LabelQuantity = labelQuantity.Value;

			_mainWindow.AddLabel(label, labelTitle);
		}

		private void FillData(XDocument doc, CsvLine csvLine, TemplateProcessor templateProcessor)
		{
			// An iterative depth-first walk. Only leaf elements are candidates, so text in an
			// element that also has child elements is never replaced.
			Stack<XElement> stack = new Stack<XElement>();
			stack.Push(doc.Root);

			while (stack.Count > 0)
			{
				var el = stack.Pop();
				if (el.HasElements)
				{
					foreach (var e in el.Elements())
						stack.Push(e);
				}
				else if (!el.IsEmpty && TemplateProcessor.ShouldProcessNode(el.Name))
				{
					var value = el.Value;
					// The value is written back only when a tag was found, so elements without
					// tags keep their exact content.
					if (templateProcessor.ReplaceTags(ref value, csvLine))
						el.Value = value;
				}
			}
		}

		private XDocument LoadTemplate(EltFileInfo eltTemplate)
		{
			// CloseInput false leaves closing the file to the using block, and comments and
			// whitespace-only text are dropped from the loaded document.
			var settings = new XmlReaderSettings
			{
				CloseInput = false,
				IgnoreComments = true,
				IgnoreWhitespace = true,
			};

			using (var fileStream = new FileStream(eltTemplate.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 65536))
			using (var xmlReader = XmlReader.Create(fileStream, settings))
			{
				return XDocument.Load(xmlReader, LoadOptions.None);
			}
		}

		private string PrepareLabelsNamePrefix(EltFileInfo eltTemplate)
		{
			var value = eltTemplate.Name;
			// A trailing "template" is stripped in any case, but only when something remains: a
			// name of just "Template" has n equal to 0 and is kept whole.
			var n = value.Length - "template".Length;
			if (n > 0 && value.EndsWith("template", StringComparison.CurrentCultureIgnoreCase))
				value = value.Remove(n);
			return value;
		}

		private void SaveToStream(XDocument copy, MemoryStream ms)
		{
			var settings = new XmlWriterSettings();
			// The MemoryStream stays open after the writer is disposed, since DoImport reuses it
			// for every row. Disposing the writer also flushes it.
			settings.CloseOutput = false;

			using (var writer = XmlWriter.Create(ms, settings))
			{
				copy.WriteTo(writer);
			}
		}
	}
	/// <summary>
	/// Built once per import and reused for every row. Its StringBuilder is shared between calls,
	/// so one instance must not serve two threads at once.
	/// </summary>
	internal class TemplateProcessor
	{
		private readonly Dictionary<string, ITemplateTagResolver> _resolvers;
		private readonly StringBuilder _sb;

		private TemplateProcessor(Dictionary<string, ITemplateTagResolver> dict)
		{
			_sb = new StringBuilder();
			_resolvers = dict;
		}

		public static TemplateProcessor Build(List<CsvFieldMapping> mappings, List<string> fieldOrder)
		{
			Code.Check.IsNotNull(mappings, nameof(mappings));
			Code.Check.IsNotNull(fieldOrder, nameof(fieldOrder));

			var dict = new Dictionary<string, ITemplateTagResolver>();

			foreach (var m in mappings)
			{
				var target = m.Target;
				if (target.CsvField != null)
				{
					// IndexOf takes the first column with that name, so when header names repeat,
					// later columns with that name cannot be mapped.
					var fieldIndex = fieldOrder.IndexOf(target.CsvField);
					if (fieldIndex < 0)
						throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Cannot find index of field {0}.", target.CsvField), nameof(fieldOrder));
					// Dictionary.Add throws ArgumentException when two mappings name the same tag.
					dict.Add(m.TemplateTag, new CsvFieldTemplateTagResolver(fieldIndex));
				}
				else if (target.CustomString != null)
				{
					dict.Add(m.TemplateTag, new CustomStringTemplateTagResolver(target.CustomString));
				}
				else
				{
					// A mapping with neither a field nor custom text erases its tag, unlike a tag
					// with no mapping at all, which is left in place.
					dict.Add(m.TemplateTag, EmptyTextTemplateTagResolver.Instance);
				}
			}
			return new TemplateProcessor(dict);
		}

		public static bool ShouldProcessNode(XName name)
		{
			// Only the local name is compared, so Text or FileName elements in any namespace
			// qualify.
			var localName = name.LocalName;
			return string.Equals(localName, "Text", StringComparison.Ordinal)
				|| string.Equals(localName, "FileName", StringComparison.Ordinal);
		}

		public bool ReplaceTags(ref string value, Code.Csv.CsvLine csvLine)
		{
			// TemplateTagRe must capture the tag name in group 1, which the private ReplaceTags
			// reads.
			var matches = EltFileAnalizer.TemplateTagRe.Matches(value);
			if (matches.Count > 0)
			{
				value = ReplaceTags(value, matches, csvLine);
				return true;
			}
			return false;
		}
		private string GetReplacement(string templateTag, Code.Csv.CsvLine csvLine)
		{
			if (_resolvers.TryGetValue(templateTag, out var resolver))
				return resolver.Resolve(templateTag, csvLine);
            // An unmapped tag is written back in tag form through TemplateTagFormat, so it stays
            // visible in the label.
            return string.Format(CultureInfo.InvariantCulture, EltFileAnalizer.TemplateTagFormat, templateTag);
		}

		private string ReplaceTags(string value, MatchCollection matches, Code.Csv.CsvLine csvLine)
		{
			_sb.Clear();
			// previousEnd is the end of the previous match. For "A {x} B" with a match at 2 of length 3,
			// this appends "A ", then the replacement, then " B".
			int previousEnd = 0;

			foreach (Match m in matches)
			{
				int i = m.Index;
				if (i > previousEnd) _sb.Append(value.Substring(previousEnd, i - previousEnd));

				previousEnd = i + m.Length;

				var tag = m.Groups[1].Value;
				var replacement = GetReplacement(tag, csvLine);
				_sb.Append(replacement);
			}
			if (previousEnd < value.Length) _sb.Append(value.Substring(previousEnd));

			return _sb.ToString();
		}

		interface ITemplateTagResolver
		{
			string Resolve(string templateTag, Code.Csv.CsvLine csvLine);
		}

		private class CsvFieldTemplateTagResolver : ITemplateTagResolver
		{
			private readonly int _fieldIndex;

			public CsvFieldTemplateTagResolver(int fieldIndex)
			{
				_fieldIndex = fieldIndex;
			}

			public string Resolve(string templateTag, Code.Csv.CsvLine csvLine)
			{
				// A null from GetValue becomes empty text, so the tag is removed rather than left
				// in place.
				return csvLine.GetValue(_fieldIndex) ?? string.Empty;
			}
		}

		private class CustomStringTemplateTagResolver : ITemplateTagResolver
		{
			private readonly string _customString;

			public CustomStringTemplateTagResolver(string customString)
			{
				Code.Check.IsNotNull(customString, nameof(customString));
				_customString = customString;
			}

			public string Resolve(string templateTag, Code.Csv.CsvLine csvLine)
			{
				return _customString;
			}
		}

		private class EmptyTextTemplateTagResolver : ITemplateTagResolver
		{
			/// <summary>
			/// The resolver holds no state, so one shared instance serves every mapping without a
			/// field or custom text.
			/// </summary>
			public static readonly ITemplateTagResolver Instance = new EmptyTextTemplateTagResolver();

			private EmptyTextTemplateTagResolver() { }

			public string Resolve(string templateTag, Code.Csv.CsvLine csvLine)
			{
				return string.Empty;
			}
		}
	}
}
