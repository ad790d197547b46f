/*
 * MassTransit publishes this contract under the entity name "application.approved.v1" and carries
 * the approved application's ID, creator and name.
 */
using MassTransit;
namespace Galvinor.CalendarHall.Contracts.Applications;

[EntityName("application.approved.v1")]
public record ApplicationApprovedEvent
{
    public Guid ApplicationId { get; init; }
    public Guid CreatorId { get; set; }
    public string Name { get; set; }
}
