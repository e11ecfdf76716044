/*
 * Checks how PlannerEventRsvpMessageBuilder turns an RSVP result into a title, a body and an error
 * count. The results are built from JSON, and the localisation store is taken back out of the
 * app's container.
 */
using Newtonsoft.Json;
using Xunit;
using ZendaLio.Portable;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Planner;

namespace ZendaLio.Tests
{
    public class PlannerRsvpMessageTests
    {
        /// <summary>
        /// Wraps a deserialised response in a result whose success flag is set apart from the JSON,
        /// so a test can pair a successful result with blocking reasons.
        /// </summary>
        private static ToolkitResult<PlannerEventRsvpResponse> Reply(bool succeeded, string json) =>
            new ToolkitResult<PlannerEventRsvpResponse>(succeeded) { Result = JsonConvert.DeserializeObject<PlannerEventRsvpResponse>(json) };

        [Fact]
        public void ReplyIsSummarisedFromItsStatusAndBlockingReasons()
        {
            var builder = new MvvmContainerBuilder();
            builder.RegisterSingleton<ILocalisationStore>(new LocalisationStore());
            builder.Build();
            var messages = new PlannerEventRsvpMessageBuilder(Container.Instance.Retrieve<ILocalisationStore>());

            // A successful result counts no errors, even with an EventClosed reason in its
            // response.
            var accepted = messages.GetMessageForResponse(Reply(true, "{ attendingStatus: 'Attending', eventStatus: { canAttendReasons: [ { canAttendStatus: 'EventClosed' } ] } }"));
            Assert.Equal(0, accepted.ErrorCount);
            Assert.Equal("Response received", accepted.Title);
            Assert.Equal("You are now attending", accepted.Body);

            // A failed result with one OK reason and one blocking reason counts one error, and
            // that single reason's text is the whole body, without a bullet.
            var one = messages.GetMessageForResponse(Reply(false, "{ eventStatus: { canAttendReasons: [ { canAttendStatus: 'OK' }, { canAttendStatus: 'EventClosed' } ] } }"));
            Assert.Equal(1, one.ErrorCount);
            Assert.Equal("This event is closed to responses.", one.Body);

            // Two blocking reasons give two errors and the Error title. The body has one bulleted
            // line per reason, in response order, joined by Environment.NewLine.
            var two = messages.GetMessageForResponse(Reply(false, "{ eventStatus: { canAttendReasons: [ { canAttendStatus: 'EventClosed' }, { canAttendStatus: 'EventCancelled' } ] } }"));
            Assert.Equal(2, two.ErrorCount);
            Assert.Equal("Error", two.Title);
            Assert.Equal(" • This event is closed to responses." + System.Environment.NewLine + " • This event has been cancelled.", two.Body);
        }
    }
}
