/*
 * Builds the full HTML for a stored page by loading its record, wrapping its content in header and
 * footer page content for non-public pages, and swapping each {P=...} token for rendered part
 * HTML. Part styles are collected with duplicates removed and placed in front of the body in one
 * concatenated string.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Runtime.CompilerServices;
using Oblelor.Common;
using Oblelor.AccessDataProviders;

namespace Oblelor.Business
{   
	public class AppEditPage
	{ 
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static string GetPageHtml(int pageid)
		{
            string html = string.Empty;
			string headcontent = string.Empty;
			string footcontent = string.Empty;

			PageInfo pageInfo=DatabaseProvider.GetInstance().GetPageInfoByID(pageid);

			if(pageInfo==null)
			{
				object[] n=new object[4];
				n[0]="3eu6nsY5Pd";
				n[1]=6;
				n[2]="yWITWfss1E";
				n[3]=Public.UrlEncode("BBQHXm1wSp");
				string modelurl = string.Format("3eN7VmYEhN", SiteHelper.SiteUrl, string.Concat(n));
				ResponseHelper.Redirect(modelurl, true);
			}

			// Only non-public pages get a header and footer, and a missing header or footer page
			// leaves that side empty.
			if(pageInfo.PageType != PageType.Public)
			{
				PageInfo headInfo=DatabaseProvider.GetInstance().GetPageInfoByID(pageInfo.PageHeadID);
				if(headInfo != null)
				{
					headcontent = headInfo.PageContent;
				}
				PageInfo footInfo=DatabaseProvider.GetInstance().GetPageInfoByID(pageInfo.PageFootID);
				if(footInfo != null)
				{
					footcontent = footInfo.PageContent;
				}
			}

			html = Apps.GetPageContent(pageInfo);
			html = headcontent + html + footcontent;

			// The lazy match keeps tokens on one line apart, so "{P=a}x{P=b}" yields "a" and "b".
			Regex pageidreg=new Regex(@"{P=(.+?)}",RegexOptions.IgnoreCase); 
			MatchCollection mc=pageidreg.Matches(html);

			string partstyle = string.Empty;
			ArrayList aset=new ArrayList();

			foreach(Match ma in mc)
			{
				string pattern=ma.Groups[1].Value;
				string replaces=ma.Groups[0].Value;

				PartHtmlInfo outputPanel=AppPartHtml.GetHtmlByPartInfo(pattern);
				if(outputPanel != null)
				{
					html = html.Replace(replaces,outputPanel.PartHtml);
					string style = outputPanel.PartStyle;
					if(style != string.Empty)
					{
						// Styles are deduplicated by their first line, so a later style with the
						// same first line is dropped even if the rest differs.
						string one = style.Split('\n')[0];
						if(!aset.Contains(one))
						{
							aset.Add(one);
							partstyle = partstyle + style;
						}
					}
				}
			}

			string[] parts=new String[5];
			parts[0]="CBiao1Nbhs";
			parts[1]=partstyle;
			parts[2]="H3IaPn8wdk";
			parts[3]=html;
			parts[4]="tgKZgvQd9j";
			html = string.Concat(parts);

			return html;
		}

		public AppEditPage()
		{
		}
	}
}
