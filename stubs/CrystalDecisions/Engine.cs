// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine), which no
// registry serves: only the types that src/Report/CachedTotalSheet.cs uses. It renders nothing.
using System.ComponentModel;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
    }

    public class ReportClass : ReportDocument
    {
    }
}
