/*
 * Carries no TMKId, so the deleted TMK is described by its doctor, patient, code, type and
 * schedule. All properties are init-only.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.TMKs;

[EntityName("tmk.deleted.v1")]
public class TMKDeletedEvent
{
    public string Doctor { get; init; }
    public string PatientName { get; init; }
    public string ConnectionCode { get; init; }
    public string TypeTMK { get; init; }
    public TimeOnly StartTime { get; init; }
    public TimeOnly EndTime { get; init; }
    public DateOnly StartDate { get; init; }
}
