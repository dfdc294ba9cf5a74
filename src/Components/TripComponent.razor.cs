/*
 * Shows one shared trip and keeps it current from a server stream. After the first render it opens
 * a gRPC-Web stream for the trip. For each snapshot it fetches any itinerary and user records not
 * yet cached, rebuilds a ClientTrip with one ClientDay per calendar day, and re-renders. The
 * render tree is built by hand: a header (trip name, date range picker, members, the current
 * user's name editor, share panel), then a day strip and a TripList for the selected day, plus an
 * ItineraryModal while open. Edits are sent as mutations built from a fresh conversion of
 * clientTrip, which itself is replaced only by the stream loop.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Sandal.WASM.Models;
using Sandal.WASM.JsInteropClasses;
using Sandal.WASM.Services;

namespace Sandal.WASM.Components
{
    /// <summary>
    /// Implementing IDisposable makes the renderer call Dispose when the component is removed, and
    /// that is what stops the stream loop started in OnAfterRenderAsync.
    /// </summary>
    public class TripComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Prefix of the share link; the trip id string is appended to it both in the share panel
        /// and in the clipboard text, so the shown and copied links are built the same way.
        /// </summary>
        private const string ShareLinkBase = "trip-planner.example/trip/";

        /// <summary>
        /// One channel and client are shared by every instance of this component, using gRPC-Web
        /// over the browser's HTTP handler. A cancelled stream ends as a cancelled task, which the
        /// renderer ignores.
        /// </summary>
        private static readonly GrpcChannel _channel = GrpcChannel.ForAddress(Constants.GrpcSettings.GrpcAddress, new GrpcChannelOptions
        {
            HttpHandler = new GrpcWebHandler(new HttpClientHandler()),
            ThrowOperationCanceledOnCancellation = true
        });
        /// <summary>
        /// Static, so every instance of the component and every handler below sends its calls
        /// through this one client and channel.
        /// </summary>
        private static readonly SandalgRpc.SandalgRpcClient client = new SandalgRpc.SandalgRpcClient(_channel);

        /// <summary>
        /// Trip id as text: parsed into TripId in OnInitialized, so a value that is not a GUID
        /// throws there, and sent unparsed in the stream, itinerary and share requests.
        /// </summary>
        [Parameter]
        public string _tripId { get; set; }
        /// <summary>
        /// The viewing user; it must be set before initialization, because OnInitialized reads its
        /// Name and every render reads its Icon and Name.
        /// </summary>
        [Parameter]
        public ClientUser _user { get; set; }
        private System.Guid TripId { get; set; }
        /// <summary>
        /// The selected day. It starts at the DateTime default, which lies before any trip start,
        /// so the first snapshot always moves it to the trip's StartDate.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// Captured from the trip name input on each render and focused by onChangeTripName; the
        /// input is rendered on every render, so the reference is there once the first one has run.
        /// </summary>
        private ElementReference tripNameFocus;
        /// <summary>
        /// Itinerary handed to ItineraryModal as a cascading value; set by onItiDetail and replaced
        /// by an empty one after a save.
        /// </summary>
        private ClientItinerary _itinerary;
        /// <summary>
        /// Its token is passed to every MoveNext of the trip stream; Dispose cancels it.
        /// </summary>
        private readonly CancellationTokenSource cts = new CancellationTokenSource();
        /// <summary>
        /// Cache of user records keyed by Id, filled by CheckUsers and looked up by the stream
        /// loop. The header's member list is drawn from this cache, not from clientTrip.Users.
        /// </summary>
        private List<ClientUser> users = new List<ClientUser>();
        /// <summary>
        /// Cache of itinerary records keyed by Id, filled by CheckItineraries and onItiSave and
        /// read by the stream loop and onChangeDate; nothing here removes entries.
        /// </summary>
        private List<ClientItinerary> itineraries = new List<ClientItinerary>();
        /// <summary>
        /// Copies of the trip's dates from the latest snapshot, shown on the period button and
        /// passed to DatePicker as its initial range.
        /// </summary>
        private DateTime startdate;
        private DateTime enddate;
        /// <summary>
        /// UI toggles read by BuildRenderTree: CPeriod shows the DatePicker, CName hides the static
        /// title, Share shows the link panel, CUser shows the name editor and Modal shows the
        /// itinerary modal.
        /// </summary>
        private bool CPeriod = false;
        private bool CName = false;
        private bool Share = false;
        private bool CUser = false;
        private bool Modal = false;
        /// <summary>
        /// Set only after a clipboard write succeeds; it makes the copy notice appear in the share
        /// panel.
        /// </summary>
        private bool IsCopied = false;
        /// <summary>
        /// Null until the first snapshot arrives, and BuildRenderTree renders nothing while it is
        /// null.
        /// </summary>
        private ClientTrip clientTrip;
        /// <summary>
        /// Bound to the trip name input and overwritten from every snapshot, so an unsaved edit is
        /// replaced when a new snapshot arrives.
        /// </summary>
        private string InputTripName;
        /// <summary>
        /// Bound to the name editor input; OnInitialized seeds it with the current user's name.
        /// </summary>
        private string InputUserName;
        [Inject]
        private ClipboardService ClipboardService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        [Inject]
        private ITripService tripService { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position, which lets the renderer diff renders.
        /// Inside the member and day loops the same numbers repeat each iteration, which the
        /// renderer allows. Conditional blocks keep their own numbers, so toggling a flag adds or
        /// removes just that block.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (clientTrip == null)
                return;

            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "trip-itinerary-container");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "trip-container");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "trip-header");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "trip-title-container");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "trip-title-input");
            builder.AddAttribute(10, "name", "trip");
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "type", "text");
            builder.AddAttribute(13, "class", "trip-name");
            builder.AddAttribute(14, "name", "tripname");
            // Two-way binding by hand: the value is formatted from InputTripName, the onchange
            // binder writes the new text back, and SetUpdatesAttributeName tells the renderer that
            // this event updates the value attribute.
            builder.AddAttribute(15, "value", BindConverter.FormatValue(InputTripName));
            builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => InputTripName = value, InputTripName));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(17, reference => tripNameFocus = reference);
            builder.CloseElement();
            builder.AddMarkupContent(18, "\n");
            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "class", "square-btn btn-small");
            builder.AddAttribute(21, "type", "button");
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(onClickSaveTripName)));
            builder.AddMarkupContent(23, "저장");
            builder.CloseElement();
            builder.CloseElement();

            // The static title with its edit icon is shown only while CName is false; the input
            // and save button above are rendered in either case.
            if (!CName)
            {
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "trip-title");
                builder.OpenElement(26, "span");
                builder.AddAttribute(27, "class", "trip-name");
                builder.AddContent(28, clientTrip.Name);
                builder.CloseElement();
                builder.AddMarkupContent(29, "\n");
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.OpenElement(32, "img");
                builder.AddAttribute(33, "src", "icon/i-edit.svg");
                // The handler sits on the img inside the button, so only clicks on the icon start
                // a rename.
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(onChangeTripName)));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(35, "\n");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "trip-period-wrap");
            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "class", "trip-period");
            builder.AddAttribute(40, "type", "button");
            builder.AddAttribute(41, "name", "period");
            // EventCallback handlers re-render the component when they finish, so setting the flag
            // is enough to show the picker.
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CPeriod = true; }));
            builder.OpenElement(43, "span");
            builder.AddAttribute(44, "class", "period-date start-date");
            builder.AddContent(45, startdate.ToString("yyyy.M.d"));
            builder.CloseElement();
            builder.AddMarkupContent(46, "\n");
            builder.OpenElement(47, "span");
            builder.AddAttribute(48, "class", "period-date end-date");
            builder.AddContent(49, enddate.ToString("yyyy.M.d"));
            builder.CloseElement();
            builder.CloseElement();

            if (CPeriod)
            {
                builder.OpenComponent<DatePicker>(50);
                builder.AddAttribute(51, "StartDate", startdate);
                builder.AddAttribute(52, "EndDate", enddate);
                // OnClickDate is a plain Action, not an EventCallback, so onChangeDate runs as
                // async void and nothing re-renders automatically when it ends; the picker closes
                // on whatever render comes next.
                builder.AddAttribute(53, "OnClickDate", new Action<PickRes>(async e => await onChangeDate(e)));
                builder.AddAttribute(54, "Epoint", 3);
                // The picker's child content is a cancel button that closes it without sending
                // anything.
                builder.AddAttribute(55, "ChildContent", (RenderFragment)(inner =>
                {
                    inner.OpenElement(56, "button");
                    inner.AddAttribute(57, "class", "square-btn btn-small btn-cancel");
                    inner.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CPeriod = false; }));
                    inner.AddMarkupContent(59, "취소");
                    inner.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();

            // With more than three cached users a "+N" item comes first, then the first three; for
            // example five users show "+2" followed by users[0], users[1] and users[2].
            if (users.Count > 0)
            {
                builder.OpenElement(60, "ul");
                builder.AddAttribute(61, "class", "user-friends");
                if (users.Count - 3 > 0)
                {
                    builder.OpenElement(62, "li");
                    builder.AddAttribute(63, "class", "user more-friends");
                    builder.OpenElement(64, "span");
                    builder.AddAttribute(65, "class", "user-count");
                    builder.AddContent(66, "+");
                    builder.AddContent(67, users.Count - 3);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Both bounds apply, so fewer than three users draws only those present.
                for (int i = 0; i < users.Count && i < 3; i++)
                {
                    ClientUser friend = users[i];
                    builder.OpenElement(68, "li");
                    builder.AddAttribute(69, "class", "user user-first " + friend.Icon + "-border");
                    builder.OpenElement(70, "div");
                    builder.AddAttribute(71, "class", "user-label " + friend.Icon + "-bg-color");
                    builder.AddContent(72, friend.Name);
                    builder.CloseElement();
                    builder.AddMarkupContent(73, "\n");
                    builder.OpenElement(74, "i");
                    builder.AddAttribute(75, "class", "em " + friend.Icon);
                    builder.AddAttribute(76, "aria-role", "presentation");
                    builder.AddAttribute(77, "aria-label", "BEAR FACE");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "trip-rightside");

            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "user-me");
            builder.OpenElement(82, "button");
            // Clicking the current user's badge opens the name editor below.
            builder.AddAttribute(83, "class", "user me " + _user.Icon + "-border");
            builder.AddAttribute(84, "type", "button");
            builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CUser = true; }));
            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "user-label " + _user.Icon + "-bg-color");
            builder.AddContent(88, _user.Name);
            builder.CloseElement();
            builder.AddMarkupContent(89, "\n");
            builder.OpenElement(90, "i");
            builder.AddAttribute(91, "class", "em " + _user.Icon);
            builder.AddAttribute(92, "aria-role", "presentation");
            builder.AddAttribute(93, "aria-label", "HATCHING CHICK");
            builder.CloseElement();
            builder.AddMarkupContent(94, "\n");
            builder.AddMarkupContent(95, "<div class=\"me-edit-btn\"><img src=\"icon/i-edit.svg\"></div>");
            builder.CloseElement();

            if (CUser)
            {
                builder.OpenElement(96, "div");
                builder.AddAttribute(97, "class", "change-name-wrap small-modal-wrap");
                builder.AddMarkupContent(98, "<div class=\"change-name-title\">이름 변경</div>\n");
                builder.OpenElement(99, "input");
                builder.AddAttribute(100, "type", "text");
                builder.AddAttribute(101, "name", "myname");
                // The placeholder shows the name as it is now, while the bound value holds the
                // pending edit.
                builder.AddAttribute(102, "placeholder", _user.Name);
                builder.AddAttribute(103, "value", BindConverter.FormatValue(InputUserName));
                builder.AddAttribute(104, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => InputUserName = value, InputUserName));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(105, "\n");
                builder.OpenElement(106, "div");
                builder.AddAttribute(107, "class", "change-name-btn-wrap");
                builder.OpenElement(108, "button");
                builder.AddAttribute(109, "class", "square-btn btn-small btn-cancel");
                builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CUser = false; }));
                builder.AddMarkupContent(111, "취소");
                builder.CloseElement();
                builder.AddMarkupContent(112, "\n");
                builder.OpenElement(113, "button");
                builder.AddAttribute(114, "class", "square-btn btn-small");
                // Saving goes through onClickSaveUserName; cancelling only clears CUser.
                builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(onClickSaveUserName)));
                builder.AddMarkupContent(116, "완료");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(117, "\n");
            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "share-btn-wrap");
            builder.OpenElement(120, "button");
            builder.AddAttribute(121, "class", "square-btn btn-normal");
            builder.AddAttribute(122, "type", "button");
            builder.AddAttribute(123, "name", "share");
            builder.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Share = true; }));
            builder.AddMarkupContent(125, "공유하기");
            builder.CloseElement();

            if (Share)
            {
                builder.OpenElement(126, "div");
                builder.AddAttribute(127, "class", "share-link-wrap small-modal-wrap");
                builder.OpenElement(128, "div");
                builder.AddAttribute(129, "class", "share-link-header");
                builder.AddMarkupContent(130, "<div class=\"share-link-title\">여행 링크 공유하기</div>\n");
                builder.OpenElement(131, "button");
                builder.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Share = false; }));
                builder.AddMarkupContent(133, "<img src=\"icon/i-cancel.svg\">");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(134, "\n");
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "link-input-wrap item-wrap");
                builder.OpenElement(137, "div");
                builder.AddAttribute(138, "class", "trip-link");
                // The link is emitted as two text nodes, the prefix and the raw _tripId, which
                // match the text CopyToClipboard writes.
                builder.AddContent(139, ShareLinkBase);
                builder.AddContent(140, _tripId);
                builder.CloseElement();
                builder.AddMarkupContent(141, "\n");
                builder.OpenElement(142, "button");
                builder.AddAttribute(143, "class", "square-btn btn-small");
                builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(CopyToClipboard)));
                builder.AddMarkupContent(145, "URL복사");
                builder.CloseElement();
                builder.CloseElement();
                // The notice appears once CopyToClipboard has succeeded and stays while IsCopied
                // is true.
                if (IsCopied)
                {
                    builder.AddMarkupContent(146, "<div class=\"copy-notice\" id=\"copied\">URL이 클립보드에 복사되었습니다.</div>");
                }
                builder.OpenElement(147, "div");
                builder.AddAttribute(148, "class", "share-link-btn-wrap");
                builder.OpenElement(149, "button");
                builder.AddAttribute(150, "class", "square-btn btn-normal");
                builder.AddAttribute(151, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Share = false; }));
                builder.AddMarkupContent(152, "완료");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(153, "\n");
            builder.OpenElement(154, "div");
            builder.AddAttribute(155, "class", "trip-date-container");
            builder.OpenElement(156, "ul");
            builder.AddAttribute(157, "class", "trip-date-list");
            // One button per ClientDay; the foreach variable is captured per iteration, so each
            // button passes its own day's Date to ClickDate.
            foreach (ClientDay day in clientTrip.Days)
            {
                builder.OpenElement(158, "li");
                builder.AddAttribute(159, "class", "trip-date-item");
                // Exact DateTime equality, time of day included, picks which button carries the
                // "selected" id.
                if (date == day.Date)
                {
                    builder.OpenElement(160, "button");
                    builder.AddAttribute(161, "id", "selected");
                    builder.AddAttribute(162, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClickDate(day.Date)));
                    // The backslash escapes the slash, so a literal "/" is written instead of the
                    // culture's date separator.
                    builder.AddContent(163, day.Date.ToString("M\\/d"));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(164, "button");
                    builder.AddAttribute(165, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClickDate(day.Date)));
                    builder.AddContent(166, day.Date.ToString("M\\/d"));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(167, "\n");
            // The selected date is cascaded, so TripList and its descendants receive it without a
            // parameter and are updated when it changes.
            builder.OpenComponent<CascadingValue<DateTime>>(168);
            builder.AddAttribute(169, "Value", date);
            builder.AddAttribute(170, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent<TripList>(171);
                inner.AddAttribute(172, "trip", clientTrip);
                // These callbacks are plain Actions wrapping async handlers, so their work runs as
                // async void and its exceptions are not returned to TripList.
                inner.AddAttribute(173, "OnRemoveItinerary", new Action<string>(async itineraryId => await onRemoveItinerary(itineraryId)));
                inner.AddAttribute(174, "OnItiSave", new Action<ClientItinerary>(async e => await onItiSave(e)));
                inner.AddAttribute(175, "OnItiDetail", new Action<ClientItinerary>(e => onItiDetail(e)));
                inner.CloseComponent();
            }));
            builder.CloseComponent();

            // The modal gets the chosen itinerary as a cascading value and the whole trip as a
            // parameter; its cancel callback goes to onCancle.
            if (Modal)
            {
                builder.OpenComponent<CascadingValue<ClientItinerary>>(176);
                builder.AddAttribute(177, "Value", _itinerary);
                builder.AddAttribute(178, "ChildContent", (RenderFragment)(inner =>
                {
                    inner.OpenComponent<ItineraryModal>(179);
                    inner.AddAttribute(180, "OnItiSave", new Action<ClientItinerary>(async e => await onItiSave(e)));
                    inner.AddAttribute(181, "OnItiCancle", new Action<bool>(e => onCancle(e)));
                    inner.AddAttribute(182, "trip", clientTrip);
                    inner.CloseComponent();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Runs before the first render: Guid.Parse throws FormatException if _tripId is not a
        /// GUID, and InputUserName is seeded so the name editor opens with the current name.
        /// </summary>
        protected override void OnInitialized()
        {
            TripId = System.Guid.Parse(_tripId);
            InputUserName = _user.Name;
        }

        /// <summary>
        /// Leaving the page closes the trip stream.
        /// </summary>
        public void Dispose()
        {
            // The pending MoveNext in OnAfterRenderAsync sees this token and throws, which ends
            // the loop; the using declaration then disposes the call.
            cts.Cancel();
        }

        /// <summary>
        /// Only the first render opens the stream, and this call then stays awaiting for as long as
        /// snapshots keep coming. Each snapshot runs the same sequence: fill the caches, rebuild
        /// ClientTrip, fix up the selection, then re-render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                ObjUser user = SandalConvert.ConvertUser(_user);
                TripStreamReq streamreq = new TripStreamReq
                {
                    User = user,
                    TripId = _tripId
                };
                // The using declaration disposes the streaming call whenever this method exits,
                // whether the server ends the stream or the token is cancelled.
                using var call = client.TripStream(streamreq);
                // MoveNext returns false when the server completes the stream, which ends the loop
                // normally.
                while (await call.ResponseStream.MoveNext(cts.Token))
                {
                    ObjTrip tripres = call.ResponseStream.Current;
                    // The caches are filled before the rebuild, because the Find lookups below
                    // expect every id in the snapshot to be cached by then.
                    await CheckItineraries(tripres.Itineraries.ToList());
                    await CheckUsers(tripres.Users.ToList());
                    ClientTrip tripInfo = new ClientTrip
                    {
                        Id = System.Guid.Parse(tripres.Id),
                        Name = tripres.Name,
                        StartDate = DateTime.Parse(tripres.StartDate),
                        EndDate = DateTime.Parse(tripres.EndDate),
                        Days = new List<ClientDay>(),
                        Users = new List<ClientUser>()
                    };
                    // Whole days between the date parts, so the inclusive loop makes len + 1 days;
                    // a start on day 1 and an end on day 3 give len 2 and three ClientDay entries.
                    // An end before the start gives a negative len and no days.
                    int len = (tripInfo.EndDate.Date - tripInfo.StartDate.Date).Days;
                    for (int i = 0; i <= len; i++)
                    {
                        tripInfo.Days.Add(new ClientDay
                        {
                            Date = tripInfo.StartDate.Date.AddDays(i),
                            InputView = false,
                            Itineraries = new List<ClientItinerary>()
                        });
                    }
                    // Itineraries are added to their day in snapshot order, matched by exact Date
                    // against days that have no time part.
                    for (int i = 0; i < tripres.Itineraries.Count; i++)
                    {
                        ClientItinerary itinerary = itineraries.Find(x => x.Id == System.Guid.Parse(tripres.Itineraries[i]));
                        tripInfo.Days.FirstOrDefault(x => x.Date == itinerary.Date).Itineraries.Add(itinerary);
                    }

                    // Members are resolved from the cache in the order the snapshot lists them.
                    for (int i = 0; i < tripres.Users.Count; i++)
                    {
                        ClientUser clientUser = users.Find(x => x.Id == System.Guid.Parse(tripres.Users[i]));
                        tripInfo.Users.Add(clientUser);
                    }

                    clientTrip = tripInfo;
                    // A selection inside the new range is kept; otherwise it resets to the start,
                    // which always happens on the first snapshot because date starts at its
                    // default.
                    if (date < clientTrip.StartDate || date > clientTrip.EndDate)
                        date = clientTrip.StartDate;
                    startdate = clientTrip.StartDate;
                    enddate = clientTrip.EndDate;
                    InputTripName = clientTrip.Name;
                    // This runs outside any event handler, so without this call the new snapshot
                    // would not be shown.
                    StateHasChanged();
                }
            }
        }
        /// <summary>
        /// Called from the day buttons' EventCallbacks; the explicit StateHasChanged re-renders
        /// even though the callback would already do so.
        /// </summary>
        void ClickDate(DateTime _date)
        {
            date = _date;
            StateHasChanged();
        }
        /// <summary>
        /// Builds one query holding only the ids not yet in the itineraries cache, then appends
        /// every record the server returns.
        /// </summary>
        private async Task CheckItineraries(List<string> items)
        {
            QueryItinerariesReq req = new QueryItinerariesReq
            {
            };
            for(int i = 0; i < items.Count; i++)
            {
               // Guid.Parse throws FormatException on a malformed id, which ends the stream loop
               // that called this.
               ClientItinerary matchingValues = itineraries.Find(x =>x.Id == System.Guid.Parse(items[i]));
                if(matchingValues == null)
                {
                    req.Itineraries.Add(items[i]);
                }
            }
            // Returned records are appended as they come, with no check against what is already
            // cached.
            QueryItinerariesRes res = await client.QueryItinerariesAsync(req);
            for(int i =0; i < res.Itineraries.Count; i++)
            {
                itineraries.Add(SandalConvert.ConvertItinerary(res.Itineraries[i]));
            }

        }
        /// <summary>
        /// Same pattern as CheckItineraries, for the users cache: only uncached ids are queried and
        /// every returned record is appended.
        /// </summary>
        private async Task CheckUsers(List<string> items)
        {
            QueryUsersReq req = new QueryUsersReq
            {
            };
            for (int i = 0; i < items.Count; i++)
            {
                ClientUser matchingValues = users.Find(x => x.Id == System.Guid.Parse(items[i]));
                if (matchingValues == null)
                {
                    req.Users.Add(items[i]);
                }
            }
            QueryUsersRes res = await client.QueryUsersAsync(req);
            for (int i = 0; i < res.Users.Count; i++)
            {
                users.Add(SandalConvert.ConvertUser(res.Users[i]));
            }

        }

        /// <summary>
        /// Writes the same text the share panel shows. Any exception is caught and logged to the
        /// console, leaving IsCopied as it was, so a failed copy does not show the notice.
        /// </summary>
        private async Task CopyToClipboard()
        {
            try
            {
                await this.ClipboardService.WriteTextAsync(ShareLinkBase + _tripId);
                this.IsCopied = true;
            }
            catch
            {
                Console.WriteLine("Cannot write text to clipboard");
            }
        }

        /// <summary>
        /// Sends one trip mutation carrying the new date range. Each itinerary before the new start
        /// is stored again as a copy on the start day, each one after the new end as a copy on the
        /// end day, and each one in range is kept by its id. For example, with a new range of days
        /// 10 to 12, an itinerary on day 8 becomes a new itinerary on day 10.
        /// </summary>
        private async Task onChangeDate(PickRes date)
        {
            MutationTripReq tripreq = new MutationTripReq
            {
                User = _user.Id.ToString(),
                Trip = new ObjTrip
                {
                }

            };
            // Dates travel as "yyyy-MM-dd" strings, the form DateTime.Parse reads back in the
            // stream loop.
            tripreq.Trip.StartDate = date._sdate.ToString("yyyy-MM-dd");
            tripreq.Trip.EndDate = date._edate.ToString("yyyy-MM-dd");
            // The converted trip supplies the id, name, member list and itinerary ids; only the
            // dates and itinerary list differ in the request.
            ObjTrip trip = SandalConvert.ConvertTrip(clientTrip);
            tripreq.Trip.Id = trip.Id;
            tripreq.Trip.Name = trip.Name;
            tripreq.Trip.Users.AddRange(trip.Users);
            foreach (var item in trip.Itineraries)
            {
                ClientItinerary itinerary = itineraries.Find(x => x.Id == System.Guid.Parse(item));
                if (itinerary.Date < date._sdate)
                {
                    ObjItinerary itres = SandalConvert.ConvertItinerary(itinerary);
                    itres.Date = date._sdate.ToString("yyyy-MM-dd");
                    // The copy gets a fresh id and only that id goes into the trip's list, so the
                    // out-of-range original is no longer referenced by the trip.
                    itres.Id = Guid.NewGuid().ToString();
                    // Each copy is stored before the trip mutation that lists its id is sent.
                    await client.MuTationItineraryAsync(new MutationItineraryReq
                    {
                        UserId = _user.Id.ToString(),
                        TripId = _tripId,
                        Itinerary = itres
                    });
                    tripreq.Trip.Itineraries.Add(itres.Id);
                }
                else if(itinerary.Date > date._edate)
                {
                    ObjItinerary itres = SandalConvert.ConvertItinerary(itinerary);
                    itres.Date = date._edate.ToString("yyyy-MM-dd");
                    itres.Id = Guid.NewGuid().ToString();
                    await client.MuTationItineraryAsync(new MutationItineraryReq
                    {
                        UserId = _user.Id.ToString(),
                        TripId = _tripId,
                        Itinerary = itres
                    });
                    tripreq.Trip.Itineraries.Add(itres.Id);
                }
                else {

                    // In-range itineraries keep their existing id unchanged.
                    tripreq.Trip.Itineraries.Add(itinerary.Id.ToString());
                }

            }
            // clientTrip is not updated here; the new range appears on screen only when a snapshot
            // carrying it arrives.
            await client.MutationTripAsync(tripreq);
            // The picker flag is cleared only after every request above has finished.
            CPeriod = false;
        }
        /// <summary>
        /// async void because the render tree wraps it in an Action; setting CName hides the static
        /// title, and the focus call goes to the input that is always rendered.
        /// </summary>
        async void onChangeTripName()
        {
            CName = true;
            await JSRuntime.FocusAsync(tripNameFocus);
        }
        /// <summary>
        /// Sends the current trip with only its name replaced by the input text; the title shows
        /// clientTrip.Name, so the new name appears only once a later snapshot brings it.
        /// </summary>
        async Task onClickSaveTripName()
        {
            CName = false;
            ObjTrip trip = SandalConvert.ConvertTrip(clientTrip);
            trip.Name = InputTripName;
            MutationTripReq req = new MutationTripReq
            {
                User = _user.Id.ToString(),
                Trip = trip
            };
            await client.MutationTripAsync(req);
        }

        /// <summary>
        /// Updates the Name of the _user instance the component received, which the header reads on
        /// its next render.
        /// </summary>
        void onClickSaveUserName()
        {
            CUser = false;
            _user.Name = InputUserName;
        }

        /// <summary>
        /// Saves an itinerary from TripList or the modal. An itinerary whose id is already cached
        /// is treated as an edit: its old id leaves the trip's list and it gets a new id. The
        /// itinerary is then cached, stored, added to the trip by id, and the trip is sent. Finally
        /// the view moves to that itinerary's day.
        /// </summary>
        async Task onItiSave(ClientItinerary itinerary)
        {
            Modal = false;

            MutationTripReq req = new MutationTripReq
            {
                User = _user.Id.ToString(),
                Trip = SandalConvert.ConvertTrip(clientTrip)
            };
            // The old id is removed from the request before a new one is assigned, because after
            // the assignment the old id is gone.
            if(itineraries.Find(y => y.Id == itinerary.Id) != null)
            {
                req.Trip.Itineraries.Remove(itinerary.Id.ToString());
                itinerary.Id = Guid.NewGuid();
            }
            itineraries.Add(itinerary);
            // The itinerary record is stored before the trip mutation that lists its id.
            await client.MuTationItineraryAsync(new MutationItineraryReq
                {
                    UserId = _user.Id.ToString(),
                    TripId = _tripId,
                    Itinerary = SandalConvert.ConvertItinerary(itinerary)
                });
            req.Trip.Itineraries.Add(itinerary.Id.ToString());
            await client.MutationTripAsync(req);
            // Selecting the itinerary's day makes TripList show the day it was saved to.
            date = itinerary.Date;
            // Resetting the cascaded value means the next opening of the modal does not start from
            // the saved itinerary.
            _itinerary = new ClientItinerary();
        }
        /// <summary>
        /// The modal's cancel callback is a plain Action, so StateHasChanged is needed to apply the
        /// new Modal value.
        /// </summary>
        void onCancle(bool e)
        {
            Modal = e;
            StateHasChanged();
        }
        /// <summary>
        /// Removes only the id from the trip's itinerary list and sends the trip; the itinerary
        /// record and the local cache are left as they are, and the day view changes with the next
        /// snapshot.
        /// </summary>
        async Task onRemoveItinerary(string itinerary)
        {
            ObjTrip trip = SandalConvert.ConvertTrip(clientTrip);
            trip.Itineraries.Remove(itinerary);
            MutationTripReq req = new MutationTripReq
            {
                User = _user.Id.ToString(),
                Trip = trip
            };
            await client.MutationTripAsync(req);
        }
        /// <summary>
        /// Opens the modal for the given itinerary; it is called through a plain Action, so the
        /// explicit StateHasChanged is what shows the modal.
        /// </summary>
        void onItiDetail(ClientItinerary itinerary)
        {
            _itinerary = itinerary;
            Modal = true;
            StateHasChanged();

        }
    }
}
