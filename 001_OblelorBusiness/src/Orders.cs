/*
 * Maps order states to display labels and turns a text keyword into an order-state update for the
 * orders named in ids. GetOrderStateTypeStr gives the label for an OrderStateType.
 * UpdateOrderStateType looks the keyword up in a table of integer codes, then switches on the code
 * to pick the OrderStateType it passes to DatabaseProvider.GetInstance().UpdateOrderStateType. The
 * two methods share no state.
 */
using System.Collections.Generic;
using Oblelor.AccessDataProviders;
using Oblelor.Common;

namespace Oblelor.Business
{
    /// <summary>
    /// 订单处理相关
    /// </summary>
    public class Orders
    {
        /// <summary>
        /// Returns a fixed label for each listed state; any other value, such as an undefined
        /// integer cast to the enum, yields string.Empty rather than throwing.
        /// </summary>
        public static string GetOrderStateTypeStr(OrderStateType oType)
        {
            string state;
            switch (oType)
            {
                case OrderStateType.UnPay:
                    state = "已下单";
                    break;
                case OrderStateType.Payed:
                    state = "已付款";
                    break;
                case OrderStateType.Shipment:
                    state = "已发货";
                    break;
                case OrderStateType.Completed:
                    state = "已完成";
                    break;
                case OrderStateType.Return:
                    state = "退货";
                    break;
                case OrderStateType.Exchanged:
                    state = "换货";
                    break;
                case OrderStateType.Refunded:
                    state = "已返款";
                    break;
                default:
                    state = string.Empty;
                    break;
            }
            return state;
        }

        /// <summary>
        /// ids is passed to the provider unchanged, so its format is whatever the provider expects.
        /// A null type, or a keyword not in the table, leaves every order untouched.
        /// </summary>
        public static void UpdateOrderStateType(string type, string ids)
        {
            string t = type;  
            if (t != null)
            {
                // The table is rebuilt on each call. Keys must stay distinct because Add throws on
                // a duplicate. Lookup uses the default comparer, so keywords are case-sensitive
                // and "paid" does nothing.
                Dictionary<string, int> oTypes = new Dictionary<string, int>(8);
                oTypes.Add("Entered", 1);
                oTypes.Add("Paid", 2);
                oTypes.Add("Delivered", 3);
                // Delivered and Suspended share code 3, so both set Shipment.
                oTypes.Add("Suspended", 3);
                oTypes.Add("Confirmed", 4);
                oTypes.Add("Returned", 5);
                oTypes.Add("Exchanged", 6);
                oTypes.Add("Refunded", 7);

                int oType;
                if (oTypes.TryGetValue(t, out oType))
                {
                    // The integer code is only an intermediate step: for example, "Confirmed"
                    // gives 4, which selects OrderStateType.Completed.
                    switch (oType)
                    {
                        // No keyword maps to 0, which would delete the orders outright.
                        case 0:
                            DatabaseProvider.GetInstance().DelOrderInfoByIds(ids);
                            break;
                        case 1:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.UnPay, ids);
                            break;
                        case 2:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Payed, ids);
                            break;
                        case 4:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Completed, ids);
                            break;
                        case 3:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Shipment, ids);
                            break;
                        case 5:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Return, ids);
                            break;
                        case 6:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Exchanged, ids);
                            break;
                        case 7:
                            DatabaseProvider.GetInstance().UpdateOrderStateType(OrderStateType.Refunded, ids);
                            break;
                    }
                }
            }
        }
    }
}
