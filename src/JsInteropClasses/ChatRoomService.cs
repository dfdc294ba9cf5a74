/*
 * Connects a chat page to the browser. Instance methods call named global JavaScript functions
 * through IJSRuntime to size, scroll and render the chat. They also pass message reads and writes
 * to the injected IChatProvider. JavaScript calls the static JSInvokable methods on resize and on
 * send, and those methods raise static events that .NET code subscribes to.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Sandal.WASM.Models;
using Sandal.WASM.Providers;

namespace Sandal.WASM.JsInteropClasses
{
    public sealed class ChatRoomService
    {
        private readonly IJSRuntime _jsRuntime;
        private readonly IChatProvider _chatProvider;

        public ChatRoomService(IJSRuntime jsRuntime, IChatProvider chatProvider)
        {
            _jsRuntime = jsRuntime;
            _chatProvider = chatProvider;
        }

        /// <summary>
        /// The event is static, so one event is shared by all instances and all subscribers, and
        /// handlers stay attached until they are removed.
        /// </summary>
        public static event Func<Task> OnResize;
        [JSInvokable]
        public static async Task OnBrowserResize()
        {
            // With no subscribers the method returns at once. With several, awaiting the multicast
            // invocation awaits only the task returned by the last handler.
            if (OnResize != null)
                await OnResize();
        }

        public static event Func<Task> OnClickSend;
        [JSInvokable]
        public static async Task OnSend()
        {
            if (OnClickSend != null)
                await OnClickSend();
        }

        public ValueTask<string> SetChatHeight()
        {
            return _jsRuntime.InvokeAsync<string>("setChatHeight");
        }

        public List<ClientMessage> GetMessages(string tripid)
        {
            return _chatProvider.GetMessages(tripid);
        }

        public void InsertChat(ChatMessage message, string tripid, string userid)
        {
            _chatProvider.InsertChat(message, tripid, userid);
        }

        public ValueTask ScrollBottom()
        {
            return _jsRuntime.InvokeVoidAsync("scrollBottom");
        }

        public ValueTask RenderChat(List<ClientMessage> messages)
        {
            return _jsRuntime.InvokeVoidAsync("renderChat", messages);
        }

        public ValueTask<string> SetChatContainerHeight()
        {
            return _jsRuntime.InvokeAsync<string>("setChatContainerHeight");
        }
    }
}
