/*
 * Holds two integers, ClassID and OrderID, stored and returned unchanged; unlike the other models
 * here it lacks Serializable.
 */
namespace Oblelor.Common
{
    public class JsonClassInfo
    {
        private int _classid;
        private int _orderid;

        public int ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

    }
}
