/*
 * Pairs an integer ID with a BNo string, both set by the constructor.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
   public  class User
    {
        public int ID { get; set; }
        public string BNo { get; set; }

        public User(int id, string bno)
        {
            ID = id;
            BNo = bno;
        }
    }
}
