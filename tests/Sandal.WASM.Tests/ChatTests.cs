/*
 * Two bUnit pages open the same trip against the stub server, and each page's chat history is read
 * live from its own chat provider. Since every page registers its own singletons, chatA and chatB
 * are separate lists. They change with no render to wait on, so the checks poll them with
 * Eventually.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Sandal.WASM.Models;
using Sandal.WASM.Providers;
using Xunit;
using static Sandal.WASM.Tests.StubServerFixture;

namespace Sandal.WASM.Tests
{
    /// <summary>
    /// Job 13: the live chat on the trip page, two visitors on one trip.
    /// </summary>
    [Collection("stub")]
    public class ChatTests
    {
        [Fact]
        public async Task EveryMemberReceivesEachMessageAndAnEmptyBoxSendsNothing()
        {
            string id = await CreateTrip("Jeju", new DateTime(2027, 1, 10), new DateTime(2027, 1, 10));
            using var a = NewPage();
            using var b = NewPage();
            var pa = OpenTrip(a, id);
            var chatA = a.Services.GetRequiredService<IChatProvider>().GetMessages(id);
            // Opening the trip alone gives page a one chat entry. Once b opens the trip, a's count
            // reaching 2 shows that b's arrival was posted to a, and that second entry must end
            // with the arrival text.
            Eventually(() => Assert.Single(chatA));
            var pb = OpenTrip(b, id);
            var chatB = b.Services.GetRequiredService<IChatProvider>().GetMessages(id);
            Eventually(() => Assert.Equal(2, chatA.Count));
            Assert.EndsWith("님이 접속하였습니다.", chatA[1].message);

            // b's chat box reads as empty, so its click must post nothing. The check below skips
            // b's first entry and expects "hello" as the only other message.
            b.JSInterop.Setup<string>("getChatValue").SetResult("");
            await pb.Find(".chat-send-btn").ClickAsync(new());
            a.JSInterop.Setup<string>("getChatValue").SetResult("hello");
            await pa.Find(".chat-send-btn").ClickAsync(new());

            Eventually(() => Assert.Equal(new[] { "hello" }, chatB.Skip(1).Select(m => m.message)));
            // a also receives its own message back, so its history grows to exactly three entries,
            // with no entry for b's empty click.
            Eventually(() => Assert.Equal("hello", chatA.Last().message));
            Assert.Equal(3, chatA.Count);
            Assert.Equal("sixth-type", chatA.Last().type);
            // The sender name that b receives is the same label that a shows for itself.
            Assert.Equal(pa.Find(".me .user-label").TextContent, chatB.Last().user);
            // b is expected to call renderChat with the full list of client messages as its single
            // argument, and the list in its latest call must end with "hello".
            Eventually(() => Assert.Equal("hello", ((List<ClientMessage>)b.JSInterop.Invocations["renderChat"].Last().Arguments.Single()).Last().message));
        }
    }
}
