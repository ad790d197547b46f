/*
 * Publishes a TMK reminder under the entity name "tmk.notification.v1", so the topic name differs
 * from the class name.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.TMKs;

[EntityName("tmk.notification.v1")]
public class TMKRemindedEvent
{
    /// <summary>
    /// Only TMKId is init-only. The other properties stay settable after construction.
    /// </summary>
    public Guid TMKId { get; init; }
    public string Doctor { get; set; }
    public string PatientName { get; set; }
    public string ConnectionCode { get; set; }
    public string TypeTMK { get; set; }
    public TimeOnly StartTime { get; set; }
    public TimeOnly EndTime { get; set; }
    public DateOnly StartDate { get; set; }
}
