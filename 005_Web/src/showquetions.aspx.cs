/*
 * Shows the vote results of a part named in the query string. Page_Load finds the part record and
 * turns its stored JSON into a question title plus a list of options with vote counts. It adds all
 * the counts into intTotalVote, then fills the literals and binds the repeater. As each repeater
 * row is created, rptQuestionList_ItemCreated divides that option's count by the total to show its
 * share. The total must be summed before DataBind, because the handler reads it while binding
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using Oblelor.Common;
using Oblelor.AccessDataProviders;
using Oblelor.Business;
using System.Web.Script.Serialization ;

public class ShowQuetions : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Repeater rptQuestionList;
    protected System.Web.UI.WebControls.Literal ltPartName;
    protected System.Web.UI.WebControls.Literal ltQuestionTitle;
    protected System.Web.UI.WebControls.Literal ltTotalCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        string strCorpName;

        //获取职位详细信息
        string partName = RequestHelper.GetStringQueryString("partname");
        strCorpName = Public.UrlDecode(partName);
        // The lookup uses the URL-decoded name, and the same decoded name is later HTML-encoded
        // for display.
        PartInfo partInfo = DatabaseProvider.GetInstance().GetPartInfoByName(strCorpName);

        if (partInfo == null)
        {
            ResponseHelper.WriteEnd("Error");
        }

        //得到相关的JSON
        string jsonStr = partInfo.JCodes;
        JavaScriptSerializer _js = new JavaScriptSerializer();

        // JCodes must hold JSON matching PartQuestionInfo, giving QuestionTitle and the List of
        // options.
        PartQuestionInfo _pri = (PartQuestionInfo)_js.Deserialize(jsonStr, typeof(PartQuestionInfo));
        List<JsonQuestionInfo> lstQuestions = _pri.List;

        //计算该职位所有投票总和
        foreach (JsonQuestionInfo question in lstQuestions)
        {
            // Summed before binding, because each row's percentage is worked out from this total
            // while the repeater binds.
            intTotalVote = intTotalVote + question.VoteCount;
        }

        //绑定数据
        ltPartName.Text = HttpUtility.HtmlEncode(strCorpName);
        ltTotalCount.Text = intTotalVote.ToString();
        ltQuestionTitle.Text = _pri.QuestionTitle;
        rptQuestionList.DataSource = lstQuestions;
        rptQuestionList.DataBind(); 
    }

    /// <summary>
    /// Runs once per created repeater item; only Item and AlternatingItem rows carry a question, so
    /// headers, footers and separators are skipped.
    /// </summary>
    protected void rptQuestionList_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
        bool isDataItem; 

        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            isDataItem = true;
        }
        else
        {
            isDataItem = false;
        }

        if (isDataItem)
        {
            JsonQuestionInfo jqi = e.Item.DataItem as JsonQuestionInfo;

            //计算该选项所占的投票比例
            Literal rate = (Literal)e.Item.FindControl("rate");
            // If there are no votes, this avoids dividing by zero and shows a zero rate.
            if (intTotalVote == 0)
            {
                rate.Text = "0.00%";
            }
            else
            {
                // The cast to double keeps the division from being integer division; for counts 3
                // and 1, the total is 4, so 3/4 = 0.75, and the "0.00%" format shows it as
                // "75.00%".
                double rateint = (double)jqi.VoteCount / intTotalVote;
                rate.Text = rateint.ToString("0.00%");
            }
        } 
    }



    #region Code Added on 2007-6-18
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return base.Context.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// Each request gets a new page object, so this total starts at zero every time.
    /// </summary>
    private int intTotalVote = 0;
}
