/*
 * MassTransit message contract for an application reminder, carrying its name, hall, start date
 * and time window.
 */
using MassTransit;
namespace Galvinor.CalendarHall.Contracts.Applications
{
	[EntityName("application.reminded.v1")]
	public class ApplicationRemindedEvent
	{
		public required Guid ApplicationId { get; init; }
		public required string Name { get; set; }
		public required string Hall { get; set; }
		public required TimeOnly StartTime { get; set; }
		public required TimeOnly EndTime { get; set; }
		public required DateOnly StartDate { get; set; }
	}
}
