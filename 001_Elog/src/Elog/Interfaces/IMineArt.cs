/*
 * Internal interface with the same properties as IArt plus a settable bool Valgt.
 */
namespace Elog.Interfaces
{
	internal interface IMineArt
	{
		int Id { get; set; }
		bool Valgt { get; set; }
		string FAOKode { get; set; }
		string ArtsNavn { get; set; }
		string DNKKode { get; set; }
		bool SkalTaelles { get; set; }
		bool ToSkalledeBloeddyr { get; set; }
	}
}
