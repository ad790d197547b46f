/*
 * A record whose properties are all init-only, so it cannot be changed after creation. It has the
 * same fields as the created event.
 */
using MassTransit;

namespace Galvinor.CalendarHall.Contracts.TMKs
{
    [EntityName("tmk.updated.v1")]
    public record TMKUpdatedEvent
    {
        /// <summary>
        /// TMKId identifies which TMK the other fields update.
        /// </summary>
        public Guid TMKId { get; init; }
        public string Doctor { get; init; }
        public string PatientName { get; init; }
        public string ConnectionCode { get; init; }
        public string TypeTMK { get; init; }
        public TimeOnly StartTime { get; init; }
        public TimeOnly EndTime { get; init; }
        public DateOnly StartDate { get; init; }
    }
}
