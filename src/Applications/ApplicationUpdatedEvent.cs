/*
 * MassTransit message contract for an updated application, with the same fields as the rejection
 * event.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.Applications
{
	[EntityName("application.updated.v1")]
	public record ApplicationUpdatedEvent
	{
		/// <summary>
		/// Only the id is init-only; name and creator stay settable after construction.
		/// </summary>
		public required Guid ApplicationId { get; init; }
		public required string Name { get; set; }
		public required Guid CreatorId { get; set; }
	}
}
