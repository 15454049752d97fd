/*
 * Builds HTML fragments for member pages from format strings loaded through
 * ProcessMemory.LoadResourceString and GetElementAt. RenderPageText fills four format strings with
 * site URLs for page types 7 to 10. BuildOrderPageHtml reads a page index from the query string,
 * fetches one page of the current user's orders, and writes each order with its cart items. It
 * then appends a pager built from the same page size and record count. Both methods share only the
 * static helpers and return a finished string.
 */
using System.Text;
using System.Web.UI;
using Oblelor.Business;
using Oblelor.Common;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
	public partial class Apps
	{
		/// <summary>
		/// Converts any value to text and HTML-encodes it, so order and cart fields can be placed
		/// in markup; a null value becomes an empty string.
		/// </summary>
		private static string HtmlText (object value)
		{
			return System.Web.HttpUtility.HtmlEncode (System.Convert.ToString (value));
		}
		/// <summary>
		/// Formats four resource strings, each with one URL looked up by page type (7, 8, 9, 10)
		/// from a freshly fetched site URL list, then appends one fixed closing text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string RenderPageText ()
		{
			StringBuilder sb = new StringBuilder ();
			AppendFormatOne (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (68472), 1338372154)), GetPageUrlByType (GetSiteUrlList (), (PageType)7));
			AppendFormatOne (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (69116), 1966030518)), GetPageUrlByType (GetSiteUrlList (), (PageType)8));
			AppendFormatOne (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (67828), 981995339)), GetPageUrlByType (GetSiteUrlList (), (PageType)9));
			AppendFormatOne (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (66492), 806299247)), GetPageUrlByType (GetSiteUrlList (), (PageType)10));
			AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (67136), 2075103678)));
			return sb.ToString ();
		}

		/// <summary>
		/// Renders the current user's orders for one page, followed by the pager markup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string BuildOrderPageHtml ()
		{
			int pageIndex = GetIntQueryString (InternString (GetElementAt (ProcessMemory.LoadResourceString (69760), 1766956574)));
			UserInfo user = (UserInfo)GetCurrentUser ();
			int recordCount = 0;
			// Two orders are shown per page; the pager below is given this same value so its page
			// count matches the query.
			int pageSize = 2;
			// recordCount is passed by ref so the provider can report the total, which the pager
			// uses to work out the page count.
			List<OrderInfo> orders = ((DataProvider)GetDataProvider ()).GetOrderInfosByPage (pageIndex, pageSize, ref recordCount, (string)GetUserName (user), (OrderStateType)10);
			StringBuilder sb = new StringBuilder ();
			AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (71660), 960222706)));
			foreach (OrderInfo order in orders)
			{
				// The state text comes from a lookup rather than user input and is inserted
				// without HtmlText, as are the formatted date and numbers.
				string stateText = (string)GetOrderStateTypeString (GetOrderStateType (order));
				AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (78716), 1118912947)));
				// Free-text fields go through HtmlText before formatting, while the add time is
				// formatted with a format string loaded from resources.
				AppendFormatArray (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (78784), 2141461007)), new object[] {
					GetOrderAddTime (order).ToString ((string)InternString (GetElementAt (ProcessMemory.LoadResourceString (81788), 282237113))),
					HtmlText (GetOrderPhone (order)),
					HtmlText (GetOrderTelephone (order)),
					HtmlText (GetOrderPostCode (order))
				});
				AppendFormatArray (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (81920), 1015570620)), new object[] {
					HtmlText (GetOrderSendType (order)),
					HtmlText (GetOrderPayType (order)),
					stateText,
					GetOrderSendFee (order).ToString ((string)InternString (GetElementAt (ProcessMemory.LoadResourceString (84612), 1545573586))),
					GetOrderTotalPrice (order).ToString ((string)InternString (GetElementAt (ProcessMemory.LoadResourceString (84656), 953366025)))
				});
				AppendFormatTwo (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (73896), 55979395)), HtmlText (GetOrderAddress (order)), HtmlText (GetOrderDescription (order)));
				JavaScriptSerializer serializer = new JavaScriptSerializer ();
				// The order stores its cart lines as a JSON array that is turned back into
				// JsonBuyCartInfo items.
				List<JsonBuyCartInfo> cartItems = serializer.Deserialize<List<JsonBuyCartInfo>> ((string)GetOrderJCodes (order));
				// If deserialization gives null, the order is still rendered, just without item
				// rows.
				if (cartItems != null)
				{
					foreach (JsonBuyCartInfo cartItem in cartItems)
					{
						// Title is encoded; price, count and line price are numeric and passed as
						// they are.
						AppendFormatArray (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (72676), 289373587)), new object[] {
							HtmlText (GetBuyCartTitle (cartItem)),
							GetBuyCartSinglePrice (cartItem),
							GetBuyCartCount (cartItem),
							GetBuyCartItemPrice (cartItem)
						});
					}
				}
				// These three closing texts are appended once per order, after any item rows.
				AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (72608), 1866342579)));
				AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (72168), 1611172285)));
				AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (72460), 196999408)));
			}
			AppendText (sb, InternString (GetElementAt (ProcessMemory.LoadResourceString (84700), 306540886)));

			// The pager is configured with captions from resources and rewrite enabled, mapping
			// the old URL pattern to the new one.
			PageHtml page = new PageHtml ();
			SetRecordCount (page, recordCount);
			SetPageSize (page, pageSize);
			SetPageDescriptionText (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (71404), 2136562812)));
			SetFirstPageText (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (71632), 1797984822)));
			SetNextPagesText (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (71332), 971811805)));
			SetPrevPagesText (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (71368), 1641906328)));
			SetLastPageText (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (71296), 1861457616)));
			SetEnableUrlReWrite (page, true);
			SetOldUrl (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (70940), 1208892765)));
			SetNewUrl (page, InternString (GetElementAt (ProcessMemory.LoadResourceString (70784), 576939463)));
			string pageContents = (string)RenderPageContents (page);
			// The rendered pager contents fill a wrapper format string before being appended.
			string pagerHtml = (string)FormatString (InternString (GetElementAt (ProcessMemory.LoadResourceString (69836), 561490976)), pageContents);
			// An empty argument array is passed, so the prepared pager string is appended without
			// further values.
			AppendFormatArray (sb, pagerHtml, new object[0]);
			return sb.ToString ();
		}
	}
}
