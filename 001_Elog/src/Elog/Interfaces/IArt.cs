/*
 * Internal interface with settable Id, FAOKode, ArtsNavn, DNKKode and two bool properties.
 */
namespace Elog.Interfaces
{
	internal interface IArt
	{
		int Id { get; set; }
		string FAOKode { get; set; }
		string ArtsNavn { get; set; }
		string DNKKode { get; set; }
		bool SkalTaelles { get; set; }
		bool ToSkalledeBloeddyr { get; set; }
	}
}
