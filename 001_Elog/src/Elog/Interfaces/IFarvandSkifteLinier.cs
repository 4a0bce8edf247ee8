/*
 * Internal interface with an integer Id, decimal Laengde and Bredde for P1 and P2, a decimal
 * Afstand and a string Beskrivelse.
 */
namespace Elog.Interfaces
{
	internal interface IFarvandSkifteLinier
	{
		int Id { get; set; }
		decimal P1Laengde { get; set; }
		decimal P1Bredde { get; set; }
		decimal P2Laengde { get; set; }
		decimal P2Bredde { get; set; }
		decimal Afstand { get; set; }
		string Beskrivelse { get; set; }
	}
}
