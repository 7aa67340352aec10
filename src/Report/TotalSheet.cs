namespace WindowsFormsApplication1.Report
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// The total sheet report that CachedTotalSheet hands out to the report viewer.
    /// </summary>
    public class TotalSheet : ReportClass
    {
        public TotalSheet()
        {
        }
    }
}
