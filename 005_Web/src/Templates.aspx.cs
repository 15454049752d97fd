/*
 * Runs the administrator login check, then fills the ddlTemplates drop-down from the database
 * provider's template list on the first request only, so postbacks don't rebind and reset the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;

public partial class Templates : System.Web.UI.Page
{
	protected void Page_Load( object sender, EventArgs e )
	{
		Users.CheckAdminLogin();

		if ( !IsPostBack )
		{
			BindTemplates();
		}
	}

	private void BindTemplates()
	{
		List<TemplateInfo> templateInfos = DatabaseProvider.GetInstance().GetTemplateInfos();

		ListItemCollection items = new ListItemCollection();
		// A leading blank item, so no template is preselected.
		items.Add( new ListItem( "", "" ) );

		foreach ( TemplateInfo templateInfo in templateInfos )
		{
			// The item value is the TemplateType enum's integer, not a record id; a type worth 3
			// is stored as "3".
			int templateId = (int)templateInfo.TemplateType;
			items.Add( new ListItem( templateInfo.TemplateName, templateId.ToString() ) );
		}

		ddlTemplates.DataSource = items;
		ddlTemplates.DataTextField = "Text";
		ddlTemplates.DataValueField = "Value";
		ddlTemplates.DataBind();
	}
}
