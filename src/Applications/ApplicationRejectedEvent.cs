/*
 * MassTransit message contract for a rejected application, carrying its id, name and creator's id.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.Applications
{
	/// <summary>
	/// Sets the broker entity name instead of the type-derived default.
	/// </summary>
	[EntityName("application.rejected.v1")]
	public record ApplicationRejectedEvent
	{
		public required Guid ApplicationId { get; init; }
		public required string Name { get; set; }
		public required Guid CreatorId { get; set; }
	}
}
