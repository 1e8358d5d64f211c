/*
 * Holds a label name paired with an integer quantity as a settable pair.
 */
namespace PelvaFen.MainWindowCode
{
    public class MyItem
    {
        public string LabelName { get; set; }
        public int Quantity { get; set; }
    }
}
