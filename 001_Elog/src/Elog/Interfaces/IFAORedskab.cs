/*
 * Internal interface with a settable string FAO and an integer Count.
 */
namespace Elog.Interfaces
{
	internal interface IFAORedskab
	{
		string FAO { get; set; }
		int Count { get; set; }
	}
}
