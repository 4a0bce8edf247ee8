/*
 * Internal interface with an integer Id, string Beskrivelse and FAOKode, and three Parameter and
 * three Value strings numbered 1 to 3.
 */
namespace Elog.Interfaces
{
	internal interface IMineRedskaber
	{
		int Id { get; set; }
		string Beskrivelse { get; set; }
		string FAOKode { get; set; }
		string Parameter1 { get; set; }
		string Parameter2 { get; set; }
		string Parameter3 { get; set; }
		string Value1 { get; set; }
		string Value2 { get; set; }
		string Value3 { get; set; }
	}
}
