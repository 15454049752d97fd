/*
 * Builds the user-login block of a page part and returns it as two outputs: markup in html and a
 * text-style string in style. The result of GetCurrentUserInfo picks one of two branches. Each
 * branch computes border, width, height and title-background styles from puInfo, then appends rows
 * from templates fetched through LoadResourceString and GetIndexedValue into one StringBuilder.
 * The rows are then wrapped with a container id from GenerateRandomCode, and the style is loaded
 * from the database using the part's text-style id.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Oblelor.Common;
using Oblelor.Support;

namespace Oblelor.Business
{
    public partial class AppPartHtml
    {
        ///<summary>生成部件的用户登陆相关域的Html代码</summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void GetPartUserLoginHtml( string partName, PartUserLoginInfo puInfo, ref string html, ref string style )
        {
            // Every style variable is assigned in both branches before it is used;
            // textboxWidthStyle is set and used only in the null-user branch.
            string borderStyle, widthStyle, heightStyle, titleBgStyle, textboxWidthStyle;
            UserInfo currentUser = (UserInfo)GetCurrentUserInfo();

            StringBuilder result = new StringBuilder();

            // A non-null user gets markup with UserInfoUserName and a link to the Logout page
            // type; a null user gets markup linking to the UserLogin page type instead.
            if( currentUser != null )
            {
                borderStyle = (string)BuildBorderStyle( UserLoginTableBorderColor( puInfo ) );
                widthStyle = (string)BuildWidthStyle( UserLoginTableWidth( puInfo ) );
                heightStyle = (string)BuildHeightStyle( UserLoginCellHeight( puInfo ) );
                titleBgStyle = (string)BuildBackgroundColorStyle( UserLoginTitleBgColor( puInfo ) );

                // This template receives border, then width, so the argument order must match the
                // template's placeholders.
                AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 196816 ), 1225106428 ) ), borderStyle, widthStyle );

                // A display type of 1 emits the name and the logout link as two separate appends;
                // every other value, including 0, uses the single four-argument template in the
                // else branch.
                if( UserLoginDisplayType( puInfo ) == 1 )
                {
                    if( UserLoginShowTitle( puInfo ) )
                    {
                        AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 196340 ), 467336483 ) ), titleBgStyle, heightStyle );
                    }

                    AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 194888 ), 858852512 ) ), heightStyle, UserInfoUserName( currentUser ) );
                    AppendFormattedThree( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 195380 ), 1105805888 ) ), heightStyle, ShowPageByType2( LoadSiteUrls(), PageType.Logout ), InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 196224 ), 787455405 ) ) );
                }
                else
                {
                    if( UserLoginShowTitle( puInfo ) )
                    {
                        AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 194412 ), 1631018334 ) ), titleBgStyle, heightStyle );
                    }

                    // AppendFormattedText takes an args array rather than fixed parameters, so the
                    // order here is height, user name, logout link, then a resource string.
                    object[] args = new object[4];
                    args[0] = heightStyle;
                    args[1] = UserInfoUserName( currentUser );
                    args[2] = ShowPageByType2( LoadSiteUrls(), PageType.Logout );
                    args[3] = InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 194296 ), 1390302464 ) );
                    AppendFormattedText( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 193244 ), 1179200307 ) ), args );
                }

                // This fragment is appended after either layout, so it ends the markup in both
                // cases.
                AppendText( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 193176 ), 1587623544 ) ) );
            }
            else
            {
                // This fragment is appended before the styles are computed, so it comes ahead of
                // the first templated row in the output.
                AppendText( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 206848 ), 1948847275 ) ) );

                borderStyle = (string)BuildBorderStyle( UserLoginTableBorderColor( puInfo ) );
                widthStyle = (string)BuildWidthStyle( UserLoginTableWidth( puInfo ) );
                heightStyle = (string)BuildHeightStyle( UserLoginCellHeight( puInfo ) );
                titleBgStyle = (string)BuildBackgroundColorStyle( UserLoginTitleBgColor( puInfo ) );

                // An empty configured textbox width gives an empty style string for the templates.
                // Otherwise the width goes through a single-argument template; for example, a
                // width of "120" becomes FormatSingle(template, "120").
                if( StringsEqual( UserLoginTextboxWidth( puInfo ), string.Empty ) )
                {
                    textboxWidthStyle = string.Empty;
                }
                else
                {
                    textboxWidthStyle = (string)FormatSingle( InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 206700 ), 2004625094 ) ), UserLoginTextboxWidth( puInfo ) );
                }

                AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 206112 ), 1603601721 ) ), borderStyle, widthStyle );

                if( UserLoginDisplayType( puInfo ) == 1 )
                {
                    if( UserLoginShowTitle( puInfo ) )
                    {
                        AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 205540 ), 1159854586 ) ), titleBgStyle, heightStyle );
                    }

                    // Both rows get the same height and textbox-width styles.
                    AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 204608 ), 1235204848 ) ), heightStyle, textboxWidthStyle );
                    AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 203540 ), 2115269149 ) ), heightStyle, textboxWidthStyle );
                    AppendFormattedOne( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 201696 ), 1627598513 ) ), ShowPageByType2( LoadSiteUrls(), PageType.UserLogin ) );
                }
                else
                {
                    if( UserLoginShowTitle( puInfo ) )
                    {
                        AppendFormattedPair( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 201124 ), 101829685 ) ), titleBgStyle, heightStyle );
                    }

                    // For any display type other than 1, height, textbox width and the login page
                    // link all go into one three-argument template.
                    AppendFormattedThree( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 197528 ), 1404027642 ) ), heightStyle, textboxWidthStyle, ShowPageByType2( LoadSiteUrls(), PageType.UserLogin ) );
                }

                AppendText( result, InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 197404 ), 2031181332 ) ) );
            }

            // The container id is derived from partName.
            string containerId = (string)GenerateRandomCode( partName );

            object[] htmlArgs = new object[5];
            htmlArgs[0] = containerId;
            htmlArgs[1] = result.ToString();
            htmlArgs[2] = UserLoginTextStyleId( puInfo );
            htmlArgs[3] = partName;
            htmlArgs[4] = InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 193100 ), 800159548 ) );
            // The five arguments are container id, built rows, text-style id, part name and a
            // resource string. The result replaces html entirely, so any value the caller passed
            // in is discarded.
            html = (string)FormatWithArray( InternString( GetIndexedValue( ProcessMemory.LoadResourceString( 192432 ), 180402461 ) ), htmlArgs );

            // This uses the same text-style id that was placed in the markup, so the markup and
            // the loaded style refer to the same record.
            TextStyleInfo tsInfo = (TextStyleInfo)LoadTextStyleInfo( GetDatabaseProvider(), UserLoginTextStyleId( puInfo ) );

            // style is also overwritten, not appended to.
            style = (string)GetTextStyleForPart( tsInfo );
        }
    }
}
