/*
 * MassTransit publishes this contract under the entity name "application.created.v1". It carries
 * an application's contact details, hall and schedule: a start date, and a time range on that
 * date.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.Applications;

[EntityName("application.created.v1")]
public record ApplicationCreatedEvent
{
    public Guid ApplicationId { get; init; }
    public string Name { get; set; }
    /// <summary>
    /// Email, Phone and Hall are nullable, so consumers must allow for any of them being absent.
    /// </summary>
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? Hall { get; set; }
    public bool IsRecurring { get; set; }
    public TimeOnly StartTime { get; set; }
    public TimeOnly EndTime { get; set; }
    public DateOnly StartDate { get; set; }
}
