/*
 * Builds CSS text for one text style. GetStyleLi forms a class name from the style's ID and name.
 * GetTextStyle writes rules for the link, visited, hover and active states under a class keyed by
 * the ID alone. Each rule is put together from the private color, weight and size helpers.
 */
using System.Text;
using System.Data.Common;

namespace Oblelor.Business
{			
	public class AppTextStyle
	{		
		
		public static string GetStyleLi(Oblelor.Common.TextStyleInfo info)
		{
			// For StyleID 3 and StyleName "Blue", this yields "StyleLi_3_Blue".
			string strStyle = "StyleLi_{0}_{1}";			
			strStyle = string.Format(strStyle, info.StyleID, info.StyleName);
			return strStyle;
		}
		
		public static string GetTextStyle(Oblelor.Common.TextStyleInfo info)
		{
			string textStyle = string.Empty;
			
			// A null info yields an empty string rather than an exception.
			if(info != null)
			{
				StringBuilder sb = new StringBuilder();
				// The class rule opened here is closed at once, so the four state rules
				// below stand at top level.
				sb.AppendFormat(".StyleLi_{0}{{}}", info.StyleID);
				
				string strLinkSize = GetSize(info.LinkSize);			
				string strLinkColor = GetColor(info.LinkColor);		
				bool linkWeight = info.LinkWeight;			
				string linkStyle = GetStyle(linkWeight);
				
				// Each state rule holds color, then bold, then size. Parts left empty add nothing,
				// so a state with no settings still gives an empty rule such as ".StyleLi_3 A:link
				// {}".
				sb.Append(".StyleLi_"+info.StyleID+" A:link {");			
				sb.Append(strLinkColor);
				sb.Append(linkStyle);
				sb.Append(strLinkSize);		
				sb.Append("}");
				
				string strVisitedSize = GetSize(info.VisitedSize);			
				string strVisitedColor = GetColor(info.VisitedColor);			
				bool visiedWeight = info.VisitedWeight;			
				string visiedStyle = GetStyle(visiedWeight);
				
				sb.Append(".StyleLi_"+info.StyleID+" A:visited{");
				sb.Append(strVisitedColor);
				sb.Append(visiedStyle);
				sb.Append(strVisitedSize);			
				sb.Append("}");			
				
				string strHoverSize = GetSize(info.HoverSize);			
				string strHoverColor = GetColor(info.HoverColor);			
				bool hoverWeight = info.HoverWeight;			
				string hoverStyle = GetStyle(hoverWeight);
				
				sb.Append(".StyleLi_"+info.StyleID+" A:hover{");
				sb.Append(strHoverColor);
				sb.Append(hoverStyle);
				sb.Append(strHoverSize);			
				sb.Append("}");    	
				
				string strActiveSize = GetSize(info.ActiveSize);			
				string strActiveColor = GetColor(info.ActiveColor);			
				bool activeWeight = info.ActiveWeight;				
				string activeStyle = GetStyle(activeWeight);
				
				sb.Append(".StyleLi_"+info.StyleID+" A:active{");
				sb.Append(strActiveColor);
				sb.Append(activeStyle);
				sb.Append(strActiveSize);			
				sb.Append("}");
				
				textStyle = sb.ToString();
			}
			
			return textStyle;
		}
		
		private static string GetSize(object size)
		{
			// The value is cast to string, so it must be a string or null. An empty string adds
			// nothing, while "12px" gives "font-size: 12px ;".
			string strSize = ((string)size == string.Empty) ? string.Empty : string.Format("font-size: {0} ;", size);	
			return strSize;
		}
		
		private static string GetColor(object color)
		{
			string strColor = ((string)color == string.Empty) ? string.Empty : string.Format("color: {0} ;", color);
			return strColor;
		}
		
		private static string GetStyle(bool style)
		{
			// False adds no weight at all rather than writing normal weight.
			string strStyle = (style) ? "font-weight:bold;" : string.Empty;
			return strStyle;
		}
	}
}
