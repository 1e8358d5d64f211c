/*
 * Holds the outcome of analysing a label file: its path, name, template flag, label quantity and
 * placeholder names.
 */
using System.Collections.Generic;

namespace PelvaFen.FileImport
{
  public class EltFileInfo
  {
    public string FilePath { get; set; }
    public bool IsTemplate { get; set; }
    public int? LabelQuantity { get; set; }
    public string Name { get; set; }
    public IReadOnlyList<string> Placeholders { get; set; }
  }
}
