using DevExpress.XtraEditors;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    /// <summary>
    /// Base form of the dialogs of this library.
    /// </summary>
    public class frmBase : XtraForm
    {
    }
}
