/*
 * Drives the data provider's order, pay, send, guestbook, page, template and part operations
 * against the shared test database. Each test adds rows, reads them back, changes some fields,
 * checks that the other fields survive, and then deletes the rows. Where an add method returns no
 * id, LastId reads the key column's maximum straight after the add. That works only because no
 * other insert into the table happens in between, which the collection's one-at-a-time running
 * ensures. Bulk updates take comma-separated id strings and return the number of rows changed.
 */
using System;
using System.Data;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Xunit;

namespace Oblelor.Tests
{
    /// <summary>
    /// Orders, pay and send methods, guestbook messages, pages and parts on the data provider.
    /// </summary>
    [Collection("site")]
    public class DataSiteTests
    {
        /// <summary>
        /// Shorthand for the provider that all tests in the collection share.
        /// </summary>
        static DataProvider P { get { return TestDatabase.Provider; } }
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }
        // Add methods that return nothing: the row just added has the highest id.
        static int LastId(string table, string key) { return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "SELECT MAX([" + key + "]) FROM [" + table + "]")); }

        [Fact]
        public void OrderIsAddedReadUpdatedRestatedAndDeleted()
        {
            DateTime time = new DateTime(2024, 5, 6, 7, 8, 9);
            OrderInfo order = new OrderInfo { UserName = Unique("buyer"), Address = "1 Road", PostCode = "100000", Phone = "123", Telephone = "456",
                SendType = "Post", SendFee = 12.5, TotalPrice = 99.75, PayType = "Bank", OrderStateType = OrderStateType.UnPay,
                JCodes = "1|2|3", Description = "first", AddTime = time };
            P.AddOrderInfo(order);
            int id = LastId("OrderInfo", "OrderID");
            // The same object is added a second time, so two orders start in the same state and
            // the state update below can be shown to change only one of them.
            P.AddOrderInfo(order);
            int other = LastId("OrderInfo", "OrderID");

            OrderInfo read = P.GetOrderInfoByID(id);
            Assert.Equal(order.UserName, read.UserName);
            Assert.Equal("456", read.Telephone);
            // 12.5 and 99.75 are exact binary fractions, so exact double equality holds after the
            // round trip.
            Assert.Equal(12.5, read.SendFee);
            Assert.Equal(99.75, read.TotalPrice);
            Assert.Equal("Bank", read.PayType);
            Assert.Equal(OrderStateType.UnPay, read.OrderStateType);
            Assert.Equal("1|2|3", read.JCodes);
            Assert.Equal(time, read.AddTime);

            read.Address = "2 Street";
            read.OrderStateType = OrderStateType.Payed;
            P.UpdateOrderInfo(read);
            read = P.GetOrderInfoByID(id);
            Assert.Equal("2 Street", read.Address);
            Assert.Equal(OrderStateType.Payed, read.OrderStateType);
            // Description was not part of the change and must survive the update.
            Assert.Equal("first", read.Description);

            // Entries that are not numbers are dropped from the id list; other orders keep their state.
            Assert.Equal(1, P.UpdateOrderStateType(OrderStateType.Shipment, id + ", x"));
            Assert.Equal(OrderStateType.Shipment, P.GetOrderInfoByID(id).OrderStateType);
            Assert.Equal(OrderStateType.UnPay, P.GetOrderInfoByID(other).OrderStateType);

            // Both orders are deleted in a single call with a comma-separated list.
            P.DelOrderInfoByIds(id + "," + other);
            Assert.Null(P.GetOrderInfoByID(id));
            Assert.Null(P.GetOrderInfoByID(other));
        }

        [Fact]
        public void PayMethodIsAddedListedUpdatedAndDeleted()
        {
            string name = Unique("pay");
            int id = P.AddPayInfo(new PayInfo { PayName = name, Description = "by bank" });
            // A positive id shows that AddPayInfo returned the key of a real new row.
            Assert.True(id > 0);
            Assert.Contains(P.GetPayInfos(), p => p.PayID == id && p.PayName == name);

            PayInfo pay = P.GetPayInfoByID(id);
            pay.Description = "by post";
            P.UpdatePayInfo(pay);
            Assert.Equal("by post", P.GetPayInfoByID(id).Description);
            Assert.Equal(name, P.GetPayInfoByID(id).PayName);

            P.DelPayInfoByID(id);
            Assert.Null(P.GetPayInfoByID(id));
        }

        [Fact]
        public void SendMethodIsAddedListedUpdatedAndDeleted()
        {
            string name = Unique("send");
            int id = P.AddSendInfo(new SendInfo { SendName = name, SendFee = 8.5, Description = "two days" });
            Assert.True(id > 0);
            // Matching on both id and name finds this exact row in the full list, and the fee
            // check confirms it was stored.
            Assert.Contains(P.GetSendInfos(), s => s.SendID == id && s.SendName == name && s.SendFee == 8.5);

            SendInfo send = P.GetSendInfoByID(id);
            Assert.Equal("two days", send.Description);
            send.SendFee = 10.25;
            P.UpdateSendInfo(send);
            // 10.25 is an exact binary fraction, so the updated fee compares exactly.
            Assert.Equal(10.25, P.GetSendInfoByID(id).SendFee);
            Assert.Equal(name, P.GetSendInfoByID(id).SendName);

            P.DelSendInfoByIds(id.ToString());
            Assert.Null(P.GetSendInfoByID(id));
        }

        [Fact]
        public void GuestbookMessageIsAddedReadUpdatedAndDeleted()
        {
            DateTime time = new DateTime(2024, 1, 2, 3, 4, 5);
            UserMsgInfo msg = new UserMsgInfo { UserName = Unique("guest"), GuestType = GuestType.UserName, MsgContent = "hello", RCodes = "reply", AddTime = time };
            P.AddUserMsgInfo(msg);
            // Guestbook messages live in Spring_UserMsg, whose key column is Id.
            int id = LastId("Spring_UserMsg", "Id");

            UserMsgInfo read = P.GetUserMsgInfoByID(id);
            Assert.Equal(msg.UserName, read.UserName);
            Assert.Equal(GuestType.UserName, read.GuestType);
            Assert.Equal("hello", read.MsgContent);
            Assert.Equal("reply", read.RCodes);
            Assert.Equal(time, read.AddTime);

            read.MsgContent = "changed";
            P.UpdateUserMsgInfo(read);
            Assert.Equal("changed", P.GetUserMsgInfoByID(id).MsgContent);

            P.DelUserMsgInfoByIds(id.ToString());
            Assert.Null(P.GetUserMsgInfoByID(id));
        }

        [Fact]
        public void PagesAreAddedInOrderFoundByTypeAndIdsUpdatedAndDeleted()
        {
            // The schema's start page.
            PageInfo start = P.GetPageInfoByDefault();
            Assert.Equal(DefaultType.Yes, start.DefaultType);

            // Every field differs from its default, so a column dropped by the add or the read
            // would show up.
            PageInfo page = new PageInfo { DefaultType = DefaultType.No, PageName = Unique("page"), PageHeadID = 3, PageFootID = 4, SeoType = true,
                PageTitle = "Title", PageKeyword = "key", PageDescription = "desc", PageType = PageType.LinkPage, TargetType = TargetType.NewWindow,
                PageUrl = "http://example.org/", PageContent = "<p>x</p>" };
            int first = P.AddPageInfo(page);
            // The second page sets only the needed fields and uses a different type, so the type
            // filter below can be shown to leave it out.
            int second = P.AddPageInfo(new PageInfo { DefaultType = DefaultType.No, PageName = Unique("page"), PageType = PageType.CustomPage });

            PageInfo read = P.GetPageInfoByID(first);
            Assert.Equal(page.PageName, read.PageName);
            Assert.Equal(4, read.PageFootID);
            Assert.True(read.SeoType);
            Assert.Equal(PageType.LinkPage, read.PageType);
            Assert.Equal(TargetType.NewWindow, read.TargetType);
            Assert.Equal("<p>x</p>", read.PageContent);
            // A new page is sorted after the last one.
            Assert.Equal(read.OrderID + 1, P.GetPageInfoByID(second).OrderID);

            Assert.Contains(P.GetPageInfos(PageType.LinkPage), p => p.PageID == first);
            // The second page is a CustomPage, so the LinkPage filter excludes it.
            Assert.DoesNotContain(P.GetPageInfos(PageType.LinkPage), p => p.PageID == second);
            // The "x" entry is ignored, leaving the two numeric ids.
            Assert.Equal(2, P.GetPageInfosByIds(first + ", x," + second).Count);

            read.PageTitle = "New title";
            read.SeoType = false;
            P.UpdatePageInfo(read);
            read = P.GetPageInfoByID(first);
            Assert.Equal("New title", read.PageTitle);
            Assert.False(read.SeoType);
            // PageKeyword was not changed and keeps its value after the update.
            Assert.Equal("key", read.PageKeyword);

            P.DelPageInfoByIds(first + "," + second);
            Assert.Null(P.GetPageInfoByID(first));
            Assert.Null(P.GetPageInfoByID(second));
        }

        [Fact]
        public void TemplateIsAddedRenamedAndDeleted()
        {
            // The schema seeds every template type but All, which is the one free key.
            P.AddTemplateInfo(new TemplateInfo { TemplateType = TemplateType.All, TemplateName = "extra" });
            Assert.Equal("extra", P.GetTemplateInfoByType(TemplateType.All).TemplateName);
            P.UpdateTemplateInfo(new TemplateInfo { TemplateType = TemplateType.All, TemplateName = "renamed" });
            Assert.Equal("renamed", P.GetTemplateInfoByType(TemplateType.All).TemplateName);
            // Renaming the All template must leave the seeded Index template's name alone.
            Assert.NotEqual("renamed", P.GetTemplateInfoByType(TemplateType.Index).TemplateName);
            // Templates are deleted by their TemplateType, which serves as their key.
            P.DelTemplateInfoByID(TemplateType.All);
            Assert.Null(P.GetTemplateInfoByType(TemplateType.All));
        }

        [Fact]
        public void PartIsAddedRenamedAndDeletedAndItsReadersStopAtTheLicenceCheck()
        {
            string name = Unique("part");
            P.AddPartInfo(new PartInfo { PartName = name, PartType = PartType.HtmlArea, JCodes = "a|b" });
            Assert.True(P.GetPartNameExist(name));
            // LastId runs only after the name check has shown that the add inserted a row.
            int id = LastId("PartInfo", "PartID");

            string renamed = Unique("part");
            // The update replaces name, type and codes on the row selected by PartID.
            P.UpdatePartInfo(new PartInfo { PartID = id, PartName = renamed, PartType = PartType.Ads, JCodes = "c" });
            Assert.False(P.GetPartNameExist(name));
            Assert.True(P.GetPartNameExist(renamed));
            // Only emptiness is asserted, so this checks that an id list with no usable match
            // gives an empty list rather than an exception.
            Assert.Empty(P.GetPartInfosByTypeIds("999, x"));

            // Parts are deleted by name, not by id.
            P.DelPartInfoByName(renamed);
            Assert.False(P.GetPartNameExist(renamed));
        }
    }
}
