/*
 * Starts an in-memory MassTransit bus with one receive endpoint that has a printing consumer for
 * each of the eleven contract events, then publishes one instance of each event. Printer<T> writes
 * each message's destination name and JSON and signals the countdown held by the static Printer.
 * The program waits until all eleven signals arrive, and exits with 0 if they do within thirty
 * seconds or 1 otherwise.
 */
using System.Text.Json;
using Galvinor.CalendarHall.Contracts.Applications;
using Galvinor.CalendarHall.Contracts.TMKs;
using MassTransit;

// The in-memory transport stands in for the message broker that the services share.
var bus = Bus.Factory.CreateUsingInMemory(cfg => cfg.ReceiveEndpoint("calendar-hall", e =>
{
    // Each event type needs its own closed Printer<T> registration. If a published type has no
    // registered consumer, it never signals the countdown, so the wait below times out.
    e.Consumer<Printer<ApplicationCreatedEvent>>();
    e.Consumer<Printer<ApplicationUpdatedEvent>>();
    e.Consumer<Printer<ApplicationApprovedEvent>>();
    e.Consumer<Printer<ApplicationRejectedEvent>>();
    e.Consumer<Printer<ApplicationDeletedEvent>>();
    e.Consumer<Printer<ApplicationOccurenceDeletedEvent>>();
    e.Consumer<Printer<ApplicationRemindedEvent>>();
    e.Consumer<Printer<TMKCreatedEvent>>();
    e.Consumer<Printer<TMKUpdatedEvent>>();
    e.Consumer<Printer<TMKDeletedEvent>>();
    e.Consumer<Printer<TMKRemindedEvent>>();
}));
// Start the bus so the receive endpoint is up before anything is published.
await bus.StartAsync();

// These identifiers are shared across the publishes below, so the created, updated, approved and
// reminded events refer to the same application.
var applicationId = Guid.NewGuid();
var creatorId = Guid.NewGuid();
var tmkId = Guid.NewGuid();
var date = new DateOnly(2026, 12, 21);
var (start, end) = (new TimeOnly(18, 0), new TimeOnly(20, 0));

await bus.Publish(new ApplicationCreatedEvent { ApplicationId = applicationId, Name = "Choir rehearsal", IsRecurring = true, StartTime = start, EndTime = end, StartDate = date });
await bus.Publish(new ApplicationUpdatedEvent { ApplicationId = applicationId, Name = "Choir rehearsal", CreatorId = creatorId });
await bus.Publish(new ApplicationApprovedEvent { ApplicationId = applicationId, Name = "Choir rehearsal", CreatorId = creatorId });
// A fresh identifier makes this rejection concern a different application from the one created
// above.
await bus.Publish(new ApplicationRejectedEvent { ApplicationId = Guid.NewGuid(), Name = "Chess club", CreatorId = creatorId });
// The deleted occurrence falls seven days after the application's start date.
await bus.Publish(new ApplicationOccurenceDeletedEvent { Name = "Choir rehearsal", Date = date.AddDays(7), CreatorId = creatorId });
await bus.Publish(new ApplicationRemindedEvent { ApplicationId = applicationId, Name = "Choir rehearsal", Hall = "Great Hall", StartTime = start, EndTime = end, StartDate = date });
await bus.Publish(new ApplicationDeletedEvent { Name = "Choir rehearsal", CreatorId = creatorId });
await bus.Publish(new TMKCreatedEvent { TMKId = tmkId, Doctor = "Dr. Maria Lind", PatientName = "Jonas Berg", ConnectionCode = "TMK-4821", TypeTMK = "Cardiology", StartTime = new(10, 30), EndTime = new(11, 0), StartDate = date });
await bus.Publish(new TMKUpdatedEvent { TMKId = tmkId, Doctor = "Dr. Maria Lind", PatientName = "Jonas Berg", ConnectionCode = "TMK-4821", TypeTMK = "Cardiology", StartTime = new(11, 0), EndTime = new(11, 30), StartDate = date });
await bus.Publish(new TMKRemindedEvent { TMKId = tmkId, Doctor = "Dr. Maria Lind", PatientName = "Jonas Berg", ConnectionCode = "TMK-4821", TypeTMK = "Cardiology", StartTime = new(11, 0), EndTime = new(11, 30), StartDate = date });
await bus.Publish(new TMKDeletedEvent { Doctor = "Dr. Maria Lind", PatientName = "Jonas Berg", ConnectionCode = "TMK-4821", TypeTMK = "Cardiology", StartTime = new(11, 0), EndTime = new(11, 30), StartDate = date });

// Wait returns true only after Signal has been called eleven times, once per published event. It
// returns false if thirty seconds pass first.
var received = Printer.Received.Wait(TimeSpan.FromSeconds(30));
await bus.StopAsync();
// The exit code reports whether every event was consumed in time.
return received ? 0 : 1;

static class Printer
{
    /// <summary>
    /// The initial count of 11 must match both the number of consumer registrations and the number
    /// of publishes. A twelfth Signal would throw, and a shortfall leaves Wait to time out.
    /// </summary>
    public static readonly CountdownEvent Received = new(11);
}

class Printer<T> : IConsumer<T> where T : class
{
    public Task Consume(ConsumeContext<T> context)
    {
        // Trim removes the slashes around the path so only the destination name prints. A null
        // address prints as an empty name.
        Console.WriteLine($"{context.DestinationAddress?.AbsolutePath.Trim('/')}: {JsonSerializer.Serialize(context.Message)}");
        // Signal after printing, so a completed wait means every line has been written.
        Printer.Received.Signal();
        return Task.CompletedTask;
    }
}
