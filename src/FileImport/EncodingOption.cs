/*
 * Pairs a display text with a text encoding. Both are set by the constructor and stay writable
 * afterwards.
 */
using System.Text;

namespace PelvaFen.FileImport
{
  public class EncodingOption
  {
    #region Constructors

    public EncodingOption(string text, Encoding encoding)
    {
      DisplayName = text;
      Encoding = encoding;
    }

    #endregion

    #region Public properties

    public string DisplayName { get; set; }
    public Encoding Encoding { get; set; }

    #endregion
  }
}
