/*
 * Internal interface with the same members as IDanskMelding, except that NatRfmo and ForwardNation
 * take the place of FiskeriType and KodeFiskeri.
 */
namespace Elog.Interfaces
{
	internal interface INatRfmoMelding
	{
		int Id { get; set; }
		string NatRfmo { get; set; }
		string MeldingsType { get; set; }
		string Box { get; set; }
		int Sortering { get; set; }
		string Krav { get; set; }
		string Info { get; set; }
		string TidsKrav { get; set; }
		string TidsKravsBox { get; set; }
		int SorteringMT { get; set; }
		string KodeMelding { get; set; }
		string ForwardNation { get; set; }
		string XmlTagName { get; set; }
		string BoxOverskrift { get; set; }
	}
}
