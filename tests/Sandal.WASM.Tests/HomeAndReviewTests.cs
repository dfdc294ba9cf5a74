/*
 * The home page and the review survey are driven through bUnit, and the results are checked in the
 * stub server's in-memory store. That store is reached through the fixture that xUnit injects into
 * every class of the "stub" collection. The extern alias lets the tests name the stub's types, and
 * the store lives for the whole run, so checks look for their own values rather than counting
 * entries.
 */
extern alias stub;
using System;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Sandal.WASM.Pages;
using Xunit;
using static Sandal.WASM.Tests.StubServerFixture;
using Index = Sandal.WASM.Pages.Index;

namespace Sandal.WASM.Tests
{
    /// <summary>
    /// Jobs 1 to 3: the home page and the review survey against the stub server.
    /// </summary>
    [Collection("stub")]
    public class HomeAndReviewTests
    {
        /// <summary>
        /// The fixture shared by the collection. Its Store is the server state these tests read
        /// back.
        /// </summary>
        private readonly StubServerFixture _stub;

        public HomeAndReviewTests(StubServerFixture stub)
        {
            _stub = stub;
        }

        [Fact]
        public async Task CreateATrip()
        {
            using var page = NewPage();
            var cut = page.Render<Index>();
            cut.Find(".home-wrap button").Click();
            // The trip name field is found by its length limit of 13.
            cut.Find("input[maxlength='13']").Change("Jeju");
            cut.Find(".trip-date-start .select-date").Click();
            // Days are picked from the month the picker shows. That is why the expected dates
            // below are built from the current month.
            PickDay(cut, "15");
            cut.Find(".trip-date-end .select-date").Click();
            PickDay(cut, "17");
            await ClickText(cut, "button", "다음");
            // The trip id is the link text with its fixed prefix removed. It is used both for the
            // clipboard check and as the key into the store.
            string id = cut.Find(".trip-link").TextContent.Replace("tripboard.example/trip/", "");

            // bUnit throws MissingEventHandlerException when a click is raised on an element with
            // no click handler. This line therefore asserts that the disabled button does nothing.
            Assert.Throws<MissingEventHandlerException>(() => cut.Find("#btn-disabled").Click());
            await ClickText(cut, "button", "URL복사");
            Assert.Equal("tripboard.example/trip/" + id, page.JSInterop.VerifyInvoke("navigator.clipboard.writeText").Arguments.Single());
            cut.Find(".btn-wrap button").Click();

            var navigation = page.Services.GetRequiredService<NavigationManager>();
            // Navigation to the trip page can come after awaited work, so the address is polled.
            Eventually(() => Assert.EndsWith("Trip/" + id, navigation.Uri));
            var trip = _stub.Store.Trips[id];
            var month = DateTime.Today;
            Assert.Equal("Jeju", trip.Name);
            // Dates are stored as zero-padded year-month-day text. For example, picking 15 and 17
            // gives the 15th and 17th of the current month.
            Assert.Equal(new DateTime(month.Year, month.Month, 15).ToString("yyyy-MM-dd"), trip.StartDate);
            Assert.Equal(new DateTime(month.Year, month.Month, 17).ToString("yyyy-MM-dd"), trip.EndDate);
        }

        private static void PickDay(IRenderedComponent<Index> cut, string day)
        {
            // The day buttons appear only after the picker renders. First then throws if no button
            // has exactly that text.
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".datepicker-date")));
            cut.FindAll(".datepicker-date").First(b => b.TextContent == day).Click();
        }

        [Fact]
        public void SendAnOpinion()
        {
            using var page = NewPage();
            var cut = page.Render<Index>();
            cut.FindAll(".home-email-wrap input")[0].Change("Bo");
            cut.FindAll(".home-email-wrap input")[1].Change("bo@example.com");
            cut.Find(".home-email-wrap textarea").Change("Nice");
            cut.Find(".home-email-wrap button").Click();

            // Nothing renders when the server receives the opinion, so the store's queue is
            // polled. The queue keeps every opinion of the run, so Contains is used rather than a
            // count.
            Eventually(() => Assert.Contains(_stub.Store.Opinions, m => m.Customer == "Bo" && m.Email == "bo@example.com" && m.Message == "Nice"));
            // After sending, every input of the form is expected to have no value.
            Assert.All(cut.FindAll(".home-email-wrap input"), i => Assert.True(string.IsNullOrEmpty(i.GetAttribute("value"))));
        }

        [Fact]
        public async Task SendAReview()
        {
            using var page = NewPage();
            var cut = page.Render<Review>();
            cut.Find("#gender-woman").Click();
            cut.Find("#age-30").Click();
            cut.Find("#count-2").Click();
            cut.Find("#planning-5").Click();
            cut.Find("#communication-4").Click();
            cut.Find("textarea").Change("Good");
            cut.Find("input[type=text]").Change("me@example.com");
            await ClickText(cut, "button", "보내기");

            Eventually(() => Assert.Contains(_stub.Store.Reviews, m => m.Email == "me@example.com"));
            // Single relies on no other test of the run posting this email.
            var review = _stub.Store.Reviews.Single(m => m.Email == "me@example.com");
            // Some stored codes differ from the option ids: "#gender-woman" is stored as 2,
            // "#age-30" as 3, and "#count-2" as a Type of 2. The planning and communication picks
            // keep their values, 5 and 4.
            Assert.Equal(new[] { 2, 3, 2, 5, 4 }, new[] { review.Gender, review.Age, review.Type, review.Plan, review.Communication });
            Assert.Equal("Good", review.Message);
        }
    }
}
