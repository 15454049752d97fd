using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class UserAdd
{

    /// <summary>
    ///tbUserName 控件。
    /// </summary>
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::Oblelor.Controls.NTextBox tbUserName;

    /// <summary>
    ///ddlGroupType 控件。
    /// </summary>
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlGroupType;

    /// <summary>
    ///tbPassword 控件。
    /// </summary>
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::Oblelor.Controls.NTextBox tbPassword;

    /// <summary>
    ///tbEmail 控件。
    /// </summary>
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::Oblelor.Controls.NTextBox tbEmail;

    /// <summary>
    ///btnSend 控件。
    /// </summary>
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::Oblelor.Controls.NButton btnSend;

    /// <summary>
    ///form1 控件。
    /// </summary>   
    ///<remarks>
    ///自动生成的字段。
    ///若要进行修改，请将字段声明从设计器文件移动到代码隐藏文件。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    ///Profile 属性。
    ///</summary>
    ///<remarks>
    ///自动生成的属性。
    ///</remarks>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///ApplicationInstance 属性。
    ///</summary>
    ///<remarks>
    ///自动生成的属性。
    ///</remarks>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return ((global::System.Web.HttpApplication)(this.Context.ApplicationInstance));
        }
    }
}
