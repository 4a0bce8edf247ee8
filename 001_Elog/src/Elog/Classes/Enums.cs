/*
 * Declares two enums, record kinds and send states, each numbered from zero and counting upward in
 * declaration order.
 */
namespace Elog.Classes
{
	public enum RecordTypes
	{
		Departure = 0,
		Catch,
		PriorNotificationOfReturn1,
		PriorNotificationOfReturn2,
		Arrival,
		FinalDelivery,
		Inspection,
		Notification,
		StandardMessage
	};

	public enum SendStatus
	{
		NotSent = 0,
		Sending,
		Sent,
		AwaitingExternal,
		ReceivedAndAck,
		Error
	}
}
