/*
 * MassTransit publishes this contract under the entity name "tmk.created.v1" for a newly created
 * TMK.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.TMKs;

[EntityName("tmk.created.v1")]
public record TMKCreatedEvent
{
    public Guid TMKId { get; init; }
    public string Doctor { get; set; }
    public string PatientName { get; set; }
    public string ConnectionCode { get; set; }
    public string TypeTMK { get; set; }
    /// <summary>
    /// The times are TimeOnly and StartDate is DateOnly, so together they describe a time range on
    /// one date.
    /// </summary>
    public TimeOnly StartTime { get; set; }
    public TimeOnly EndTime { get; set; }
    public DateOnly StartDate { get; set; }
}
