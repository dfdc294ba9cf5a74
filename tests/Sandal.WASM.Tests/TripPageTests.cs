/*
 * The trip page is driven with one or two bUnit contexts against the stub server. Each context
 * registers its own singletons and so acts as a separate visitor. A change made on one page is
 * awaited on the other with WaitForAssertion, bounded by the fixture's Wait. Each test creates a
 * fresh trip, so streams and stored data of different tests do not meet, even though the stub's
 * store lasts for the whole run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Sandal.WASM.Components;
using Sandal.WASM.Pages;
using Xunit;
using static Sandal.WASM.Tests.StubServerFixture;

namespace Sandal.WASM.Tests
{
    /// <summary>
    /// Jobs 4 to 12 on the trip page, each page a visitor of its own, against the stub server.
    /// </summary>
    [Collection("stub")]
    public class TripPageTests
    {
        /// <summary>
        /// The fixed first day of every trip. Trips span from this day up to two days after it.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2027, 1, 10);
        private readonly StubServerFixture _stub;

        public TripPageTests(StubServerFixture stub) => _stub = stub;

        /// <summary>
        /// The names of the itineraries shown for the selected day, in display order.
        /// </summary>
        private static string[] Items(IRenderedComponent<Trip> cut) => cut.FindAll(".item-name").Select(e => e.TextContent).ToArray();

        /// <summary>
        /// Two visitors on the trip, once the first has seen the second join.
        /// </summary>
        private static (IRenderedComponent<Trip>, IRenderedComponent<Trip>) OpenBoth(BunitContext a, BunitContext b, string id)
        {
            var pa = OpenTrip(a, id);
            var pb = OpenTrip(b, id);
            // Only page a is waited on: it shows exactly one friend once b's arrival has reached
            // it.
            pa.WaitForAssertion(() => Assert.Single(pa.FindAll(".user-friends .user-label")), Wait);
            return (pa, pb);
        }

        private static async Task AddItinerary(IRenderedComponent<Trip> cut, string name)
        {
            // The add button opens the name input, and #save stores the item. Waiting for the name
            // to appear makes sure the round trip has finished before the next step.
            await cut.Find("button.add-item").ClickAsync(new());
            cut.Find("input[name=itiname]").Change(name);
            await cut.Find("#save").ClickAsync(new());
            cut.WaitForAssertion(() => Assert.Contains(name, Items(cut)), Wait);
        }

        [Fact]
        public async Task JoinShowsTheTripAndTheMembers()
        {
            string id = await CreateTrip("Jeju", Start, Start.AddDays(2));
            using var a = NewPage();
            using var b = NewPage();
            var (pa, pb) = OpenBoth(a, b, id);

            Assert.Equal(pb.Find(".me .user-label").TextContent, pa.Find(".user-friends .user-label").TextContent);
            Assert.Equal(pa.Find(".me .user-label").TextContent, pb.Find(".user-friends .user-label").TextContent);
            Assert.Equal("Jeju", pb.Find(".trip-title .trip-name").TextContent);
            // Dates are shown with dots and no zero padding. There is one tab per day, so a span
            // of start plus two days gives three tabs, 1/10 to 1/12.
            Assert.Equal("2027.1.10 2027.1.12", string.Join(" ", pb.FindAll(".period-date").Select(e => e.TextContent)));
            Assert.Equal(new[] { "1/10", "1/11", "1/12" }, pb.FindAll(".trip-date-item button").Select(e => e.TextContent));
        }

        [Fact]
        public async Task RenameTheTrip()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            using var b = NewPage();
            var (pa, pb) = OpenBoth(a, b, id);

            // The icon beside the title opens the rename input.
            await pa.Find(".trip-title img").ClickAsync(new());
            await pa.Find("input[name=tripname]").ChangeAsync("Busan");
            await pa.Find(".trip-title-input button").ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Equal("Busan", pb.Find(".trip-title .trip-name").TextContent), Wait);
            // Renaming must leave the member list on the other page unchanged.
            Assert.Equal(pa.Find(".me .user-label").TextContent, pb.Find(".user-friends .user-label").TextContent);
            // The page that renamed the trip must also show the new name.
            pa.WaitForAssertion(() => Assert.Equal("Busan", pa.Find(".trip-title .trip-name").TextContent), Wait);
        }

        [Fact]
        public async Task ChangeThePeriodMovesALaterItineraryToTheNewEnd()
        {
            string id = await CreateTrip("Jeju", Start, Start.AddDays(2));
            using var a = NewPage();
            var pa = OpenTrip(a, id);
            // The third day (index 2) is selected before adding, so "Late" belongs to the last
            // day.
            await pa.FindAll(".trip-date-item button")[2].ClickAsync(new());
            await AddItinerary(pa, "Late");

            await pa.Find("button[name=period]").ClickAsync(new());
            pa.WaitForAssertion(() => Assert.NotEmpty(pa.FindAll(".datepicker-date")));
            // Cancel closes the picker without changing the period, and the picker is then opened
            // again.
            await ClickText(pa, "button", "취소");
            Assert.Empty(pa.FindAll(".datepicker-date"));
            await pa.Find("button[name=period]").ClickAsync(new());
            pa.WaitForAssertion(() => Assert.NotEmpty(pa.FindAll(".datepicker-date")));
            // The second button switches to the end date, and 11 is chosen, which cuts the period
            // from three days to two.
            await pa.FindAll(".selected-date-wrap button")[1].ClickAsync(new());
            await ClickText(pa, ".datepicker-date", "11");
            await ClickText(pa, "button", "완료");

            // Two tabs remain and the first day is selected. "Late", whose day fell outside the
            // new period, must now be listed on the new last day.
            pa.WaitForAssertion(() => Assert.Equal(2, pa.FindAll(".trip-date-item").Count), Wait);
            Assert.Equal("1/10", pa.Find("#selected").TextContent);
            Assert.Empty(Items(pa));
            await pa.FindAll(".trip-date-item button")[1].ClickAsync(new());
            Assert.Equal(new[] { "Late" }, Items(pa));
        }

        [Fact]
        public async Task ChangeMyName()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            using var b = NewPage();
            var (pa, pb) = OpenBoth(a, b, id);

            // The visitor's own name button opens the name dialog.
            await pa.Find("button.me").ClickAsync(new());
            await pa.Find("input[name=myname]").ChangeAsync("Alice");
            await ClickText(pa, ".change-name-btn-wrap button", "완료");
            pa.WaitForAssertion(() => Assert.Equal("Alice", pa.Find(".me .user-label").TextContent), Wait);
            pb.WaitForAssertion(() => Assert.Equal(new[] { "Alice" }, pb.FindAll(".user-friends .user-label").Select(e => e.TextContent)), Wait);
            // After the rename, a must not list itself among its friends.
            Assert.DoesNotContain("Alice", pa.FindAll(".user-friends .user-label").Select(e => e.TextContent));
        }

        [Fact]
        public async Task ShareTheLink()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            var pa = OpenTrip(a, id);
            await pa.Find("button[name=share]").ClickAsync(new());
            await pa.Find(".link-input-wrap button").ClickAsync(new());

            // The copied text is the share link followed by the trip id. #copied is expected to
            // appear after copying.
            Assert.Equal("tripshare.example/trip/" + id, a.JSInterop.VerifyInvoke("navigator.clipboard.writeText").Arguments.Single());
            Assert.NotNull(pa.Find("#copied"));
        }

        [Fact]
        public async Task PickADayShowsItsItinerariesOnly()
        {
            string id = await CreateTrip("Jeju", Start, Start.AddDays(1));
            using var a = NewPage();
            var pa = OpenTrip(a, id);
            await AddItinerary(pa, "First");
            // Switching day empties the list, and the next item added goes to the day now
            // selected.
            await pa.FindAll(".trip-date-item button")[1].ClickAsync(new());
            Assert.Empty(Items(pa));
            await AddItinerary(pa, "Second");

            Assert.Equal(new[] { "Second" }, Items(pa));
            await pa.FindAll(".trip-date-item button")[0].ClickAsync(new());
            Assert.Equal(new[] { "First" }, Items(pa));
        }

        [Fact]
        public async Task AddAnItineraryWithSaveAndWithEnter()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            // OnTripEnter is static on TripList. It is awaited once before any page exists and
            // must finish without throwing.
            await TripList.OnTripEnter();
            using var a = NewPage();
            var pa = OpenTrip(a, id);
            await AddItinerary(pa, "Museum");
            await pa.Find("button.add-item").ClickAsync(new());
            await pa.Find("input[name=itiname]").ChangeAsync("Beach");
            // The page is expected to register an Enter key handler through JS. The key press is
            // then played by invoking OnTripEnter on the renderer's dispatcher.
            Assert.NotEmpty(a.JSInterop.Invocations["EnterKeyHandler"]);
            await pa.InvokeAsync(TripList.OnTripEnter);

            pa.WaitForAssertion(() => Assert.Equal(new[] { "Museum", "Beach" }, Items(pa)), Wait);
            // A third page opened later must load both items from the server, in the same order.
            using var b = NewPage();
            var pb = OpenTrip(b, id);
            pb.WaitForAssertion(() => Assert.Equal(new[] { "Museum", "Beach" }, Items(pb)), Wait);
        }

        [Fact]
        public async Task EditAnItineraryInTheDialog()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            using var b = NewPage();
            var (pa, pb) = OpenBoth(a, b, id);
            await AddItinerary(pa, "Museum");
            await AddItinerary(pa, "Beach");
            string me = pa.Find(".me .user-label").TextContent;

            // Opening the edit dialog marks the item on b's page with a's name while a edits it.
            await pa.FindAll(".itinerary-btn-more")[0].ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Equal(me, pb.Find(".itinerary-edit-username-wrap").TextContent), Wait);
            pa.WaitForAssertion(() => Assert.NotEmpty(pa.FindAll(".modal-wrap")), Wait);
            Assert.Equal("Museum", pa.Find(".modal-first-name input").GetAttribute("value"));
            await pa.Find(".modal-first-name input").ChangeAsync("Museum2");
            await pa.Find(".edit-item-save-btn").ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Equal(new[] { "Museum2", "Beach" }, Items(pb)), Wait);
            pa.WaitForAssertion(() => Assert.Equal(new[] { "Museum2", "Beach" }, Items(pa)), Wait);
            // Saving removes the editing mark on b's page.
            Assert.Empty(pb.FindAll(".itinerary-edit-username-wrap"));

            await pa.FindAll(".itinerary-btn-more")[1].ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Single(pb.FindAll(".itinerary-edit-username-wrap")), Wait);
            pa.WaitForAssertion(() => Assert.NotEmpty(pa.FindAll(".modal-wrap")), Wait);
            // Closing the dialog with the header icon button also removes the mark, without
            // saving.
            await pa.Find(".modal-header .btn-only-icon").ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Empty(pb.FindAll(".itinerary-edit-username-wrap")), Wait);
            Assert.Empty(pa.FindAll(".modal-wrap"));

            await pa.Find("button.add-item").ClickAsync(new());
            // The transit button opens the travel dialog. Flight is the default mode, shown with
            // an airplane icon.
            await pa.Find(".input-button.transit").ClickAsync(new());
            Assert.Equal("em em-airplane", pa.Find("#modal-airplane .icon-select-wrap i").ClassName);
            Assert.True(pa.Find("#r-flight").HasAttribute("checked"));
            await pa.Find("#r-train").ClickAsync(new());
            await pa.Find(".icon-select-wrap .item-wrap").ClickAsync(new());
            // The class of the twelfth icon (index 11) is read before choosing it, so it can be
            // compared after reopening.
            string icon = pa.FindAll(".icon-set i")[11].ClassName;
            await pa.FindAll(".icon-set")[11].ClickAsync(new());
            await pa.Find(".modal-first-name input").ChangeAsync("Ferry");
            await pa.Find(".edit-item-save-btn").ClickAsync(new());
            pa.WaitForAssertion(() => Assert.Contains("Ferry", Items(pa)), Wait);

            await pa.FindAll(".itinerary-btn-more")[2].ClickAsync(new());
            pa.WaitForAssertion(() => Assert.NotEmpty(pa.FindAll(".modal-wrap")), Wait);
            // Reopening the new item, the third in the list, must show the chosen icon and train
            // mode, which proves both were stored.
            Assert.Equal(icon, pa.Find("#modal-train .icon-select-wrap i").ClassName);
            Assert.True(pa.Find("#r-train").HasAttribute("checked"));
            Assert.False(pa.Find("#r-flight").HasAttribute("checked"));
        }

        [Fact]
        public async Task ReorderAndDeleteItineraries()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            using var b = NewPage();
            var (pa, pb) = OpenBoth(a, b, id);
            foreach (var name in new[] { "One", "Two", "Three" }) await AddItinerary(pa, name);
            await pa.Find("#edit-btn-normal").ClickAsync(new());

            // Moving Two to the zone just before itself keeps the order. Moving Three to zone 0
            // then gives Three, One, Two on both pages.
            await pa.FindAll(".itinerary-container")[1].DragStartAsync(new());
            await pa.FindAll(".dragzone")[1].DragEnterAsync(new());
            await pa.FindAll(".dragzone")[1].DropAsync(new());
            await pa.FindAll(".itinerary-container")[2].DragStartAsync(new());
            await pa.FindAll(".dragzone")[0].DragEnterAsync(new());
            await pa.FindAll(".dragzone")[0].DropAsync(new());
            pb.WaitForAssertion(() => Assert.Equal(new[] { "Three", "One", "Two" }, Items(pb)), Wait);
            pa.WaitForAssertion(() => Assert.Equal(new[] { "Three", "One", "Two" }, Items(pa)), Wait);

            // Deleting the second shown item, One, must reach b.
            await pa.FindAll(".itinerary-btn-delete")[1].ClickAsync(new());
            pb.WaitForAssertion(() => Assert.Equal(new[] { "Three", "Two" }, Items(pb)), Wait);
        }

        [Fact]
        public async Task LeavingThePageClosesItsStreams()
        {
            string id = await CreateTrip("Jeju", Start, Start);
            using var a = NewPage();
            OpenTrip(a, id);
            // Opening the page registers one chat stream and one trip stream for this trip on the
            // server. The chat stream can open after the first render, so it is polled.
            Eventually(() => Assert.Single(_stub.Store.ChatStreams[id]));
            Assert.Single(_stub.Store.TripStreams[id]);

            // Disposing the page's components must close both streams. The store keeps each trip's
            // list after the last stream is removed, so the lists are checked for being empty
            // rather than for being absent.
            await a.DisposeComponentsAsync();
            Eventually(() => Assert.Empty(_stub.Store.TripStreams[id]));
            Eventually(() => Assert.Empty(_stub.Store.ChatStreams[id]));
        }
    }
}
