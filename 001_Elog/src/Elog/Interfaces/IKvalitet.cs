/*
 * Internal interface with a settable integer Id and string MDRKODE and TEKST.
 */
namespace Elog.Interfaces
{
	internal interface IKvalitet
	{
		int Id { get; set; }
		string MDRKODE { get; set; }
		string TEKST { get; set; }
	}
}
