/*
 * Carries the name and creator of a deleted application, with no MassTransit entity-name
 * attribute.
 */
namespace Galvinor.CalendarHall.Contracts.Applications
{
    public class ApplicationDeletedEvent
    {
        public string Name { get; set; }
        public Guid CreatorId { get; set; }
    }
}
