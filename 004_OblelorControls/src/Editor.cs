/*
 * Implements a server control that renders a rich text editor: OnInit adds a head fragment
 * pointing at the skin folder under the application root, Render builds the editor markup in a
 * StringBuilder and writes it, and LoadPostData copies a posted value back into Text. Before
 * building markup, Render reads the site configuration's UserHost entry and decrypts it into
 * pipe-separated fields that are checked against a server variable or the request host. Text,
 * Design and ShowSwitch live in fields, while TextLength, SkinPath and EditorType live in
 * ViewState. Nearly every framework call goes through a small static helper that casts object
 * arguments, and most literal strings come from StringTable through GetItemAt and InternString.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Oblelor.Controls
{
    [ParseChildren(true)]
    [Designer(typeof(EditorDesigner))]
    [ToolboxData("<{0}:Editor Runat=\"server\"></{0}:Editor>")]
    public partial class Editor:WebControl,INamingContainer,IPostBackDataHandler
    {
        /// <summary>
        /// Backing field for Text. It is a plain field rather than ViewState, so its value on a
        /// postback comes only from the markup, from LoadPostData or from code that sets Text
        /// again.
        /// </summary>
        private string text;
        private Unit defaultWidth;
        private Unit defaultHeight;
        /// <summary>
        /// Read by Render both to pick which pair of table strings is removed from Text and as
        /// template argument 1, written as 1 or 0.
        /// </summary>
        private bool design;
        /// <summary>
        /// Passed to the editor template as argument 0, written as 1 when true and 0 when false.
        /// </summary>
        private bool showSwitch;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Editor()
        {
            // Starts empty rather than null, so Render's ReplaceText calls on Text never see null
            // unless a caller assigns null.
            text = string.Empty;
            // ToUnit goes through Unit's implicit conversion from int, giving 450 pixels.
            defaultWidth = ToUnit(450);
            defaultHeight = ToUnit(200);
            design = true;
            showSwitch = true;
            // Calls the empty static hook last. It does nothing with the control.
            t3WkgSVbaudogcoyDH5(this);
        }
        #endregion
        #region IPostBackDataHandler 成员
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postData)
        {
            // Reads the value posted under postDataKey. A missing key yields null, and several
            // fields posted under the same key come back joined by commas, as NameValueCollection
            // does.
            string postedText = (string)GetPostValue(postData, postDataKey);
            if (postedText != null)
            {
                // Compares with the empty string, not with the current text. A non-empty posting
                // always counts as a change and replaces Text, while an empty posting leaves Text
                // as it was and reports no change. For example, posting "abc" on two postbacks in
                // a row returns true both times.
                bool changed = IsDifferent(postedText, string.Empty);
                if (changed)
                {
                    text = postedText;
                }
                // Returning true makes the page call RaisePostDataChangedEvent later in the
                // lifecycle.
                return changed;
            }
            // A key that was not posted leaves Text untouched.
            return false;
        }
        /// <summary>
        /// Empty body: a reported change raises no event, so the new value is visible only through
        /// Text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RaisePostDataChangedEvent()
        {
        }
        #endregion
        #region 扩展的属性
        [DefaultValue("")]
        [System.ComponentModel.Description("编辑器的初始内容")]
        public string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return text;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                text = value;
            }
        }
        /// <summary>
        /// 是否为设计视图模式
        /// </summary>
        [System.ComponentModel.Description("默认模式是否是设计视图")]
        public bool Design
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return design;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                design = value;
            }
        }
        ///<summary>
        /// 显示视图切换按钮
        /// </summary>
        [System.ComponentModel.Description("是否显示源码切换")]
        public bool ShowSwitch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return showSwitch;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                showSwitch = value;
            }
        }
        ///<summary>
        /// Width of the editor.(default=450)
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Unit), "450px")]
        [System.ComponentModel.Description("编辑器的宽度,最小宽度(300px)")]
        public override Unit Width
        {
            // Falls back to 450 pixels only when the base control holds no width. The fallback is
            // not written back, so base.Width stays empty.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                Unit unit;
                Unit width = base.Width;
                if (!width.IsEmpty)
                {
                    unit = width;
                }
                else
                {
                    unit = ToUnit(450);
                }
                return unit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Accepts the value when its text ends with a particular table string, or when its
                // numeric part, truncated to int, is at least 300. Otherwise the width is clamped.
                // For example, 299.9 truncates to 299 and, without that suffix, is stored as 300
                // pixels, while 320 passes this test.
                bool flag = EndsWithText(value.ToString(), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170000), 2075103678))) || (int)value.Value >= 300;
                if (flag)
                {
                    // Among accepted values, one whose text ends with a second table string is
                    // rebuilt by parsing that text with Unit.Parse. Any other accepted value is
                    // stored unchanged.
                    bool flag2 = EndsWithText(value.ToString(), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170012), 981995339)));
                    if (flag2)
                    {
                        base.Width = ParseUnit(value.ToString());
                    }
                    else
                    {
                        base.Width = value;
                    }
                }
                else
                {
                    // Clamped values are stored as pixels, whatever unit type the rejected value
                    // had.
                    base.Width = ToUnit(300);
                }
            }
        }
        /// <summary>
        /// Height of the editor.(default=200)
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Unit), "200px")]
        [System.ComponentModel.Description("编辑器的高度,最小高度(200px)")]
        public override Unit Height
        {
            // Same fallback as Width, giving 200 pixels when base.Height is empty.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                Unit unit;
                Unit h = base.Height;
                if (!h.IsEmpty)
                {
                    unit = h;
                }
                else
                {
                    unit = ToUnit(200);
                }
                return unit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Mirrors the Width setter with 200 as the floor. A Value of 150 truncates to 150
                // and, unless the text ends with the first table string, becomes 200 pixels, while
                // 240 is kept.
                bool flag = EndsWithText(value.ToString(), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170024), 1338372154))) || (int)value.Value >= 200;
                if (flag)
                {
                    // As in Width, the second suffix test decides between reparsing the text and
                    // storing value unchanged.
                    bool flag2 = EndsWithText(value.ToString(), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170036), 1966030518)));
                    if (flag2)
                    {
                        base.Height = ParseUnit(value.ToString());
                    }
                    else
                    {
                        base.Height = value;
                    }
                }
                else
                {
                    base.Height = ToUnit(200);
                }
            }
        }
        /// <summary>
        /// 可以限制用户输入字符，默认0时不判断
        /// </summary>
        [DefaultValue("")]
        [System.ComponentModel.Description("限制字数，默认0时不判断")]
        public int TextLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads the limit from ViewState, so it survives postbacks. A missing entry reads
                // as 0.
                object obj = GetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170048), 1766956574)));
                int result;
                if (obj == null)
                {
                    result = 0;
                }
                else
                {
                    // The unboxing cast requires the stored value to be an int. Anything else
                    // throws InvalidCastException.
                    result = (int)obj;
                }
                return result;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the value under a key decoded from its own table offset. The getter reads
                // it back only when both offsets decode to the same key.
                SetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170132), 561490976)), value);
            }
        }
        ///<summary>
        /// 编辑器相对站点根目录的皮肤文件夹路径
        /// </summary> 
        [DefaultValue("/Editor")]
        [System.ComponentModel.Description("编辑器相对站点根目录的皮肤文件夹路径")]
        public string SkinPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads the skin folder from ViewState and falls back to a table string when
                // nothing was stored. The fallback is not saved.
                object obj = GetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170216), 576939463)));
                string result;
                if (obj != null)
                {
                    result = (string)obj;
                }
                else
                {
                    result = (string)InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170284), 1208892765));
                }
                return result;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                SetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170344), 1861457616)), value);
            }
        }
        ///<summary>
        /// 编辑器的类型
        /// </summary>
        [System.ComponentModel.Description("编辑器的类型")]
        public EditorType EditorType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                object obj = GetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170412), 971811805)));
                if (obj == null)
                {
                    // Defaults to Full when ViewState holds nothing. Render tests Full first, so
                    // the default selects the first markup branch.
                    return Oblelor.Controls.EditorType.Full;
                }
                return (EditorType)obj;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                SetStateValue(GetViewState(this), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170496), 1641906328)), (object)value);
            }
        }
        #endregion
        #region private
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetRootPath()
        {
            // Takes the application's virtual root from the current request. It therefore needs
            // HttpContext.Current and fails with NullReferenceException outside a request.
            string str = (string)GetApplicationPath(GetRequest(GetCurrentContext()));
            // One specific root value from the string table is turned into an empty string, so in
            // that case callers get SkinPath alone. Any other root is returned as is and prefixed
            // to SkinPath.
            bool flag2 = StringEquals(str, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(170580), 2136562812)));
            if (flag2)
            {
                str = string.Empty;
            }
            return str;
        }
        #endregion
        #region 渲染接口
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnInit(System.EventArgs e)
        {
            // Builds the same root-plus-skin path that Render passes as template argument 2.
            string path = (string)ConcatStrings(GetRootPath(), SkinPath);
            // Formats a head fragment with the path as argument 0.
            string head = (string)FormatString(InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(82952), 880038981)), path);
            LiteralControl literalControl = new LiteralControl(head);
            // Requires the page to expose its head element as Page.Header. Without it Page.Header
            // is null and this line throws. Each Editor on a page adds its own copy.
            this.Page.Header.Controls.Add(literalControl);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Render(HtmlTextWriter output)
        {
            // Collects all editor markup and writes it in one call at the end. If no EditorType
            // branch matches, an empty string is written.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Loads the site's base configuration, whose UserHost drives the checks below.
            Oblelor.Common.Config.SiteBaseConfigInfo baseConfigInfo = (Oblelor.Common.Config.SiteBaseConfigInfo)GetSiteConfig();
            string str = string.Empty;
            string[] strArray;
            // An empty UserHost is handed to ResponseHelper.WriteEnd with an empty message.
            bool hasHost = !IsEqual(GetUserHost(baseConfigInfo), string.Empty);
            if (!hasHost)
            {
                EndResponse("");
            }
            try
            {
                // Drops the first six characters of UserHost and decrypts the rest with a key from
                // the string table. A UserHost shorter than six characters makes Substring throw.
                // That failure, like any decryption failure, is caught and handed to WriteEnd, and
                // str then stays empty.
                str = (string)DecryptValue(SubstringFrom(GetUserHost(baseConfigInfo), 6), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169932), 806299247)));
            }
            catch
            {
                EndResponse("");
            }
            // Splits the decrypted text on '|' and keeps empty fields, so "a||c" gives three
            // entries with an empty middle one. Field 2 is read below without a length check, so
            // fewer than three fields, including the empty result after a failure, throws
            // IndexOutOfRangeException outside the try.
            strArray = (string[])SplitText(str, new char[] {'|' });
            // Fetches the server variable named by a table string. If that variable is absent, Get
            // returns null and the ToString call throws.
            string value = GetValueByName(GetServerVariables(GetRequest(GetCurrentContext())), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169848), 978838190))).ToString();
            // The request host is lowercased, so the suffix in field 1 must be lowercase to match.
            string text2 = ToLowerText(GetHost(GetUrl(GetRequest(GetCurrentContext())))).ToString();
            // Field 2 selects the check. One table value skips both checks, a second compares
            // field 0 with the server variable, and a third requires the host to end with field 1.
            // Any other value passes both checks, because each flag starts true.
            bool flag = !IsDifferent(InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169828), 555712487)), strArray[2]);
            if (!flag)
            {
                bool ipMatches = true;
                if (IsEqual(strArray[2], InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169808), 2066483618))))
                {
                    // Exact, case-sensitive value comparison through IsDifferent.
                    ipMatches = !IsDifferent(value, strArray[0]);
                }
                if (!ipMatches)
                {
                    EndResponse("");
                }
                else
                {
                    bool hostMatches = true;
                    if (IsEqual(strArray[2], InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169788), 2064221867))))
                    {
                        // For instance, a host a.b.c ends with b.c and passes, while a field of
                        // B.c never matches the lowercased host.
                        hostMatches = EndsWithText(text2, strArray[1]);
                    }
                    if (!hostMatches)
                    {
                        EndResponse("");
                    }
                }
            }
            // Rewrites Text in place before building markup. One table string is replaced by
            // another, then the Design flag picks which pair of strings is removed, then a last
            // replacement runs. Because the result is stored back into Text, a second Render on
            // the same instance applies the replacements again.
            Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169756), 2053240440)), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169768), 1522123034)));
            if (this.Design)
            {
                Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169736), 572704748)), "");
                Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169724), 573498095)), "");
            }
            else
            {
                Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169704), 104660086)), "");
                Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169692), 1677807939)), "");
            }
            Text = (string)ReplaceText(Text, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169660), 1708452117)), InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(169672), 1239435073)));
            // Same path that OnInit placed in the head fragment. Here it becomes template argument
            // 2.
            string scode = (string)ConcatStrings(GetRootPath(), SkinPath);
            // Each branch appends an opening table string, then a fragment formatted with Width as
            // {0}, Height as {1} and UniqueID as {2}, then the editor template. Width and Height
            // come through the overridden getters, so an unset width renders as 450px.
            if (this.EditorType == Oblelor.Controls.EditorType.Full)
            {
                AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(146092), 652895444)));
                AppendFormatted(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(146248), 1650457487)), (object)GetWidth(this), (object)GetHeight(this), GetUniqueId(this));
                // Template arguments in order: {0} ShowSwitch and {1} Design as 1 or 0, {2} the
                // skin path, {3} UniqueID, {4} Text, {5} the form's ClientID and {6} TextLength.
                // Text goes in as an argument, so braces inside it never upset the format. A
                // template naming an index above 6 throws FormatException, and Page.Form must be
                // non-null.
                AppendFormatArray(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(142340), 1931856909)), new object[]
                {
                this.ShowSwitch ? 1 : 0,
                this.Design ? 1 : 0,
                scode,
                this.UniqueID,
                this.Text,
                this.Page.Form.ClientID,
                this.TextLength
                });
                AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(145936), 1347008041)));
            }
            else
            {
                // AutoSites uses its own table strings for the opening and the two formatted
                // parts, with the same seven arguments.
                if (this.EditorType == Oblelor.Controls.EditorType.AutoSites)
                {
                    AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(142184), 2057867702)));
                    AppendFormatted(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(114488), 689436303)), (object)GetWidth(this), (object)GetHeight(this), GetUniqueId(this));
                    AppendFormatArray(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(138588), 548564668)), new object[]
                    {
                    this.ShowSwitch ? 1 : 0,
                    this.Design ? 1 : 0,
                    scode,
                    this.UniqueID,
                    this.Text,
                    this.Page.Form.ClientID,
                    this.TextLength
                    });
                }
                else
                {
                    // Normal follows the Full layout with its own table strings.
                    if (this.EditorType == Oblelor.Controls.EditorType.Normal)
                    {
                        AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(114176), 117713338)));
                        AppendFormatted(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(97156), 1180302037)), (object)GetWidth(this), (object)GetHeight(this), GetUniqueId(this));
                        AppendFormatArray(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(93404), 257922151)), new object[]
                        {
                        this.ShowSwitch ? 1 : 0,
                        this.Design ? 1 : 0,
                        scode,
                        this.UniqueID,
                        this.Text,
                        this.Page.Form.ClientID,
                        this.TextLength
                        });
                        AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(97000), 1780253382)));
                    }
                    else
                    {
                        // Simple is the last type handled. Any other EditorType value leaves the
                        // builder empty.
                        if (this.EditorType == Oblelor.Controls.EditorType.Simple)
                        {
                            AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(93248), 413027189)));
                            AppendFormatted(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(83556), 14529368)), (object)GetWidth(this), (object)GetHeight(this), GetUniqueId(this));
                            AppendFormatArray(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(89496), 212352710)), new object[]
                            {
                            this.ShowSwitch ? 1 : 0,
                            this.Design ? 1 : 0,
                            scode,
                            this.UniqueID,
                            this.Text,
                            this.Page.Form.ClientID,
                            this.TextLength
                            });
                            AppendText(stringBuilder, InternString(GetItemAt(StringTable.ResourceStrings.QH4fcW7Dk(93092), 1367644468)));
                        }
                    }
                }
            }
            // Writes the whole buffer to the response writer in a single call.
            WriteText(output, stringBuilder.ToString());
        }
        #endregion
        #region 辅助方法
        // Constructor hook: there is nothing to set up before the fields are used.
        private static void t3WkgSVbaudogcoyDH5(object control)
        {
        }
        /// <summary>
        /// Returns null for a key that was not posted, which LoadPostData turns into "no change".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPostValue(object collection, object key)
        {
            return ((NameValueCollection)collection)[(string)key];
        }
        /// <summary>
        /// Casts both sides to string and compares by value with !=, so two nulls are equal and
        /// null differs from the empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDifferent(object left, object right)
        {
            return (string)left != (string)right;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
        /// <summary>
        /// Passes a table entry and a number to Codec.StringDecoder.Decode and returns its result
        /// untouched. Every table lookup in this class goes through here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemAt(object source, int index)
        {
            return Codec.StringDecoder.Decode(source, index);
        }
        /// <summary>
        /// string.Intern throws ArgumentNullException on null, so every decoded string passed here
        /// must be non-null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InternString(object value)
        {
            return string.Intern((string)value);
        }
        /// <summary>
        /// Fills the format's {0} with arg. A format naming {1} or higher throws FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }
        /// <summary>
        /// Callers cast the result to SiteBaseConfigInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSiteConfig()
        {
            return Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object value)
        {
            ((System.IO.TextWriter)writer).Write((string)value);
        }
        /// <summary>
        /// Reads through WebControl.Width, which dispatches to Editor's override and its 450-pixel
        /// fallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Unit GetWidth(object control)
        {
            return ((WebControl)control).Width;
        }
        /// <summary>
        /// Dispatches to Editor's Height override, so an unset height reads as 200 pixels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Unit GetHeight(object control)
        {
            return ((WebControl)control).Height;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUniqueId(object control)
        {
            return ((Control)control).UniqueID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendFormatted(object builder, object format, object arg0, object arg1, object arg2)
        {
            return ((System.Text.StringBuilder)builder).AppendFormat((string)format, arg0, arg1, arg2);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendFormatArray(object builder, object format, object args)
        {
            return ((System.Text.StringBuilder)builder).AppendFormat((string)format, (object[])args);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendText(object builder, object value)
        {
            return ((System.Text.StringBuilder)builder).Append((string)value);
        }
        /// <summary>
        /// Uses Unit's implicit conversion from int, which yields a pixel unit: 300 becomes 300px.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Unit ToUnit(int value)
        {
            return (Unit)value;
        }
        /// <summary>
        /// string.Replace throws when oldValue is null or empty, and a null source throws too, so
        /// every string Render passes as oldValue must be non-empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object source, object oldValue, object newValue)
        {
            return ((string)source).Replace((string)oldValue, (string)newValue);
        }
        /// <summary>
        /// Forwards the message to ResponseHelper.WriteEnd. Render always passes an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndResponse(object message)
        {
            Oblelor.Common.ResponseHelper.WriteEnd((string)message);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEqual(object left, object right)
        {
            return (string)left == (string)right;
        }
        /// <summary>
        /// Uses the current culture's case-sensitive comparison. A null value throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object source, object value)
        {
            return ((string)source).EndsWith((string)value);
        }
        /// <summary>
        /// Null outside an HTTP request, which makes GetRequest throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentContext()
        {
            return HttpContext.Current;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRequest(object context)
        {
            return ((HttpContext)context).Request;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUrl(object request)
        {
            return ((HttpRequest)request).Url;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHost(object uri)
        {
            return ((System.Uri)uri).Host;
        }
        /// <summary>
        /// Lowercases with the current culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object value)
        {
            return ((string)value).ToLower();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitText(object value, object separators)
        {
            return ((string)value).Split((char[])separators);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerVariables(object request)
        {
            return ((HttpRequest)request).ServerVariables;
        }
        /// <summary>
        /// Get returns null for a missing name and joins repeated values with commas.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueByName(object collection, object name)
        {
            return ((NameValueCollection)collection).Get((string)name);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserHost(object config)
        {
            return ((Oblelor.Common.Config.SiteBaseConfigInfo)config).UserHost;
        }
        /// <summary>
        /// With a start index of 6, a ten-character string yields its last four characters, a
        /// six-character one yields an empty string, and a five-character one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object value, int startIndex)
        {
            return ((string)value).Substring(startIndex);
        }
        /// <summary>
        /// Hands the text and key to Public.Decrypt. Render catches anything it throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecryptValue(object value, object key)
        {
            return Oblelor.Common.Public.Decrypt((string)value, (string)key);
        }
        /// <summary>
        /// Unit.Parse reads a number with an optional unit suffix, so "450px" gives 450 pixels. It
        /// throws FormatException on text it cannot read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Unit ParseUnit(object value)
        {
            return Unit.Parse((string)value);
        }
        /// <summary>
        /// The cast limits these helpers to Editor instances. ViewState is protected, so only code
        /// inside Editor can reach it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewState(object control)
        {
            return ((Editor)control).ViewState;
        }
        /// <summary>
        /// StateBag returns null for a key never set, which the property getters turn into their
        /// defaults.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStateValue(object state, object key)
        {
            return ((StateBag)state)[(string)key];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStateValue(object state, object key, object value)
        {
            ((StateBag)state)[(string)key] = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApplicationPath(object request)
        {
            return ((HttpRequest)request).ApplicationPath;
        }
        /// <summary>
        /// Instance Equals compares ordinally and throws NullReferenceException when left is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return ((string)left).Equals((string)right);
        }
        #endregion
    }
}
