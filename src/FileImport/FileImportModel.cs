/*
 * Gathers one import's settings: the data file with its separator and encoding, the parsed CSV,
 * the analysed template, tag mappings, label quantity and a label-removal flag.
 */
using System.Collections.Generic;
using System.Text;
using PelvaFen.Code.Csv;

namespace PelvaFen.FileImport
{
  public class FileImportModel
  {
    public char DataSeparator { get; set; }
    public EltFileInfo EltTemplate { get; set; }
    public Encoding FileEncoding { get; set; }
    public string FilePath { get; set; }
    public int? LabelQuantity { get; set; }
    public List<CsvFieldMapping> Mappings { get; set; }
    public CsvFile ReadedFile { get; set; }
    public bool RemoveLabels { get; set; }
  }
}
