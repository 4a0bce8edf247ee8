/*
 * Internal interface with integer Id and No, string LoCode, Navn and ISO3Code, and nullable
 * decimal Latitude and Longitude.
 */
namespace Elog.Interfaces
{
	internal interface IHavn
	{
		int Id { get; set; }
		int No { get; set; }
		string LoCode { get; set; }
		string Navn { get; set; }
		string ISO3Code { get; set; }
		decimal? Latitude { get; set; }
		decimal? Longitude { get; set; }
	}
}
