/*
 * Tests of rules that need no server. Providers are built directly, and components are rendered in
 * a bare BunitContext. The class is not in the "stub" collection, so it runs without the fixture.
 * Covered are the chat bubble types, conversion between client and wire models in both directions,
 * replacing users, the date picker's month grid and limits, and drag reordering in the itinerary
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Components;
using Sandal.WASM.Components;
using Sandal.WASM.Models;
using Sandal.WASM.Providers;
using Xunit;

namespace Sandal.WASM.Tests
{
    /// <summary>
    /// The rules that the jobs rest on and that need no server.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Every message is for trip "t1" at the same time, so only the sender differs between
        /// calls. The minute part gives the "09:05" checked below.
        /// </summary>
        private static ChatMessage Message(string userId, string userName) => new ChatMessage
        {
            TripId = "t1", UserId = userId, UserName = userName, UserIcon = "em-bear",
            Message = "hi", UpdateTime = new DateTime(2027, 1, 10, 9, 5, 0).ToString()
        };

        [Fact]
        public void ChatProviderSetsBubbleTypesFromThePreviousSender()
        {
            var provider = new ChatProvider();
            // The third argument is the viewer's id, u1. A single message from another sender is
            // typed "first-type".
            provider.InsertChat(Message("u2", "Bo"), "t1", "u1");
            Assert.Equal("first-type", provider.GetMessages("t1").Single().type);

            // Expected result after three messages from u2 and two from the viewer u1: the first
            // message is retyped from "first-type" to "second-type", and the middle u2 message is
            // "fourth-type". The last u2 message before the sender changes is "third-type", and
            // the viewer's two messages are "fifth-type" and "sixth-type". Earlier entries can
            // therefore change when later ones arrive.
            provider.InsertChat(Message("u2", "Bo"), "t1", "u1");
            provider.InsertChat(Message("u2", "Bo"), "t1", "u1");
            provider.InsertChat(Message("u1", "Me"), "t1", "u1");
            provider.InsertChat(Message("u1", "Me"), "t1", "u1");

            var messages = provider.GetMessages("t1");
            Assert.Equal(new[] { "second-type", "fourth-type", "third-type", "fifth-type", "sixth-type" }, messages.Select(m => m.type));
            Assert.Equal("#C1694F", messages[0].color);
            Assert.Equal("09:05", messages[0].time);
            // A trip with no messages gives an empty list, not null.
            Assert.Empty(provider.GetMessages("t2"));
        }

        [Fact]
        public void SandalConvertReadsNoTimeAndBuildsTheUpdateList()
        {
            // Both times are midnight, which the conversion must read as no time set.
            var obj = new ObjItinerary
            {
                Id = Guid.NewGuid().ToString(), Type = "basic", Name = "Museum", Date = "2027-01-10", SubDate = "2027-01-10",
                StartTime = "00:00:00", EndTime = "00:00:00", Status = "x"
            };
            ClientItinerary none = SandalConvert.ConvertItinerary(obj);
            Assert.True(none.NeedTime);
            // The status "x" is expected to come back as empty text.
            Assert.Equal("", none.Status);
            obj.StartTime = "09:30:00";
            ClientItinerary timed = SandalConvert.ConvertItinerary(obj);
            Assert.False(timed.NeedTime);
            // Converting back must give the time and the date in the same text formats, and Icon
            // stays null because none was set.
            Assert.Equal("09:30:00", SandalConvert.ConvertItinerary(timed).StartTime);
            Assert.Equal("2027-01-10", SandalConvert.ConvertItinerary(timed).Date);
            Assert.Null(SandalConvert.ConvertItinerary(timed).Icon);

            timed.Status = "editing";
            // The update entry is the itinerary id, a colour and a name joined by slashes. Only
            // the itinerary marked "editing" should appear in the trip's Update list.
            timed.UpdateUser = timed.Id + "/#C1694F/Bo";
            var trip = new ClientTrip
            {
                Id = Guid.NewGuid(), Name = "Jeju", StartDate = new DateTime(2027, 1, 10), EndDate = new DateTime(2027, 1, 11),
                Days = new List<ClientDay>
                {
                    new ClientDay { Itineraries = new List<ClientItinerary> { none } },
                    new ClientDay { Itineraries = new List<ClientItinerary> { timed } }
                },
                Users = new List<ClientUser> { new ClientUser(Guid.NewGuid(), "Bo", 1) }
            };
            ObjTrip converted = SandalConvert.ConvertTrip(trip);
            // Itinerary ids are flattened across days in day order: first day first, then the
            // second.
            Assert.Equal(new[] { none.Id.ToString(), timed.Id.ToString() }, converted.Itineraries);
            Assert.Equal(new[] { timed.UpdateUser }, converted.Update);
            Assert.Equal(trip.Users[0].Id.ToString(), converted.Users.Single());
        }

        [Fact]
        public void UserProviderReplacesAMemberInPlace()
        {
            var provider = new UserProvider();
            var ids = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            // Three users are added with the name "n" and 0, then the middle one is sent again
            // with a new name and 2.
            foreach (var id in ids) provider.MutationUser(new ClientUser(id, "n", 0));
            provider.MutationUser(new ClientUser(ids[1], "renamed", 2));

            var users = provider.QueryUsers(ids.Select(i => i.ToString()).Append(Guid.NewGuid().ToString()).ToList());
            // Each expected name gets a suffix chosen by the third constructor argument, so 0 and
            // 2 give different suffixes. The renamed user stays at index 1, which shows the
            // replacement happens in place.
            Assert.Equal(new[] { "n고슴도치", "renamed딱정벌레", "n고슴도치" }, users.Take(3).Select(u => u.Name));
            // An unknown id gives null in its slot, so the result stays aligned with the ids asked
            // for.
            Assert.Null(users[3]);
        }

        [Fact]
        public void DatePickerBuildsTheMonthAndDisablesDatesOutsideTheRange()
        {
            using var ctx = new BunitContext();
            var picks = new List<PickRes>();
            // September 2027 starts on a Wednesday and ends on a Thursday.
            var cut = ctx.Render<DatePicker>(p => p.Add(d => d.Epoint, 1).Add(d => d.StartDate, new DateTime(2027, 9, 10))
                .Add(d => d.EndDate, new DateTime(2027, 9, 20)).Add(d => d.OnClickDate, picks.Add));
            // The month's 30 days start in the fourth cell, which makes 3 + 30 = 33 cells. Rounded
            // up to whole weeks of 7, that is 5 rows (35 cells), leaving two empty cells at the
            // end.
            cut.WaitForAssertion(() => Assert.Equal(5, cut.FindAll(".datepicker-date-list").Count));
            var rows = cut.FindAll(".datepicker-date-list").Select(r => r.QuerySelectorAll("button").Select(b => b.TextContent).ToArray()).ToList();
            Assert.Equal(new[] { "", "", "", "1", "2", "3", "4" }, rows[0]);
            Assert.Equal(new[] { "26", "27", "28", "29", "30", "", "" }, rows[4]);
            // With Epoint 1, the start picker, day 21 comes after the range end of 20 and is
            // disabled. Day 5 comes before the range start and is still allowed.
            Assert.True(Day(cut, "21").HasAttribute("disabled"));
            Assert.False(Day(cut, "5").HasAttribute("disabled"));

            Day(cut, "5").Click();
            // The click is reported at once through OnClickDate, with the chosen day in _sdate.
            Assert.Equal(new DateTime(2027, 9, 5), picks.Single()._sdate);

            var end = ctx.Render<DatePicker>(p => p.Add(d => d.Epoint, 2).Add(d => d.StartDate, new DateTime(2027, 9, 10))
                .Add(d => d.EndDate, new DateTime(2027, 9, 20)));
            // With Epoint 2, the end picker, day 9 comes before the start of 10 and is disabled.
            // Day 25, past the old end, is allowed.
            end.WaitForAssertion(() => Assert.True(Day(end, "9").HasAttribute("disabled")));
            Assert.False(Day(end, "25").HasAttribute("disabled"));
        }

        [Fact]
        public async Task DatePickerForAPeriodReportsOnlyOnDone()
        {
            using var ctx = new BunitContext();
            var picks = new List<PickRes>();
            // With Epoint 3, a period is picked. The first click sets the start, the second button
            // of .selected-date-wrap switches to the end, and nothing is reported until the done
            // button is clicked.
            var cut = ctx.Render<DatePicker>(p => p.Add(d => d.Epoint, 3).Add(d => d.StartDate, new DateTime(2027, 9, 10))
                .Add(d => d.EndDate, new DateTime(2027, 9, 20)).Add(d => d.OnClickDate, picks.Add));
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".datepicker-date")));
            Day(cut, "8").Click();
            cut.FindAll(".selected-date-wrap button")[1].Click();
            Day(cut, "12").Click();
            Assert.Empty(picks);

            // This static helper of the fixture needs no server.
            await StubServerFixture.ClickText(cut, "button", "완료");
            Assert.Equal(new DateTime(2027, 9, 8), picks.Single()._sdate);
            Assert.Equal(new DateTime(2027, 9, 12), picks.Single()._edate);
        }

        private static AngleSharp.Dom.IElement Day(IRenderedComponent<DatePicker> cut, string day) =>
            cut.FindAll(".datepicker-date").First(b => b.TextContent == day);

        [Fact]
        public void TripListMovesTheDraggedItineraryBeforeTheTargetOrToTheEnd()
        {
            using var ctx = new BunitContext();
            // Loose mode lets the list's JS calls return default values without any setup.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            var date = new DateTime(2027, 1, 10);
            var items = new[] { "A", "B", "C" }.Select(n => new ClientItinerary
            {
                Id = Guid.NewGuid(), Name = n, Type = "basic", Date = date, Status = "", UpdateUser = ""
            }).ToList();
            var trip = new ClientTrip
            {
                Id = Guid.NewGuid(), Name = "Jeju", StartDate = date, EndDate = date, Users = new List<ClientUser>(),
                Days = new List<ClientDay> { new ClientDay { Date = date, Itineraries = items } }
            };
            var orders = new List<string[]>();
            // TripList takes its day from a cascading DateTime, so it is rendered inside a
            // CascadingValue.
            var cut = ctx.Render<CascadingValue<DateTime>>(p => p.Add(c => c.Value, date)
                .AddChildContent<TripList>(t => t.Add(l => l.trip, trip).Add(l => l.OnChangeOrder, o => orders.Add(o.Itineraries.ToArray()))));
            // Edit mode makes the items draggable, which the drag events need.
            cut.Find("#edit-btn-normal").Click();
            Assert.Equal("true", cut.Find(".itinerary-container").GetAttribute("draggable"));
            // Ids maps positions in the original A, B, C list to the expected id order.
            string[] Ids(params int[] order) => order.Select(i => items[i].Id.ToString()).ToArray();

            // Both expected orders are computed from the unchanged A, B, C. Moving C to zone 0
            // gives C, A, B. Moving A to zone 3, past the last item, gives B, C, A.
            Drag(cut, 2, 0);
            Assert.Equal(Ids(2, 0, 1), orders.Last());
            Drag(cut, 0, 3);
            Assert.Equal(Ids(1, 2, 0), orders.Last());

            // A drag that enters a zone and leaves it before the drop reports nothing, so the
            // count stays at the two drags above.
            cut.FindAll(".itinerary-container")[1].DragStart();
            cut.FindAll(".dragzone")[0].DragEnter();
            cut.FindAll(".dragzone")[0].DragLeave();
            cut.FindAll(".dragzone")[0].Drop();
            Assert.Equal(2, orders.Count);
        }

        private static void Drag(IRenderedComponent<CascadingValue<DateTime>> cut, int item, int zone)
        {
            cut.FindAll(".itinerary-container")[item].DragStart();
            cut.FindAll(".dragzone")[zone].DragEnter();
            cut.FindAll(".dragzone")[zone].Drop();
        }
    }
}
