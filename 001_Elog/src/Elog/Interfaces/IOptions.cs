/*
 * Internal interface with an integer Id and three settable bool options.
 */
namespace Elog.Interfaces
{
	internal interface IOptions
	{
		int Id { get; set; }
		bool TextSelection { get; set; }
		bool SelectPositionFromDateTime { get; set; }
		bool AdjustDateTimeFromPosition { get; set; }
	}
}
