/*
 * Reads an XML label file and fills an EltFileInfo with two things: an optional label quantity and
 * the sorted names of every {name} placeholder found in leaf element text. The file counts as a
 * template only when at least one placeholder is found. If opening or parsing throws, the result
 * still carries FilePath and Name, but IsTemplate is false and Placeholders is null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace PelvaFen.FileImport
{
  internal class EltFileAnalizer
  {
    internal const string TemplateTagFormat = "{{{0}}}";

    /// <summary>
    /// The lazy group captures word characters only, so "{Price}" yields "Price", while "{a b}" and
    /// "{}" do not match at all.
    /// </summary>
    internal static readonly Regex TemplateTagRe = new Regex(@"\{(\w+?)\}");

    private readonly string _eltFilePath;

    public EltFileAnalizer(string eltFilePath)
    {
      _eltFilePath = eltFilePath;
    }

    public EltFileInfo AnalizeEltFile()
    {
      var info = new EltFileInfo();
      info.FilePath = _eltFilePath;
      info.Name = Path.GetFileNameWithoutExtension(_eltFilePath);

      try
      {
        var xmlSettings = new XmlReaderSettings
        {
          CloseInput = false,
          IgnoreComments = true,
          IgnoreWhitespace = true
        };

        using (var stream = new FileStream(_eltFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 1024*64))
        using (var reader = XmlReader.Create(stream, xmlSettings))
        {
          var doc = XDocument.Load(reader, LoadOptions.None);

          info.LabelQuantity = FindLabelQuantity(doc);

          var placeholders = FindPlaceholders(doc);

          info.IsTemplate = placeholders.Count > 0;
          info.Placeholders = placeholders;
        }
      }
      catch (Exception)
      {
        info.IsTemplate = false;
        info.Placeholders = null;
      }

      return info;
    }

    private int? FindLabelQuantity(XDocument doc)
    {
      // The path is relative to the document node, so the root element must be LabelSet. A missing
      // node or a non-integer value gives null.
      var node = doc.XPathSelectElement("LabelSet/LabelQuantity");

      if (node != null)
      {
        int quantity;

        if (int.TryParse(node.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out quantity))
          return quantity;
      }

      return null;
    }

    /// <summary>
    /// Walks the tree depth-first with an explicit stack. Elements that have children are only
    /// descended into, so any text mixed in with those children is never searched.
    /// </summary>
    private List<string> FindPlaceholders(XDocument doc)
    {
      var nodeStack = new Stack<XElement>();
      nodeStack.Push(doc.Root);

      // The default string comparer keeps "{Name}" and "{name}" as two separate entries, and
      // repeated tags collapse into one.
      var placeholders = new HashSet<string>();

      while (nodeStack.Count > 0)
      {
        var node = nodeStack.Pop();

        if (node.HasElements)
        {
          // nodo con elementos hijo, meter los elementos hijos en el stack
          var elements = node.Elements();

          foreach (var elementChild in elements)
            nodeStack.Push(elementChild);
        }
        else if (!node.IsEmpty && TemplateProcessor.ShouldProcessNode(node.Name))
        {
          // nodo hoja, buscar placeholders en el valor del nodo (si procede de reemplazar atributo)
          foreach (Match match in TemplateTagRe.Matches(node.Value))
            placeholders.Add(match.Groups[1].Value);
        }
      }

      if (placeholders.Count > 0)
      {
        var list = new List<string>(placeholders.Count);
        list.AddRange(placeholders);

        list.Sort(StringComparer.CurrentCultureIgnoreCase);

        return list;
      }

      // An empty list is returned, never null, so the caller's Count check is always valid.
      return new List<string>();
    }
  }
}
