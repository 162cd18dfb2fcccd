/*
 * Stand-in for CrystalDecisions.ReportSource (ICachedReport, CachedReportConstants) of the Crystal
 * Reports runtime: what the Cached* report classes implement.
 */
using System;

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
