/*
 * Internal interface with an integer Id, string FAOKode, Parameter and Enhed, and integer MinValue
 * and MaxValue.
 */
namespace Elog.Interfaces
{
	internal interface IRedskabParameter
	{
		int Id { get; set; }
		string FAOKode { get; set; }
		string Parameter { get; set; }
		string Enhed { get; set; }
		int MinValue { get; set; }
		int MaxValue { get; set; }
	}
}
