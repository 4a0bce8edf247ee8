/*
 * Internal interface of settable properties: an integer Id, integer Sortering and SorteringMT, and
 * eleven strings including MeldingsType, Box and XmlTagName.
 */
namespace Elog.Interfaces
{
	internal interface IDanskMelding
	{
		int Id { get; set; }
		string MeldingsType { get; set; }
		string FiskeriType { get; set; }
		string Box { get; set; }
		int Sortering { get; set; }
		string Krav { get; set; }
		string Info { get; set; }
		string TidsKrav { get; set; }
		string TidsKravsBox { get; set; }
		int SorteringMT { get; set; }
		string KodeMelding { get; set; }
		string KodeFiskeri { get; set; }
		string XmlTagName { get; set; }
		string BoxOverskrift { get; set; }
	}
}
