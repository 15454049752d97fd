/*
 * A button control that renders as an HTML button element instead of an input, so it can hold
 * content: an optional image first, then the encoded text. The image path is kept in view state
 * and survives postbacks, and an empty path renders no image.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Oblelor.Controls
{
    /// <summary>
    /// 按钮：渲染为 button 元素，设置 ButtonImgUrl 时在文字前显示图片。
    /// 按钮以 UniqueID 为名提交，回发时触发 Click 事件。
    /// </summary>
    [System.ComponentModel.Designer(typeof(NButtonDesigner))]
    public class NButton : Button
    {
        /// <summary>
        /// 按钮图片的路径
        /// </summary>
        public string ButtonImgUrl
        {
            get
            {
                object o = ViewState["ButtonImgUrl"];
                return o == null ? string.Empty : o.ToString();
            }
            set
            {
                ViewState["ButtonImgUrl"] = value;
            }
        }

        /// <summary>
        /// The button tag in place of the default input is what lets RenderContents write child
        /// content.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Button; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (ButtonImgUrl.Length > 0)
            {
                // ResolveClientUrl turns an app-relative path into one the browser can use from
                // the current page; the empty alt gives the image no text of its own.
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(ButtonImgUrl));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            // Text is HTML-encoded, so markup in it shows as plain text.
            writer.WriteEncodedText(Text);
        }
    }
}
