// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): the two types that
// src/Report/CachedTotalSheet.cs names, empty.
namespace CrystalDecisions.Shared
{
    public class RequestContext
    {
    }

    public class ExportOptions
    {
    }
}
