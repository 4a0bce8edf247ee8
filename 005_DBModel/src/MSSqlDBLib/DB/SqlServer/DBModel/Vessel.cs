/*
 * Holds what Fartoj builds from a row's ID, Name and FK_FarvandID columns; Farvand receives the
 * FK_FarvandID value.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
   public class Vessel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Farvand { get; set; }

        public Vessel(int iD, string name, int farvand)
        {
            ID = iD;
            Name = name;
            Farvand = farvand;
        }
    }
}
