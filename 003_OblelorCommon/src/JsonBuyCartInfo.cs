/*
 * Holds one shopping-cart line as plain settable values: a title, a unit price, a quantity and a
 * line total. Each value sits in a private field and its property returns it unchanged.
 */
namespace Oblelor.Common
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// JSON数据-购物车
    /// </summary>
    public class JsonBuyCartInfo
    {
        private string _Title;
        private string _SinglePrice;
        /// <summary>
        /// Count is the only numeric member, so an instance whose count was never set reads 0.
        /// </summary>
        private int _Count;
        /// <summary>
        /// ItemPrice is stored on its own and is not computed from SinglePrice and Count, so it
        /// returns whatever the caller assigns.
        /// </summary>
        private string _ItemPrice;

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public string SinglePrice
        {
            get
            {
                return this._SinglePrice;
            }
            set
            {
                this._SinglePrice = value;
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get
            {
                return this._Count;
            }
            set
            {
                this._Count = value;
            }
        }

        /// <summary>
        /// 总价
        /// </summary>
        public string ItemPrice
        {
            get
            {
                return this._ItemPrice;
            }
            set
            {
                this._ItemPrice = value;
            }
        }
    }
}
