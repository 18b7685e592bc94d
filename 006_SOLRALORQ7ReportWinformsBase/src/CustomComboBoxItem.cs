/*
 * Pairs a stored value with the text shown for it.
 */
namespace SOLRALOR.Q7.ReportWinformsBase
{
    public class CustomComboBoxItem
    {
        public object Value { get; set; }

        public string DisplayText { get; set; }

        public override string ToString() => DisplayText;
    }
}
