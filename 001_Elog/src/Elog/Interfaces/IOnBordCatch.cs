/*
 * Internal interface with an integer Id, strings LogbldNr, Art, Farvand, EEZ, Ices, ActionType and
 * OpbevaringsEnhed, a decimal Kg, an integer Antal and a bool BMS.
 */
namespace Elog.Interfaces
{
	internal interface IOnBordCatch
	{
		int Id { get; set; }
		string LogbldNr { get; set; }
		string Art { get; set; }
		string Farvand { get; set; }
		string EEZ { get; set; }
		string Ices { get; set; }
		decimal Kg { get; set; }
		int Antal { get; set; }
		bool BMS { get; set; }
		string ActionType { get; set; }
		string OpbevaringsEnhed { get; set; }
	}
}
