/*
 * Announces that one occurrence of an application was deleted, identified by name, date and
 * creator.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.Applications;

[EntityName("application.occurence.deleted.v1")]
public record ApplicationOccurenceDeletedEvent
{
    public string Name { get; set; }
    public DateOnly Date { get; set; }
    public Guid CreatorId { get; set; }
}
