namespace efinanceira.reports {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Web.Services;
  using System.Web.Services.Description;
  using CrystalDecisions.Shared;
  using CrystalDecisions.ReportSource;
  using CrystalDecisions.CrystalReports.Engine;
  
  
  [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
  public class Cachedproprietario : Component, ICachedReport {
    
    public Cachedproprietario() {
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable {
      get {
        return true;// To allow the report to be cached, return true
      }
      set {
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo {
      get {
        return false;// To share DB logon information across viewer and subreports, return true
      }
      set {
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.TimeSpan CacheTimeOut {
      get {
        return CachedReportConstants.DEFAULT_TIMEOUT;// Return the desired cache timeout 
      }
      set {
      }
    }
    
    public virtual ReportDocument CreateReport() {
      proprietario rptH = new proprietario();
      rptH.Site = this.Site;
      return rptH;
    }
    
    public virtual string GetCustomizedCacheKey(RequestContext request) {
      string key = null;
      
      // The default cache key created from the ReportSource is the recommended key
      
      return key;
    }
  }
}
