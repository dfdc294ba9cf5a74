/*
 * Renders a live chat panel for one trip and keeps it filled from a gRPC-Web server stream.
 * OnInitializedAsync measures the panel heights, subscribes to the static OnResize and OnClickSend
 * events of JsInteropClasses.ChatRoomService, and draws the stored messages. After the first
 * render, a join message opens ChatStream, and each incoming message is inserted, redrawn and
 * scrolled into view. SendMessage reads the textarea through JS and posts it. Dispose unsubscribes
 * the events and cancels the token that ends the stream loop.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Grpc.Net.Client.Web;
using Sandal.WASM.JsInteropClasses;
using Sandal.WASM.Models;

namespace Sandal.WASM.Components
{
    public class ChatRoom : ComponentBase, IDisposable
    {
        /// <summary>
        /// Trip id from the route. It selects which stored message list is drawn and is stamped on
        /// every message sent.
        /// </summary>
        [Parameter] public string _tripId { get; set; }
        /// <summary>
        /// Comes from the enclosing CascadingValue. It is read only when a message is built, so the
        /// join message and each post carry whichever user is cascaded at that moment.
        /// </summary>
        [CascadingParameter] private ClientUser _user { get; set; }
        [Inject] private ChatRoomService ChatRoomService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }

        /// <summary>
        /// Cancelled only in Dispose. Its token is passed to MoveNext, so disposing the component
        /// ends the stream loop.
        /// </summary>
        CancellationTokenSource cts = new CancellationTokenSource();

        /// <summary>
        /// Static, so every chat panel in the app shares one gRPC-Web channel and client. A
        /// cancelled stream ends as a cancelled task, which the renderer ignores.
        /// </summary>
        static readonly GrpcChannel channel = GrpcChannel.ForAddress(Constants.GrpcSettings.GrpcAddress,
            new GrpcChannelOptions { HttpHandler = new GrpcWebHandler(new HttpClientHandler()), ThrowOperationCanceledOnCancellation = true });

        static readonly SandalgRpc.SandalgRpcClient _client = new SandalgRpc.SandalgRpcClient(channel);

        /// <summary>
        /// Heights are concatenated into inline styles. Until BrowserHasResized has set them they
        /// are null, and the style renders as just "height: ".
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: " + chatContainerHeight);
            builder.AddAttribute(2, "id", "abc");
            builder.AddAttribute(3, "class", "live-chat-container");
            builder.AddMarkupContent(4, "<div class=\"live-chat-titlebar\"><img src=\"icon/i-chat.svg\">\r\n        <span class=\"live-chat-title\">실시간 채팅</span></div>\r\n    ");

            // This div has no child content here. The messages shown in it come from the
            // RenderChat calls.
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "style", "height: " + chatRoomHeight);
            builder.AddAttribute(7, "id", "adcde");
            builder.AddAttribute(8, "class", "live-chat-room");
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n    ");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "live-chat-input");
            // The textarea is not bound to any C# field. SendMessage reads its value through the
            // getChatValue JS call.
            builder.AddMarkupContent(12, "<textarea class=\"chat-textarea\" type=\"text\" cols=\"217px\" rows=\"4\" wrap=\"hard\" placeholder=\"여기를 눌러 채팅을 시작해보세요!\" onkeyup=\"return activeBtn()\" onkeypress=\"return enterHandler(event)\"></textarea>\r\n        ");
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "class", "chat-send-btn");
            // The button is one of two ways to send. The other is the OnClickSend event,
            // subscribed in OnInitializedAsync.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SendMessage));
            builder.AddAttribute(16, "type", "submit");
            builder.AddMarkupContent(17, "전송");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Heights are measured before anything is drawn. The resize and send events are wired up
        /// before JS is asked to start reporting resizes.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await BrowserHasResized();

            JsInteropClasses.ChatRoomService.OnResize += BrowserHasResized;
            JsInteropClasses.ChatRoomService.OnClickSend += SendMessage;

            await JSRuntime.InvokeAsync<object>("registerResizeCallback");
            await ChatRoomService.RenderChat(ChatRoomService.GetMessages(_tripId));
            await ChatRoomService.ScrollBottom();
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs on the first render only, so each component instance opens exactly one stream.
            if (firstRender)
            {
                ChatMessage objChat = new ChatMessage();

                objChat.TripId = _tripId;
                objChat.UserId = _user.Id.ToString();
                objChat.UserName = _user.Name;
                objChat.UserIcon = _user.Icon;
                objChat.UpdateTime = DateTime.UtcNow.ToString();
                objChat.Message = _user.Name + " 님이 접속하였습니다.";

                // The using disposes the call when the loop exits.
                using var call = _client.ChatStream(objChat);

                // OnAfterRenderAsync stays pending for as long as the stream is open. Each awaited
                // message is handled fully before the next is read.
                while (await call.ResponseStream.MoveNext(cts.Token))
                {
                    var message = call.ResponseStream.Current;

                    // The message is stored with the current user's id, and then the whole list
                    // for the trip is redrawn.
                    ChatRoomService.InsertChat(message, _tripId, _user.Id.ToString());

                    await ChatRoomService.RenderChat(ChatRoomService.GetMessages(_tripId));
                    await ChatRoomService.ScrollBottom();
                }
            }
        }
        /// <summary>
        /// Field used by SendMessage. The local objChat in OnAfterRenderAsync hides it inside that
        /// method.
        /// </summary>
        ChatMessage objChat;
        string inputValue;

        /// <summary>
        /// Only posts the message. The displayed list changes only through the stream loop.
        /// </summary>
        public async Task SendMessage()
        {
            objChat = new ChatMessage();

            objChat.TripId = _tripId;
            objChat.UserId = _user.Id.ToString();
            objChat.UserName = _user.Name;
            objChat.UserIcon = _user.Icon;

            inputValue = await JSRuntime.InvokeAsync<string>("getChatValue");
            // Only an exactly empty string is skipped. Whitespace is still posted.
            if (inputValue != "")
            {
                objChat.Message = inputValue;
                objChat.UpdateTime = DateTime.UtcNow.ToString();
                await _client.PostChatAsync(objChat);
            }
        }

        /// <summary>
        /// Removing the handlers from the static events stops them from calling into this disposed
        /// instance.
        /// </summary>
        public void Dispose()
        {
            JsInteropClasses.ChatRoomService.OnResize -= BrowserHasResized;
            JsInteropClasses.ChatRoomService.OnClickSend -= SendMessage;
            cts.Cancel();
        }

        String chatContainerHeight;
        String chatRoomHeight;

        /// <summary>
        /// Takes both heights from ChatRoomService, then calls StateHasChanged so the inline styles
        /// are rebuilt.
        /// </summary>
        public async Task BrowserHasResized()
        {
            chatContainerHeight = await ChatRoomService.SetChatContainerHeight();
            chatRoomHeight = await ChatRoomService.SetChatHeight();
            StateHasChanged();
        }
    }
}
