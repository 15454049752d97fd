/*
 * Backs an admin page that adds or edits one product show record, chosen by the "id" query value.
 * On the first request it fills the category list and the form from the stored record. On save it
 * copies the form back into a new or loaded record and writes it through the data provider. It
 * then registers scripts that show a success message and return to a list page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.Controls;
using Oblelor.Common.Config;
using Oblelor.Business;
using Oblelor.AccessDataProviders;

public partial class ProductShowEdit : System.Web.UI.Page
{
	#region Property
	private int ClassID { get { return RequestHelper.GetIntQueryString("article.classid"); } }
	private int ShowID { get { return RequestHelper.GetIntQueryString("id"); } }
	private string PrevPage { get{ return RequestHelper.GetStringQueryString("page"); } }

	#endregion

	#region Event
	protected void Page_Load(object sender, EventArgs e)
	{
		// The login check runs before anything else, on every request, including postbacks.
		Users.CheckAdminLogin();
		// The success and progress blocks are registered on every request, not only the first, so
		// the save handler's success script has its markup after a postback.
		ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessHtml", Public.GetDivSuccessHTML());
		ClientScript.RegisterClientScriptBlock(this.GetType(), "ProcessMsg", Public.GetDivProgressHTML(false));

		// Binding only on the first request keeps postbacks from overwriting what the user typed.
		if (!IsPostBack)
		{
			BindShowInfo();

			ProductClassInfo _classInfo = DatabaseProvider.GetInstance().GetProductClassInfoByID(ClassID);
			// The heading is set only when the category exists; otherwise it keeps its markup
			// value.
			if (_classInfo != null)
			{
				if (ShowID > 0)
				{
					ltPageTitle.Text = string.Format("[编辑]{0}", _classInfo.ClassName);
				}
				else
				{
					ltPageTitle.Text = string.Format("添加商品", _classInfo.ClassName);
				}
			}

			ltParentID.Text = string.Format("{0}", ClassID);
		}
	}

	protected void btnSave_Click(object sender, EventArgs e)
	{
		ProductShowInfo _showInfo;
		// An id of zero or less means a new record; any positive id loads the stored one, which is
		// updated in place.
		if (ShowID <= 0)
		{
			_showInfo = new ProductShowInfo();
		}
		else
		{
			_showInfo = DatabaseProvider.GetInstance().GetProductShowInfoByID(ShowID);
		}
		
		// AddTime is reset to the current time on every save, including edits.
		_showInfo.AddTime = DateTime.Now;
		_showInfo.Title = tbTitle.Text;
		_showInfo.ClassID = int.Parse(ddlProductClass.SelectedValue);
		// An empty price saves as 0. BindShowInfo shows 0 as an empty box, so the value
		// round-trips: 12.5 is shown as "12.50".
		_showInfo.Price = string.IsNullOrEmpty(tbPrice.Text) ? 0 : Convert.ToDouble(tbPrice.Text);
		_showInfo.Photo = hdPhoto.Value;
		_showInfo.RecommendType = cbRecommendType.Checked ? RecommendType.Recommend : RecommendType.Normal;
		_showInfo.GoodType = cbGoodType.Checked ? GoodType.Good : GoodType.Normal;
		_showInfo.NewType = cbNewType.Checked ? NewType.New : NewType.Normal;
		// int.Parse needs the click box to hold an integer; empty or non-numeric text throws here.
		_showInfo.ClickSum = int.Parse(tbClickSum.Text);
		
		_showInfo.Description = tbDescription.Text;
		_showInfo.ProductContent = eProductContent.Text;
		_showInfo.OrderID = 0;

		if (ShowID <= 0)
		{
			DatabaseProvider.GetInstance().AddProductShowInfo(_showInfo);
		}
		else
		{
			DatabaseProvider.GetInstance().UpdateProductShowInfo(_showInfo);
		}

		ClientScript.RegisterClientScriptBlock(this.GetType(), "SuccessMsg", Public.GetDivSuccessScript(false), true);

		// The list page for the category is the default target. A "page" query value replaces it
		// only if it passes IsLocalUrl.
		string _prevPage = "product_showlist.aspx?classid=" + ClassID;
		if (PrevPage != string.Empty && IsLocalUrl(PrevPage))
		{
			_prevPage = PrevPage;
		}
		ClientScript.RegisterClientScriptBlock(this.GetType(), 
			"GotoPrevPageScriptEdit", 
			Public.GoToPrevPageScript(_prevPage, false), true);
	}
	#endregion
	
	#region Method
	private static bool IsLocalUrl(string url)
	{
		if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\"))
		{
			return false;
		}
		if (url.IndexOfAny(new char[] { '\'', '"', '<', '>', '\\', '\r', '\n' }) >= 0)
		{
			return false;
		}
		return Uri.IsWellFormedUriString(url, UriKind.Relative);
	}

	//根据showid绑定图文信息
	private void BindShowInfo()
	{
		DataTable _dtProClass = Apps.GetProductClassDataTable();
		ddlProductClass.DataSource = _dtProClass;
		ddlProductClass.DataTextField = "ClassName";
		ddlProductClass.DataValueField = "ClassID";
		ddlProductClass.DataBind();
		// Selects the first list item whose value equals the query's class id. With no match, the
		// list's default selection stays.
		ListItemCollection items = ddlProductClass.Items;
		for (int i = 0; i < items.Count; i++) {
			if (items[i].Value == ClassID.ToString()) {
				ddlProductClass.Items[i].Selected = true;
				break;
			}
		}

		// A new record needs no stored data, so it returns before any database read.
		if (ShowID <= 0)
		{
			imgPhoto.Attributes.Add("SorceImage", "");
			return;
		}

		SiteBaseConfigInfo _siteConfig = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
		ProductShowInfo _showInfo = DatabaseProvider.GetInstance().GetProductShowInfoByID(ShowID);

		tbClickSum.Text = _showInfo.ClickSum.ToString();
		tbDescription.Text = _showInfo.Description;
		cbGoodType.Checked = (_showInfo.GoodType == GoodType.Good);
		cbNewType.Checked = (_showInfo.NewType == NewType.New);
		if (_showInfo.Photo != string.Empty)
		{
			imgPhoto.ImageUrl = string.Format("{0}{1}{2}", Oblelor.Common.SiteHelper.SiteUrl, _siteConfig.SmallPhotoPath, _showInfo.Photo);
		}
		else
		{
			imgPhoto.Attributes.Add("SorceImage", "");
		}
		// The hidden field keeps the bare file name, so a save without a new upload writes the
		// same photo back.
		hdPhoto.Value = _showInfo.Photo;
		tbPrice.Text = _showInfo.Price == 0 ? "" : _showInfo.Price.ToString("f2");
		eProductContent.Text = _showInfo.ProductContent;
		cbRecommendType.Checked = (_showInfo.RecommendType == RecommendType.Recommend);
		tbTitle.Text = _showInfo.Title;
	}
	#endregion Method
}
