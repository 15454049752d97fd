/*
 * Builds the design-surface preview for a PageLead control by rendering the live component into a
 * string with a fixed record count. If rendering fails, a placeholder naming the control and the
 * exception message is shown instead.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Oblelor.Controls
{
    /// <summary>
    /// Designer for the PageLead
    /// </summary>
    public class PageLeadDesigner : PanelDesigner
    {
        #region Fields (1) 

               private PageLead m_pageLead;

        #endregion Fields

               #region Constructors (1) 

              /// <summary>
              /// Initializes a new instance of the PageLeadDesigner class.
              /// </summary>
              public PageLeadDesigner()
              {
                     // Set in the constructor, so the control is marked read-only from the start
                     // of designing.
                     base.ReadOnly = true;
              }

               #endregion Constructors

    #region Methods (2) 

               public override string GetDesignTimeHtml()
               {
                  m_pageLead = (PageLead)Component;

                  StringWriter sw = new StringWriter();
                  HtmlTextWriter tw = new HtmlTextWriter(sw);
                  // Writes directly to the designed component, so the preview always renders with
                  // 225 records.
                  m_pageLead.RecordCount = 225;
                  m_pageLead.RenderControl(tw);
                  return sw.ToString();
               }

               protected override string GetErrorDesignTimeHtml(Exception e)
               {
                  string message = "PageLead";
                  message += " " + e.Message;
                  // For example, an exception message "Bad value" yields placeholder text
                  // "PageLead Bad value".
                  return CreatePlaceHolderDesignTimeHtml(message);
               }      

        #endregion Methods
    }
}
