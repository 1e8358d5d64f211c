/*
 * Maps a template tag to a target that is a CSV field, a custom string or nothing. Each type's
 * ToString builds a display text, with the target part coming from localized format strings.
 */
using PelvaFen.Code.Csv;
using PelvaFen.Translations;

namespace PelvaFen.FileImport
{ 
  public class CsvFieldMappingTarget
  {
    public static readonly CsvFieldMappingTarget EmptyOption = new CsvFieldMappingTarget();

    public string CsvField { get; set; }
    public string CustomString { get; set; }

    public override string ToString()
    {
      // CsvField is checked before CustomString, so it wins when both are set. EmptyOption has
      // both null and therefore shows the empty-target text.
      if (CsvField != null)
        return string.Format(null, FileImportStrings.MappingTargetCsv, CsvField);
      if (CustomString != null)
        return string.Format(null, FileImportStrings.MappingTargetCustom, CustomString);
      return FileImportStrings.MappingTargetEmpty;
    }
  }

  public class CsvFieldMapping
  {
    public CsvFieldMappingTarget Target { get; set; }
    public string TemplateTag { get; set; }

    public override string ToString()
    {
      return TemplateTag + " -> " + Target;
    }
  }
}
