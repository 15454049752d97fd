/*
 * Handles shopping-cart posts: the form field "json" picks the operation, and every branch reads
 * or changes the cart kept in the session through SessionStrategy, which IRequiresSessionState
 * makes available to this page. "all" replaces the session cart with the posted data and replies
 * with a small JSON text of the total and the item prices. "bankCheckOut" turns the session cart
 * plus posted delivery fields into an unpaid order row, but only for a logged-in user with a
 * non-empty cart. "add" puts one item into the cart for logged-in users, and "del" removes one by
 * its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using Oblelor.Business;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using System.Web.Script.Serialization;//使用json帮助类本类

namespace Oblelor.Web
{
    public class JBuyCart : System.Web.UI.Page,IRequiresSessionState
    {
        /// <summary>
        /// 根据提交的操作类型处理购物车请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)//页面加载
        {
            //提交的购物车信息
            string strInfos = RequestHelper.GetStringForm("buy_cart_infos_data");

            //操作类型
            string strJson = Request.Form["json"];

            //处理json对象
            Dictionary<string, JsonBuyCartInfo> buyCartInfos = null;

            // A missing "json" field gives null, which matches no case and falls to the default
            // reply.
            switch (strJson)//分类处理
            {
                case "all"://更新并查询全部的购物车信息
                    {
                        // The posted cart data is written to the session before anything is read
                        // back, so the total and the item list below already reflect this request.
                        SessionStrategy.UpdateBuyCartInfos(strInfos);//用提交的数据更新session中的购物车

                        #region 单个提取
                        string strTotalPrice = SessionStrategy.GetBuyCartTotalPrice();//获取session中购物车的总价格
                        #endregion

                        #region 批量提取
                        string strItems = string.Empty;
                        buyCartInfos = SessionStrategy.GetBuyCartInfos();//获取session中的数据并赋值给buycartinfo::key string values:JsonBuycartInfo
                        foreach (JsonBuyCartInfo buyCartInfo in buyCartInfos.Values)//values
                        {
                            // Each price is followed by a comma, so two items priced 10 and 25.5
                            // give "10,25.5," before the trailing comma is cut.
                            strItems += buyCartInfo.ItemPrice + ",";
                        }
                        // An empty cart leaves strItems empty, and Substring is skipped so it is
                        // not called with a length of -1.
                        if (strItems.Length > 0)
                        {
                            strItems = strItems.Substring(0, strItems.Length - 1);//去掉最后的分隔符
                        }
                        #endregion

                        // The reply is joined by hand, so a session total T and the prices above
                        // produce {"totalPrice":"T","items":[10,25.5]}, where the prices stay
                        // unquoted and an empty cart gives "items":[].
                        string[] replyParts = new string[5];
                        replyParts[0] = "{\"totalPrice\":\"";
                        replyParts[1] = strTotalPrice;
                        replyParts[2] = "\",\"items\":[";
                        replyParts[3] = strItems;
                        replyParts[4] = "]}";
                        string reply = string.Concat(replyParts);//连接字符串
                        Response.Write(reply);

                        break;
                    }
                case "bankCheckOut"://提交订单
                    {
                        UserInfo user = SessionStrategy.GetCurrentUserInfo();//从Session中获取账户信息为数据对象user

                        buyCartInfos = SessionStrategy.GetBuyCartInfos();//获取session中的购物车信息的数据

                        // The dictionary values are copied into a list so that
                        // JavaScriptSerializer writes a JSON array of cart entries rather than an
                        // object keyed by cart key.
                        List<JsonBuyCartInfo> newBuyCartList = new List<JsonBuyCartInfo>();//实例化一个list
                        foreach (JsonBuyCartInfo buyCartInfo in buyCartInfos.Values)
                        {
                            newBuyCartList.Add(buyCartInfo);
                        }

                        //未登录不能提交订单
                        if (user == null)
                        {
                            // Each refusal writes its message and breaks out of the switch, so no
                            // order is built and nothing is saved.
                            Response.Write("<a href=\"" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.UserLogin) + "\">请先登录后再提交订单</a>");
                            break;
                        }

                        //购物车为空
                        if (newBuyCartList.Count == 0)
                        {
                            Response.Write("购物车中没有商品");
                            break;
                        }

                        string strValue = (new JavaScriptSerializer()).Serialize(newBuyCartList);//序列化list

                        string strOrderTotalPrice = SessionStrategy.GetBuyCartTotalPrice();//session中的总价格

                        string strAddress = RequestHelper.GetStringForm("address");//在form表单获取包裹地址

                        string strPhone = RequestHelper.GetStringForm("phone");//在form表单获取电话

                        string strTelePhone = RequestHelper.GetStringForm("telephone");//在form表单获取手机

                        string strPostCode = RequestHelper.GetStringForm("postcode");//在form表单获取邮政编码

                        String strPayType = RequestHelper.GetStringForm("pay_type");//在form表单的支付方式

                        string strSendType = RequestHelper.GetStringForm("send_type");//在form表单的配送方式

                        string strSendFee = RequestHelper.GetStringForm("send_fee");//在form表单的配送费用

                        string strDescription = RequestHelper.GetStringForm("description");//在form表单的描述信息

                        OrderInfo orderInfo = new OrderInfo();//实例化OrderInfo为orderInfo对象

                        orderInfo.JCodes = strValue;//订单商品为序列化后的购物车列表

                        // double.Parse throws on text that is not a number, which stops the
                        // request before the order reaches the database; the same holds for
                        // send_fee below.
                        orderInfo.TotalPrice = double.Parse(strOrderTotalPrice);//在orderinfo中获取TotalPrice属性并赋。但要注意类型，因为是双精度double类型但session中的类型是string

                        orderInfo.UserName = user.UserName;//对属性username赋值名称

                        orderInfo.Address = strAddress;//对属性Address赋值

                        orderInfo.Phone = strPhone;//对属性phone进行赋值

                        orderInfo.Telephone = strTelePhone;//对属性telephone进行赋值

                        orderInfo.PostCode = strPostCode;//对属性postcode进行赋值

                        //支付方式
                        orderInfo.PayType = strPayType;

                        //配送方式
                        orderInfo.SendType = strSendType;
                        orderInfo.SendFee = double.Parse(strSendFee);

                        orderInfo.Description = strDescription;//对订单中的描述进行赋值

                        //获取时间
                        orderInfo.AddTime = DateTime.Now;//对订单中时间进行赋值

                        //订单状态
                        orderInfo.OrderStateType = OrderStateType.UnPay; //对订单的而类型进行赋值

                        //把订单放入数据库中
                        DatabaseProvider.GetInstance().AddOrderInfo(orderInfo);

                        Response.Write("订单提交成功，<a href=\"" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.MyOrders) + "\">查看订单</a>");
                        break;
                    }
                
                case "add"://添加事件
                    UserInfo addUser = SessionStrategy.GetCurrentUserInfo();//未登录不能添加

                    if (addUser == null)
                    {
                        Response.Write("<a href=\"" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.UserLogin) + "\">请先登录后再购买</a>");
                        break;
                    }

                    // ItemPrice and SinglePrice both take the posted price because the new entry
                    // always starts with a count of 1.
                    JsonBuyCartInfo addCartInfo = new JsonBuyCartInfo();//创建JsonBuyCartInfo的对象addCartInfo

                    string strPrice = RequestHelper.GetStringForm("price");//获取
                    addCartInfo.ItemPrice = strPrice;
                    addCartInfo.Title = RequestHelper.GetStringForm("title");//获取
                    addCartInfo.SinglePrice = strPrice;
                    addCartInfo.Count = 1;//数量

                    // The result of AddBuyCartInfo only changes the wording of the reply; both
                    // replies link to the cart view page.
                    bool added = SessionStrategy.AddBuyCartInfo(addCartInfo);//把对象添加到session中

                    if (added)
                    {
                        Response.Write("添加成功，<a href=\"" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.ShopCartView) + "\">查看购物车</a>");
                    }
                    else
                    {
                        Response.Write("添加失败，<a href=\"" + ConfigHelper.GetSiteUrls().ShowPageByType(PageType.ShopCartView) + "\">查看购物车</a>");
                    }
                    break;


                case "del"://删除操作

                    // The posted "title" serves as the cart key, and the success text is written
                    // whatever DelBuyCartInfoByKey did.
                    string strDelKey = RequestHelper.GetStringForm("title");

                    SessionStrategy.DelBuyCartInfoByKey(strDelKey);

                    Response.Write("删除成功");

                    break;
                default://其他操作
                    Response.Write("未知的操作");
                    break;
            }


        }

        /// <summary>
        /// 属性Profile
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            // Context.Profile is cast to DefaultProfile, and the new modifier hides the Profile
            // member this class inherits.
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// 获取当前正在被 System.Web.HttpModule 执行的 ASP.NET 应用程序
        /// </summary>
        protected new System.Web.HttpApplication ApplicationInstance
        {
            // Returns the HttpApplication that owns the current context, hiding the inherited
            // member of the same name.
            get { return Context.ApplicationInstance; }
        }
    }
}
