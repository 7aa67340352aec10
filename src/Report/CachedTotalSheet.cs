/*
 * Supplies TotalSheet reports to the Crystal Reports cache through ICachedReport. Its cache
 * settings are fixed: cacheable, no shared database logon, and the library's default timeout.
 * CreateReport builds each new report instance on request.
 */
#pragma warning disable 1591

namespace WindowsFormsApplication1.Report
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTotalSheet : Component, ICachedReport
    {
        
        public CachedTotalSheet()
        {
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards the assigned value, so IsCacheable always reads true; the other
            // two setters behave the same way.
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            TotalSheet rpt = new TotalSheet();
            // Passing this component's Site lets the new report share the same design-time or
            // hosting container.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // A null key is returned for every request, so no request-specific cache key is
            // supplied.
            string key = null;
            return key;
        }
    }
}
