/*
 * Internal interface with all of IMineRedskaber's properties, plus integer SequenceNo and Antal, a
 * DateTime DatoTid, decimal Breddegrad and Laengdegrad, and string LogbldNr and Brugt. System is
 * imported for DateTime.
 */
using System;

namespace Elog.Interfaces
{
	internal interface ISatteRedskaber
	{
		int Id { get; set; }
		int SequenceNo { get; set; }
		string Beskrivelse { get; set; }
		string FAOKode { get; set; }
		string Parameter1 { get; set; }
		string Parameter2 { get; set; }
		string Parameter3 { get; set; }
		string Value1 { get; set; }
		string Value2 { get; set; }
		string Value3 { get; set; }
		int Antal { get; set; }
		DateTime DatoTid { get; set; }
		decimal Breddegrad { get; set; }
		decimal Laengdegrad { get; set; }
		string LogbldNr { get; set; }
		string Brugt { get; set; }
	}
}
