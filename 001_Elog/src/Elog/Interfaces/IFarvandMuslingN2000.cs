/*
 * Internal interface with a settable integer Id and string MFarvand and N2000.
 */
namespace Elog.Interfaces
{
	internal interface IFarvandMuslingN2000
	{
		int Id { get; set; }
		string MFarvand { get; set; }
		string N2000 { get; set; }
	}
}
