/*
 * Looks up a stored part by name, turns its stored JSON settings into the settings class that
 * matches the part's type, and calls the builder for that type to render it. Control runs from the
 * database query, through an early null return for unknown names, into one switch case per part
 * type. Each case deserializes the settings, lets a builder fill the shared outerHtml and
 * scriptHtml locals, and copies them with the stored part name into a new PartHtmlInfo. Builders
 * such as GetPartDownClassHtml, GetPartDownShowHtml, GetPartFriendLinkHtml and GetPartMsgListHtml
 * return their markup and style through ref parameters.
 */
using Oblelor.Common;
using System.Web.UI;
using System.Web.Script.Serialization;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it always runs as its own frame.
        /// Removing it does not change the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PartHtmlInfo GetHtmlByPartInfo(string partName)
        {
            // A new serializer is made on each call. Deserialize throws on null or malformed JSON,
            // and nothing here catches that, so a bad stored setting surfaces as an exception, not
            // as null.
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // phi is assigned only inside the switch, so it keeps this null when no case matches.
            PartHtmlInfo phi = null;

            // The cast lets null through to the check below, but throws InvalidCastException if
            // the query returns some other type.
            PartInfo pi = (PartInfo)QueryPartInfoByName(GetDatabaseProvider(), partName);
            // Returning here, before any deserializing, means a missing part never reaches the
            // switch or any builder.
            if (pi == null)
            {
                return null;
            }

            // Only the settings local that belongs to the matching case is assigned on a call. The
            // others stay unassigned, which compiles because each one is read only after its own
            // assignment within that case.
            PartPagesInfo ppi;
            // Every case fills both of these before reading them: the two-output builders fill
            // them through ref parameters, and the others set scriptHtml by hand.
            string outerHtml = null, scriptHtml = null;
            PartPhotoFlashInfo pphi;
            PartProductClassInfo ppci;
            PartProductListInfo pdli;
            PartProductShowInfo ppsi;
            PartNewsClassInfo pnci;
            PartNewsListInfo pnli;
            PartNewsShowInfo pnsi;
            PartHtmlAreaInfo phai;
            PartUserLoginInfo puli;
            PartMsgPostInfo pmpi;
            PartMsgListInfo pmli;
            PartSlidePhotosInfo pspi;
            PartFriendLinkInfo pfli;
            PartQuestionInfo pqi;
            PartSearchInfo psi;
            PartAdsInfo pai;
            PartDownClassInfo pdcsi;
            // pdli1 carries a suffix because every case of the switch below shares one scope, and
            // pdli is already taken by the product-list case; every local here needs a distinct
            // name.
            PartDownListInfo pdli1;
            PartDownShowInfo pdsi;
            // The stored type alone picks the case. The partName argument is used only for the
            // lookup above.
            switch (GetPartType(pi))
            {
                case PartType.Pages:
                    // Each case deserializes the same stored JSON into a different settings class,
                    // so the JSON has to match the class for the part's stored type.
                    ppi = jsSerializer.Deserialize<PartPagesInfo>((string)GetJCodes(pi));
                    // The name given to each builder comes from the stored record through
                    // GetPartName(pi), not from the argument. Builders such as GetPartDownShowHtml
                    // pass it to GenerateRandomCode and into their outer template.
                    GetPartPagesHtml((string)GetPartName(pi), ppi, ref outerHtml, ref scriptHtml);
                    // The result object is created only after the builder returns. An exception
                    // thrown by a builder therefore reaches the caller without a partly filled
                    // result.
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    // The builder's first output becomes the part's HTML and the second becomes
                    // its style. Every case keeps this order.
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.PhotoFlash:
                    pphi = jsSerializer.Deserialize<PartPhotoFlashInfo>((string)GetJCodes(pi));
                    // The photo-flash, slide-photo and friend-link builders give only markup, so
                    // the style is set to an empty string.
                    scriptHtml = string.Empty;
                    // The order of these two steps does not matter here, because this builder
                    // takes no style parameter and cannot overwrite scriptHtml.
                    GetPartPhotoFlashHtml((string)GetPartName(pi), pphi, ref outerHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.SlidePhotos:
                    pspi = jsSerializer.Deserialize<PartSlidePhotosInfo>((string)GetJCodes(pi));
                    scriptHtml = string.Empty;
                    GetPartSlidePhotosHtml((string)GetPartName(pi), pspi, ref outerHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.FriendLink:
                    pfli = jsSerializer.Deserialize<PartFriendLinkInfo>((string)GetJCodes(pi));
                    scriptHtml = string.Empty;
                    // GetPartFriendLinkHtml reads its links from the List in the deserialized
                    // settings. The link data therefore comes only from the stored JSON, with no
                    // database query.
                    GetPartFriendLinkHtml((string)GetPartName(pi), pfli, ref outerHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.Questions:
                    pqi = jsSerializer.Deserialize<PartQuestionInfo>((string)GetJCodes(pi));
                    GetPartQuestionsHtml((string)GetPartName(pi), pqi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.UserLogin:
                    puli = jsSerializer.Deserialize<PartUserLoginInfo>((string)GetJCodes(pi));
                    GetPartUserLoginHtml((string)GetPartName(pi), puli, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.ProductClass:
                    ppci = jsSerializer.Deserialize<PartProductClassInfo>((string)GetJCodes(pi));
                    GetPartProductClassHtml((string)GetPartName(pi), ppci, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.ProductList:
                    pdli = jsSerializer.Deserialize<PartProductListInfo>((string)GetJCodes(pi));
                    GetPartProductListHtml((string)GetPartName(pi), pdli, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.ProductShow:
                    ppsi = jsSerializer.Deserialize<PartProductShowInfo>((string)GetJCodes(pi));
                    GetPartProductShowHtml((string)GetPartName(pi), ppsi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.NewsClass:
                    pnci = jsSerializer.Deserialize<PartNewsClassInfo>((string)GetJCodes(pi));
                    GetPartNewsClassHtml((string)GetPartName(pi), pnci, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.NewsList:
                    pnli = jsSerializer.Deserialize<PartNewsListInfo>((string)GetJCodes(pi));
                    GetPartNewsListHtml((string)GetPartName(pi), pnli, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.NewsShow:
                    pnsi = jsSerializer.Deserialize<PartNewsShowInfo>((string)GetJCodes(pi));
                    GetPartNewsShowHtml((string)GetPartName(pi), pnsi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.HtmlArea:
                    phai = jsSerializer.Deserialize<PartHtmlAreaInfo>((string)GetJCodes(pi));
                    GetPartHtmlAreaHtml((string)GetPartName(pi), phai, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.MsgPost:
                    pmpi = jsSerializer.Deserialize<PartMsgPostInfo>((string)GetJCodes(pi));
                    GetPartMsgPostHtml((string)GetPartName(pi), pmpi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.MsgList:
                    pmli = jsSerializer.Deserialize<PartMsgListInfo>((string)GetJCodes(pi));
                    // GetPartMsgListHtml reads the page number from the query string and also uses
                    // the current user. The same part can therefore render different rows on
                    // different requests.
                    GetPartMsgListHtml((string)GetPartName(pi), pmli, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.Search:
                    psi = jsSerializer.Deserialize<PartSearchInfo>((string)GetJCodes(pi));
                    GetPartSearchHtml((string)GetPartName(pi), psi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.Ads:
                    pai = jsSerializer.Deserialize<PartAdsInfo>((string)GetJCodes(pi));
                    GetPartAdsHtml((string)GetPartName(pi), pai, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.DownClass:
                    pdcsi = jsSerializer.Deserialize<PartDownClassInfo>((string)GetJCodes(pi));
                    // GetPartDownClassHtml loads the categories named by the settings' class ids
                    // from the database, and its style by the text style id. Both outputs
                    // therefore depend on database rows as well as on the JSON.
                    GetPartDownClassHtml((string)GetPartName(pi), pdcsi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.DownList:
                    pdli1 = jsSerializer.Deserialize<PartDownListInfo>((string)GetJCodes(pi));
                    GetPartDownListHtml((string)GetPartName(pi), pdli1, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                case PartType.DownShow:
                    pdsi = jsSerializer.Deserialize<PartDownShowInfo>((string)GetJCodes(pi));
                    // GetPartDownShowHtml sets both outputs to empty strings when neither the
                    // requested id nor the top record finds a file. This case then returns a
                    // PartHtmlInfo with empty html and style, not null.
                    GetPartDownShowHtml((string)GetPartName(pi), pdsi, ref outerHtml, ref scriptHtml);
                    phi = new PartHtmlInfo();
                    SetPartName(phi, GetPartName(pi));
                    SetPartHtml(phi, outerHtml);
                    SetPartStyle(phi, scriptHtml);
                    break;
                // Part types without a case give null, the same result as an unknown part name, so
                // callers cannot tell the two apart. A new PartType value falls here until it gets
                // its own case.
                default:
                    phi = null;
                    break;
            }
            // phi can be null here only through the default case, since every listed case assigns
            // a new object.
            return phi;
        }
    }
}
