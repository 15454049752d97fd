/*
 * Builds the HTML content for one page request from its PageInfo. It first makes sure the site
 * configuration is saved when a cache entry is missing, and passes the request host and a server
 * variable to RunServerUpdate. It then checks a value decrypted from the configuration's user-host
 * field against the current request, calling EndResponse on failure. Finally it takes the template
 * text from GetPageContent2 and fills placeholders with an id plus a fragment chosen by page type.
 * Account and cart pages call CheckRegisterLogin before reading the current user or session cart.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Caching;
using Oblelor.Common;
using Oblelor.Common.Config;
using System.Collections.Generic;
using System.Text;
using Oblelor.AccessDataProviders;
using Oblelor.Support;

namespace Oblelor.Business
{
    /// <summary>
    /// 基础应用程序
    /// </summary>
    public partial class Apps
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame rather than letting it be merged into
        /// callers. The method returns the page text after placeholder replacement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPageContent(PageInfo cinfo)
        {
            // Every switch branch below assigns this, so the null start value is never returned
            // from a completed switch.
            string cString = null;
            SiteBaseConfigInfo cCfg = (SiteBaseConfigInfo)GetBaseSiteConfig();

            // The configuration is written back only when this cache lookup yields null, so a
            // present cache entry skips the save.
            if (GetCacheValue(InternString(GetElementAt(ProcessMemory.LoadResourceString(66456), 978838190))) == null)
            {
                try
                {
                    SaveSiteConfig(cCfg);
                }
                catch (Exception ex)
                {
                    // A failed save is reported through EndResponse with the exception message
                    // instead of being rethrown.
                    EndResponse(GetExceptionMessage(ex));
                }
            }

            Asyncs cAsync = new Asyncs();
            // The host comes from the request URL, while the second value is read from the
            // request's server variables by a resource-loaded key.
            string cHost = GetUriHost(GetRequestUrl(GetRequest(GetHttpContext()))).ToString();
            string cServer = GetNameValue(GetServerVariables(GetRequest(GetHttpContext())), InternString(GetElementAt(ProcessMemory.LoadResourceString(66372), 555712487))).ToString();
            RunServerUpdate(cAsync, cHost, cServer);

            // An empty user-host value in the configuration leads straight to EndResponse with
            // empty text, before any decryption is tried.
            if (AreStringsEqual(GetUserHost(cCfg), string.Empty))
            {
                EndResponse("");
            }

            // Starts as empty so the variable is assigned even on the catch path.
            string cHaveCode = string.Empty;

            try
            {
                // The first six characters of the user-host value are dropped before decryption.
                // For example, a 10-character value passes only its last 4 characters. A
                // resource-loaded string is the second argument.
                cHaveCode = (string)DecryptText(SubstringFrom(GetUserHost(cCfg), 6), InternString(GetElementAt(ProcessMemory.LoadResourceString(66304), 2066483618)));
            }
            catch
            {
                // Any decryption exception is swallowed and answered with an empty EndResponse.
                EndResponse("");
            }

            // The decrypted text is split on '|'. Index 0 is compared with a server-variable
            // value, index 1 is matched as a host suffix, and index 2 selects which of these
            // checks applies.
            string[] cCode = (string[])SplitText(cHaveCode, new char[] { '|' });

            string cAddress = GetNameValue(GetServerVariables(GetRequest(GetHttpContext())), InternString(GetElementAt(ProcessMemory.LoadResourceString(66220), 2064221867))).ToString();
            string cDomain = ToLowerCase(GetUriHost(GetRequestUrl(GetRequest(GetHttpContext())))).ToString();

            // When index 2 equals this first resource string, neither check runs. Any other value
            // is tested against the two modes below.
            if (AreStringsDifferent(InternString(GetElementAt(ProcessMemory.LoadResourceString(66200), 1522123034)), cCode[2]))
            {
                // Address mode needs an exact match between the server-variable value and index 0.
                if (AreStringsEqual(cCode[2], InternString(GetElementAt(ProcessMemory.LoadResourceString(66180), 2053240440))) && AreStringsDifferent(cAddress, cCode[0]))
                {
                    EndResponse("");
                }
                else if (AreStringsEqual(cCode[2], InternString(GetElementAt(ProcessMemory.LoadResourceString(66160), 572704748))) && !EndsWithText(cDomain, cCode[1]))
                {
                    EndResponse("");
                }
            }

            // This id fills the first placeholder in every branch that does any replacement.
            string cId = (string)GetForwardedValueThree();

            switch (GetPageType(cinfo))
            {
                case PageType.SearchResult:

                    string cForward = (string)GetForwardedValueTwo();

                    // The inner ReplaceText runs first, putting the id into the template. The
                    // outer one then puts the forwarded value into a second placeholder.
                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(65928), 104660086)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(66028), 573498095)), cForward);
                    break;
                case PageType.MyMsgs:

                    // Message pages fill their second placeholder with fixed resource text rather
                    // than user data.
                    string cText = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(61028), 1708452117));

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(65704), 1239435073)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(65804), 1677807939)), cText);
                    break;
                case PageType.UserReg:

                    // Registration pages replace only the id placeholder.
                    cString = (string)ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(60928), 1650457487)), cId);
                    break;
                case PageType.UserIndex:

                    // Login is checked before GetCurrentUser so the user object is read only after
                    // that check.
                    CheckRegisterLogin();
                    UserInfo cLogin = (UserInfo)GetCurrentUser();
                    string cGroup;

                    // Register-group members get one group label and all other group types share
                    // the second.
                    if (GetUserGroupType(cLogin) == GroupType.Register)
                    {
                        cGroup = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(60848), 1347008041));
                    }
                    else
                    {
                        cGroup = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(60876), 652895444));
                    }

                    // The four format arguments are, in order: user name, group label, last login
                    // date formatted with a resource pattern, and login IP.
                    string cLoginInfo = (string)FormatArray(InternString(GetElementAt(ProcessMemory.LoadResourceString(51952), 689436303)), new object[]
                    {
                        GetUserName(cLogin),
                        cGroup,
                        GetUserLoginDate(cLogin).ToString((string)InternString(GetElementAt(ProcessMemory.LoadResourceString(60476), 548564668))),
                        GetUserLogIp(cLogin)
                    });

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(60608), 2057867702)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(60708), 1931856909)), cLoginInfo);
                    break;
                case PageType.UserInfoPage:

                    CheckRegisterLogin();
                    UserInfo cMember = (UserInfo)GetCurrentUser();

                    // The profile fragment is formatted from six user fields in this fixed order:
                    // name, company, site URL, email, QQ and MSN.
                    string cProfile = (string)FormatArray(InternString(GetElementAt(ProcessMemory.LoadResourceString(42428), 1180302037)), new object[]
                    {
                        GetUserName(cMember),
                        GetCompanyName(cMember),
                        GetUserSiteUrl(cMember),
                        GetUserEmail(cMember),
                        GetUserQq(cMember),
                        GetUserMsn(cMember)
                    });

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(51688), 117713338)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(51788), 2127674956)), cProfile);
                    break;
                case PageType.MyOrders:

                    CheckRegisterLogin();
                    // Orders pages fill their second placeholder with GetForwardedValueOne.
                    string cValue = (string)GetForwardedValueOne();

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(42196), 257922151)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(42296), 1780253382)), cValue);
                    break;
                case PageType.MemberPassword:

                    CheckRegisterLogin();
                    // Replacing with an empty string removes the second placeholder from the
                    // password page.
                    string cEmpty = "";

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(41980), 1367644468)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(42080), 413027189)), cEmpty);
                    break;
                case PageType.ShopCartView:

                    CheckRegisterLogin();
                    // The cart comes from the session, so its rows appear in the dictionary's
                    // value enumeration order.
                    Dictionary<string, JsonBuyCartInfo> cBuyCartList = SessionStrategy.GetBuyCartInfos();
                    StringBuilder cCart = new StringBuilder();

                    // The header row is appended with an empty argument array, so its format text
                    // takes no values.
                    AppendFormatArray(cCart, InternString(GetElementAt(ProcessMemory.LoadResourceString(38832), 212352710)), new object[0]);

                    // Zero-based row index passed as the fourth format argument. For example, the
                    // third cart item gets 2.
                    int i = 0;

                    foreach (JsonBuyCartInfo cBuyCart in cBuyCartList.Values)
                    {
                        AppendFormatArray(cCart, InternString(GetElementAt(ProcessMemory.LoadResourceString(36420), 14529368)), new object[]
                        {
                            GetBuyCartTitle(cBuyCart),
                            GetBuyCartSinglePrice(cBuyCart),
                            GetBuyCartCount(cBuyCart),
                            i,
                            GetBuyCartItemPrice(cBuyCart)
                        });
                        i++;
                    }

                    string cTotal = (string)GetBuyCartTotal();
                    // The footer gets the ShopCartPay page URL and the cart total, so the cart
                    // view links on to the pay page.
                    AppendFormatTwo(cCart, InternString(GetElementAt(ProcessMemory.LoadResourceString(32288), 1075897878)), GetPageUrlByType(GetSiteUrlList(), PageType.ShopCartPay), cTotal);

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(36156), 1058026111)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(36256), 880038981)), cCart.ToString());
                    break;
                case PageType.ShopCartPay:

                    CheckRegisterLogin();
                    UserInfo cUser = (UserInfo)GetCurrentUser();
                    StringBuilder cOrder = new StringBuilder();

                    // The order form starts with a fragment holding the current user's name.
                    AppendFormatOne(cOrder, InternString(GetElementAt(ProcessMemory.LoadResourceString(23740), 107522046)), GetUserName(cUser));

                    List<SendInfo> cSendList = ((DataProvider)GetDataProvider()).GetSendInfos();

                    for (int cPage = 0; cPage < CountSends(cSendList); cPage++)
                    {
                        SendInfo cSend = cSendList[cPage];
                        string cSendChecked = string.Empty;

                        // Only the first shipping row gets the resource-loaded marker, which
                        // preselects one option. An empty list adds no rows and marks nothing.
                        if (cPage == 0)
                        {
                            cSendChecked = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(23600), 1990689230));
                        }

                        AppendFormatArray(cOrder, InternString(GetElementAt(ProcessMemory.LoadResourceString(22440), 1771808391)), new object[]
                        {
                            cSendChecked,
                            GetSendName(cSend),
                            GetSendFee(cSend).ToString((string)InternString(GetElementAt(ProcessMemory.LoadResourceString(23556), 1644434847))),
                            GetSendDescription(cSend)
                        });
                    }

                    // Fixed text separates the shipping rows from the payment rows.
                    AppendText(cOrder, InternString(GetElementAt(ProcessMemory.LoadResourceString(20668), 1402987436)));

                    List<PayInfo> cPayList = ((DataProvider)GetDataProvider()).GetPayInfos();

                    for (int cPage = 0; cPage < CountPays(cPayList); cPage++)
                    {
                        PayInfo cPay = cPayList[cPage];
                        string cPayChecked = string.Empty;

                        // As with shipping, only the first payment row gets the marker text.
                        if (cPage == 0)
                        {
                            cPayChecked = (string)InternString(GetElementAt(ProcessMemory.LoadResourceString(20528), 73746849));
                        }

                        AppendFormatThree(cOrder, InternString(GetElementAt(ProcessMemory.LoadResourceString(19652), 1776726634)), cPayChecked, GetPayName(cPay), GetPayDescription(cPay));
                    }

                    // Closing text ends the form fragment before it is put into the template's
                    // second placeholder.
                    AppendText(cOrder, InternString(GetElementAt(ProcessMemory.LoadResourceString(16856), 940414015)));

                    cString = (string)ReplaceText(ReplaceText(GetPageContent2(cinfo), InternString(GetElementAt(ProcessMemory.LoadResourceString(19396), 153124941)), cId), InternString(GetElementAt(ProcessMemory.LoadResourceString(19496), 745564076)), cOrder.ToString());
                    break;
                case PageType.CustomPage:
                case PageType.LinkPage:
                case PageType.Public:
                // Custom, link, public and unknown page types get the template content with
                // no placeholder replacement.
                default:

                    cString = (string)GetPageContent2(cinfo);
                    break;
            }

            return cString;
        }
    }
}
