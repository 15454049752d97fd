/*
 * Builds the HTML for a slide-photo part from up to five numbered photo slots in a
 * PartSlidePhotosInfo. Each slot with a non-empty photo name adds an entry to a names list, built
 * from the uploads path and the photo name. It also adds an entry to a parallel URLs list: either
 * a fixed resource string or the slot's link after SafeSlideUrl checks and encodes it. Both lists
 * are then formatted, together with the site URL, size and part name, into a slide block. That
 * block is wrapped, with a code produced by GenerateRandomCode, into the final markup returned
 * through the ref parameter.
 */
using System.Web;
using System.Text;
using Oblelor.Common;
using Oblelor.Support;
using System.Web.Hosting;
using System.Web.Script.Serialization;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
      
	/// <summary>
	/// The incoming value of html is never read; the method always assigns html its result at the
	/// end. Slots are visited in fixed order 1 to 5, so list positions follow slot order. Skipped
	/// slots leave no gap, so the two lists stay aligned with each other.
	/// </summary>
	public static void GetPartSlidePhotosHtml(string partName, PartSlidePhotosInfo ppInfo, ref string html)
	{
	    StringBuilder sb = new StringBuilder();

	    // The uploads path is the site URL joined with the configured file path. It is computed
	    // once and reused as the prefix for every photo name.
	    string uploadsPath = (string)ConcatStrings(GetSiteUrl(), GetConfigFilePath(GetBaseSiteConfig()));

	    // Both lists start from a loaded resource string rather than empty. Each later step
	    // appends to these seeds.
	    string namesList = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132808), 1079419103));
	    string urlsList = (string)InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132852), 1325090930));

	    // A slot counts only when its name differs from string.Empty. When the name is empty, the
	    // slot's URL is never read and neither list grows. For example, with names only in slots 1
	    // and 3, each list gets exactly two entries.
	    if (StringsDiffer(GetSlidePhotoName1(ppInfo), string.Empty))
	    {
		namesList = (string)ConcatStrings(namesList, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132740), 1625189022)), uploadsPath, GetSlidePhotoName1(ppInfo)));

		// A lowered URL that is empty, or that equals a second loaded string, is replaced by a
		// fixed resource string. This keeps one URL entry for every name entry.
		if (!StringsDiffer(ToLowerText(GetSlidePhotoUrl1(ppInfo)), string.Empty)
		    || !StringsDiffer(ToLowerText(GetSlidePhotoUrl1(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132680), 1871708239))))
		{
		    urlsList = (string)ConcatStrings(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132560), 962515404)));
		}
		else
		{
		    // Any other URL passes through SafeSlideUrl. An accepted link is added in
		    // attribute-encoded form, and a rejected link is added as an empty string. The slot's
		    // closing resource piece is appended either way.
		    urlsList = (string)ConcatThreeStrings(urlsList, SafeSlideUrl((string)GetSlidePhotoUrl1(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132668), 1617648849)));
		}
	    }

	    if (StringsDiffer(GetSlidePhotoName2(ppInfo), string.Empty))
	    {
		namesList = (string)ConcatStrings(namesList, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132492), 88715643)), uploadsPath, GetSlidePhotoName2(ppInfo)));

		if (!StringsDiffer(ToLowerText(GetSlidePhotoUrl2(ppInfo)), string.Empty)
		    || !StringsDiffer(ToLowerText(GetSlidePhotoUrl2(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132432), 410385246))))
		{
		    urlsList = (string)ConcatStrings(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132312), 1927253723)));
		}
		else
		{
		    urlsList = (string)ConcatThreeStrings(urlsList, SafeSlideUrl((string)GetSlidePhotoUrl2(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132420), 2020038866)));
		}
	    }

	    if (StringsDiffer(GetSlidePhotoName3(ppInfo), string.Empty))
	    {
		namesList = (string)ConcatStrings(namesList, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132244), 1517376085)), uploadsPath, GetSlidePhotoName3(ppInfo)));

		if (!StringsDiffer(ToLowerText(GetSlidePhotoUrl3(ppInfo)), string.Empty)
		    || !StringsDiffer(ToLowerText(GetSlidePhotoUrl3(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132184), 871885926))))
		{
		    urlsList = (string)ConcatStrings(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132064), 256838694)));
		}
		else
		{
		    urlsList = (string)ConcatThreeStrings(urlsList, SafeSlideUrl((string)GetSlidePhotoUrl3(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(132172), 704582112)));
		}
	    }

	    if (StringsDiffer(GetSlidePhotoName4(ppInfo), string.Empty))
	    {
		namesList = (string)ConcatStrings(namesList, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131996), 2135319979)), uploadsPath, GetSlidePhotoName4(ppInfo)));

		if (!StringsDiffer(ToLowerText(GetSlidePhotoUrl4(ppInfo)), string.Empty)
		    || !StringsDiffer(ToLowerText(GetSlidePhotoUrl4(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131936), 1370384625))))
		{
		    urlsList = (string)ConcatStrings(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131816), 1704868031)));
		}
		else
		{
		    urlsList = (string)ConcatThreeStrings(urlsList, SafeSlideUrl((string)GetSlidePhotoUrl4(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131924), 1805541449)));
		}
	    }

	    if (StringsDiffer(GetSlidePhotoName5(ppInfo), string.Empty))
	    {
		namesList = (string)ConcatStrings(namesList, FormatMessageTriple(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131756), 419010747)), uploadsPath, GetSlidePhotoName5(ppInfo)));

		if (!StringsDiffer(ToLowerText(GetSlidePhotoUrl5(ppInfo)), string.Empty)
		    || !StringsDiffer(ToLowerText(GetSlidePhotoUrl5(ppInfo)), InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131696), 178659042))))
		{
		    urlsList = (string)ConcatStrings(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131596), 2042923969)));
		}
		else
		{
		    // Unlike slots 1 to 4, slot 5 appends its checked link with no trailing resource
		    // piece.
		    urlsList = (string)ConcatStrings(urlsList, SafeSlideUrl((string)GetSlidePhotoUrl5(ppInfo)));
		}
	    }

	    // When the list ends with the loaded string, only its final character is removed. This
	    // holds no matter how long that string is.
	    if (StringEndsWith(namesList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131584), 1634663167))))
	    {
		namesList = (string)SubstringOf(namesList, 0, GetStringLength(namesList) - 1);
	    }

	    if (StringEndsWith(urlsList, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131572), 952747861))))
	    {
		urlsList = (string)SubstringOf(urlsList, 0, GetStringLength(urlsList) - 1);
	    }

	    // Positions 0 to 5 must match the placeholders in the slide template loaded below. Width
	    // and height are passed as they come from ppInfo.
	    object[] slideArgs = new object[6];
	    slideArgs[0] = GetSiteUrl();
	    slideArgs[1] = GetSlidePhotoWidth(ppInfo);
	    slideArgs[2] = GetSlidePhotoHeight(ppInfo);
	    slideArgs[3] = namesList;
	    slideArgs[4] = urlsList;
	    slideArgs[5] = partName;
	    AppendFormattedText(sb, InternString(GetIndexedValue(ProcessMemory.LoadResourceString(123912), 1074034771)), slideArgs);

	    // The code comes from the part name and is placed first in the outer template's arguments.
	    string randomCode = (string)GenerateRandomCode(partName);

	    object[] htmlArgs = new object[4];
	    htmlArgs[0] = randomCode;
	    htmlArgs[1] = sb.ToString();
	    htmlArgs[2] = partName;
	    htmlArgs[3] = InternString(GetIndexedValue(ProcessMemory.LoadResourceString(131480), 571506627));
	    // The outer template receives the random code, the slide block, the part name and one more
	    // loaded string, in that order.
	    html = (string)FormatWithArray(InternString(GetIndexedValue(ProcessMemory.LoadResourceString(130964), 1540634690)), htmlArgs);
        }

	// Slide links are checked and encoded as the friend-link part does.
	private static string SafeSlideUrl(string url)
	{
	    // The encoding is applied only after IsWebLink accepts the value; anything it rejects
	    // becomes an empty string.
	    return IsWebLink(url) ? HttpUtility.HtmlAttributeEncode(url) : string.Empty;
	}
    }
}
