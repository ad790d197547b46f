/*
 * Checks that each contract event published through MassTransit's in-memory test harness is
 * consumed on its expected destination name and arrives as a separate but equivalent object.
 * Arrives runs a fresh harness for each event with a no-op Sink<T> consumer, and the two facts
 * call it once per application and TMK event.
 */
using Galvinor.CalendarHall.Contracts.Applications;
using Galvinor.CalendarHall.Contracts.TMKs;
using MassTransit;
using MassTransit.Testing;
using Xunit;

namespace Galvinor.CalendarHall.Contracts.Tests;

/// <summary>
/// Discards every message; it exists only so the harness has a consumer of T whose consumed
/// messages it records.
/// </summary>
public class Sink<T> : IConsumer<T> where T : class
{
    public Task Consume(ConsumeContext<T> context) => Task.CompletedTask;
}

public class EventTests
{
    static readonly Guid Id = Guid.NewGuid();
    static readonly DateOnly Day = new(2026, 12, 14);
    static readonly TimeOnly Start = new(9, 30), End = new(11, 15);

    static async Task Arrives<T>(T sent, string topic) where T : class
    {
        // A new harness per call keeps messages from earlier calls out of Consumed.
        var harness = new InMemoryTestHarness();
        // The consumer must be registered before Start so that it joins the bus.
        var consumer = harness.Consumer<Sink<T>>();
        await harness.Start();
        try
        {
            await harness.Bus.Publish(sent);
            // First throws if no message of type T was recorded.
            var received = consumer.Consumed.Select<T>().First().Context;
            // For example, a path of "/tmk.created.v1" trims to "tmk.created.v1".
            Assert.Equal(topic, received.DestinationAddress!.AbsolutePath.Trim('/'));
            // A different instance shows the message went through the transport rather than being
            // passed by reference.
            Assert.NotSame(sent, received.Message);
            // With strict set, any member the received message has that the sent one lacks also
            // fails the test.
            Assert.Equivalent(sent, received.Message, strict: true);
        }
        finally
        {
            // Stopping in finally means a failed assertion still shuts the harness down.
            await harness.Stop();
        }
    }

    [Fact]
    public async Task ApplicationEventsArriveIntactOnTheirTopics()
    {
        await Arrives(new ApplicationCreatedEvent { ApplicationId = Id, Name = "Choir", IsRecurring = true, StartTime = Start, EndTime = End, StartDate = Day }, "application.created.v1");
        await Arrives(new ApplicationUpdatedEvent { ApplicationId = Id, Name = "Choir", CreatorId = Id }, "application.updated.v1");
        await Arrives(new ApplicationApprovedEvent { ApplicationId = Id, Name = "Choir", CreatorId = Id }, "application.approved.v1");
        await Arrives(new ApplicationRejectedEvent { ApplicationId = Id, Name = "Choir", CreatorId = Id }, "application.rejected.v1");
        await Arrives(new ApplicationOccurenceDeletedEvent { Name = "Choir", Date = Day, CreatorId = Id }, "application.occurence.deleted.v1");
        await Arrives(new ApplicationRemindedEvent { ApplicationId = Id, Name = "Choir", Hall = "Blue", StartTime = Start, EndTime = End, StartDate = Day }, "application.reminded.v1");
        // This event's expected destination is a message URN rather than a versioned topic name.
        await Arrives(new ApplicationDeletedEvent { Name = "Choir", CreatorId = Id }, "urn:message:Galvinor.CalendarHall.Contracts.Applications:ApplicationDeletedEvent");
    }

    [Fact]
    public async Task TMKEventsArriveIntactOnTheirTopics()
    {
        await Arrives(new TMKCreatedEvent { TMKId = Id, Doctor = "Dr Lind", PatientName = "Ada", ConnectionCode = "X7", TypeTMK = "video", StartTime = Start, EndTime = End, StartDate = Day }, "tmk.created.v1");
        await Arrives(new TMKUpdatedEvent { TMKId = Id, Doctor = "Dr Lind", PatientName = "Ada", ConnectionCode = "X7", TypeTMK = "video", StartTime = Start, EndTime = End, StartDate = Day }, "tmk.updated.v1");
        await Arrives(new TMKDeletedEvent { Doctor = "Dr Lind", PatientName = "Ada", ConnectionCode = "X7", TypeTMK = "video", StartTime = Start, EndTime = End, StartDate = Day }, "tmk.deleted.v1");
        // The reminded TMK event is expected on a notification topic, not a reminded one.
        await Arrives(new TMKRemindedEvent { TMKId = Id, Doctor = "Dr Lind", PatientName = "Ada", ConnectionCode = "X7", TypeTMK = "video", StartTime = Start, EndTime = End, StartDate = Day }, "tmk.notification.v1");
    }
}
