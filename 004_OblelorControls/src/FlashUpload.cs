/*
 * Renders a client-side Flash file uploader. Its settings are kept in ViewState, and on load it
 * switches the page form to multipart encoding. At render time it writes its own element, then a
 * script block that creates a jsFlashUpload object named after the ClientID. That script passes
 * the embedded .swf URL, the upload page, the encoded query string, the size and an options
 * object. Width and Height fall back to 500 and 360 pixels and raise pixel values below 300 and
 * 200.
 */
using System;

[assembly: System.Web.UI.WebResource("Oblelor.Controls.FlashUpload.FlashFileUpload.swf", "application/x-shockwave-flash")]

namespace Oblelor.Controls
{
    /// <summary>
    /// ParseChildren(true) makes inner markup parse as properties, not child controls; the designer
    /// and toolbox attributes only affect design-time use.
    /// </summary>
    [System.Web.UI.ParseChildren(true)]
    [System.ComponentModel.Designer(typeof(FlashUploadDesigner))]
    [System.Web.UI.ToolboxData("<{0}:FlashUpload Runat=\"server\"></{0}:FlashUpload>")]
    public class FlashUpload : System.Web.UI.WebControls.WebControl
    {
        /// <summary>
        /// Must match the name registered by the assembly-level WebResource attribute, since Render
        /// asks for the URL of exactly this name.
        /// </summary>
        private const string FlashFileUploadResourceName = "Oblelor.Controls.FlashUpload.FlashFileUpload.swf";

        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("传递给处理页面的名称(eg. \"FlashFileUpload.aspx\"。")]
        [System.ComponentModel.Category("Behavior")]
        public string UploadPage
        {
            // Every string setting reads back as "" when never set, so Render can test it with
            // string.IsNullOrEmpty and leave the matching option out.
            get { return (ViewState["UploadPage"] == null) ? "" : ViewState["UploadPage"].ToString(); }
            set { ViewState["UploadPage"] = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("传递给处理页面的参数 (eg. \"UserName=Jim&&PageIndex=2\")。")]
        public string QueryParameters
        {
            get { return (ViewState["QueryParameters"] == null) ? "" : ViewState["QueryParameters"].ToString(); }
            set { ViewState["QueryParameters"] = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("当文件全部上传完毕，调用的Javascript函数(eg. \"UploadComplete()\")。")]
        public string OnUploadComplete
        {
            get { return (ViewState["OnUploadComplete"] == null) ? "" : ViewState["OnUploadComplete"].ToString(); }
            set { ViewState["OnUploadComplete"] = value; }
        }

        [System.ComponentModel.Description("可上传的最大的单个文件大小， 单位字节 (0 表示无限制)。")]
        [System.ComponentModel.Category("Behavior")]
        public decimal UploadFileSizeLimit
        {
            // An unset limit reads as 0, and Render drops any limit not above 0 from the options.
            // The cast expects a decimal in ViewState, which the typed setter stores.
            get { return (ViewState["UploadFileSizeLimit"] == null) ? 0 : (decimal)ViewState["UploadFileSizeLimit"]; }
            set { ViewState["UploadFileSizeLimit"] = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("每次可上传最大的文件总大小 ， 单位字节 (0 表示无限制)。")]
        public decimal TotalUploadSizeLimit
        {
            get { return (ViewState["TotalUploadSizeLimit"] == null) ? 0 : (decimal)ViewState["TotalUploadSizeLimit"]; }
            set { ViewState["TotalUploadSizeLimit"] = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("允许上传的文件类型描述 (ex. 图片 (*.JPG;*.JPEG;*.JPE;*.GIF;*.PNG;))")]
        [System.ComponentModel.DefaultValue("")]
        public string FileTypeDescription
        {
            get { return (ViewState["FileTypeDescription"] == null) ? "" : ViewState["FileTypeDescription"].ToString(); }
            set { ViewState["FileTypeDescription"] = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("允许上传的文件扩展名 (eg. \"*.jpg; *.jpeg; *.jpe; *.gif; *.png;\")")]
        [System.ComponentModel.Category("Behavior")]
        public string FileTypes
        {
            get { return (ViewState["FileTypes"] == null) ? "" : ViewState["FileTypes"].ToString(); }
            set { ViewState["FileTypes"] = value; }
        }

        [System.ComponentModel.Description("控件的宽度,最小宽度(300px)")]
        [System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.Unit), "500px")]
        public override System.Web.UI.WebControls.Unit Width
        {
            get
            {
                // Unit(500) is a pixel unit, so an unset width is written into the script call as
                // "500px".
                System.Web.UI.WebControls.Unit val = new System.Web.UI.WebControls.Unit(500);
                if (!base.Width.IsEmpty)
                {
                    val = base.Width;
                }

                return val;
            }
            set
            {
                //不允许小于300px
                if (value.ToString().EndsWith("%"))
                {
                    base.Width = value;
                }
                else
                {
                    // Non-percent widths are compared by their number only: setting 250px stores
                    // 300px, while 640px is kept as given; percent values skip the minimum
                    // entirely.
                    int val = (int)value.Value;
                    base.Width = (val < 300) ? new System.Web.UI.WebControls.Unit(300) : value;
                }
            }
        }

        [System.ComponentModel.Description("控件的高度,最小高度(200px)")]
        [System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.Unit), "360px")]
        public override System.Web.UI.WebControls.Unit Height
        {
            get
            {
                System.Web.UI.WebControls.Unit val = new System.Web.UI.WebControls.Unit(360);
                if (!base.Height.IsEmpty)
                {
                    val = base.Height;
                }

                return val;
            }
            set
            {
                //不允许小于200px
                if (value.ToString().EndsWith("%"))
                {
                    base.Height = value;
                }
                else
                {
                    // Same rule as Width with a floor of 200: setting 150px stores 200px, and
                    // 400px is kept.
                    int 高度 = (int)value.Value;
                    base.Height = (高度 < 200) ? new System.Web.UI.WebControls.Unit(200) : value;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // File contents are only posted from a form with multipart encoding, so the control
            // sets it on the page's server form on every load.
            base.OnLoad(e);

            //设置可上传附件
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // Writes the control's own element first; the script block follows it in the output.
            base.Render(writer);

            // Resolved per request through the page's resource handler, and passed as the first
            // argument of the client-side FlashUpload call.
            string url = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), FlashFileUploadResourceName);

            // Each optional fragment carries its leading comma, its key and its closing quote.
            // FileTypes "*.jpg; *.png" gives "fileTypes":"*.jpg%3b+*.png". Size limits of 0 are
            // left out entirely, so the uploader applies none.
            string javascriptInitial = string.Format("<script type=\"text/javascript\">var jsFlashUpload_{12} = new jsFlashUpload(\"{12}\");jsFlashUpload_{12}.FlashUpload(\"{0}\",\"{1}\",\"{2}\",\"{10}\",\"{11}\",{{\"userName\":\"{13}\"{3}{4}{5}{6}{7}}}{8}{9});</script>",
                url,
                this.ResolveUrl(this.UploadPage),
                System.Web.HttpContext.Current.Server.UrlEncode(this.QueryParameters),
                (string.IsNullOrEmpty(this.OnUploadComplete)) ? "" : ",\"onUploadFile\":\"" + this.OnUploadComplete + "\"",
                (string.IsNullOrEmpty(this.FileTypes)) ? "" : ",\"fileTypes\":\"" + System.Web.HttpContext.Current.Server.UrlEncode(this.FileTypes) + "\"",
                (string.IsNullOrEmpty(this.FileTypeDescription)) ? "" : ",\"fileDescription\":\"" + System.Web.HttpContext.Current.Server.UrlEncode(this.FileTypeDescription) + "\"",
                (this.TotalUploadSizeLimit > 0) ? ",\"totalUploadSizeLimit\":" + this.TotalUploadSizeLimit : "",
                (this.UploadFileSizeLimit > 0) ? ",\"uploadFileSizeLimit\":" + this.UploadFileSizeLimit : "",
                "",
                "",
                this.Width,
                this.Height,
                this.ClientID,
                Oblelor.Common.Public.Encode(Oblelor.Business.RequestHelper.MyUserName)//加入用户名参数
                );

            // Since the script variable is jsFlashUpload_ plus ClientID, each instance of the
            // control on one page gets its own client object.
            writer.Write(javascriptInitial);
        }
    }
}
