/*
 * Renders one day of a trip as a Blazor component, building its markup by hand with
 * RenderTreeBuilder. OnParametersSet finds the day in `trip.Days` whose Date equals the cascaded
 * `date`, subscribes to a static save event and creates a fresh draft itinerary; BuildRenderTree
 * and OnAfterRenderAsync then read `clientDay` without a null check. The edit toggle (`CDay`)
 * swaps item buttons for delete buttons and adds drop zones; drag handlers record a dragged id and
 * a target id, and onChangeOrder builds a reordered ObjTrip for the parent. The input form edits
 * the draft, and saving, by button or by an Enter routed from JavaScript through OnTripEnter,
 * passes it to OnItiSave.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sandal.WASM.Models;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Sandal.WASM.JsInteropClasses;

namespace Sandal.WASM.Components
{
    public class TripList : ComponentBase, IDisposable
    {
        /// <summary>
        /// Supplied by an ancestor; selects the day to show and stamps every new draft.
        /// </summary>
        [CascadingParameter]
        private DateTime date { get; set; }
        [Parameter]
        public ClientTrip trip { get; set; }
        [Parameter]
        public Action<ClientItinerary> OnItiSave { get; set; }
        [Parameter]
        public Action<ClientItinerary> OnItiDetail { get; set; }
        [Parameter]
        public Action<string> OnRemoveItinerary { get; set; }
        [Parameter]
        public Action<ObjTrip> OnChangeOrder { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        /// <summary>
        /// Set by FirstOrDefault, so it is null when no day matches `date`, and rendering would
        /// then throw; the trip must contain this date.
        /// </summary>
        private ClientDay clientDay;
        /// <summary>
        /// Unsaved entry behind the input form; each reset gives it a new Guid.
        /// </summary>
        private ClientItinerary _itinerary;
        /// <summary>
        /// Id of the item whose drag began; only the item elements set it.
        /// </summary>
        private String draggedItinerary;
        /// <summary>
        /// Id of the item the dragged one will be placed before, "last" for the end of the list, or
        /// "" when there is no target.
        /// </summary>
        private String droppedItinerary = "";
        /// <summary>
        /// Static, so all instances share one invocation list; each instance adds its own
        /// onClickSave and removes it in Dispose.
        /// </summary>
        private static event Func<Task> OnClickSave;
        /// <summary>
        /// Edit mode: items become draggable and show delete buttons instead of detail arrows.
        /// </summary>
        private bool CDay = false;
        /// <summary>
        /// One value is written into every drop zone's class, so entering any zone marks all zones
        /// at once.
        /// </summary>
        private string dropClass = "";

        /// <summary>
        /// Target id for the trailing drop zone; onChangeOrder compares against the same literal
        /// "last", so both must change together.
        /// </summary>
        private string last = "last";
        /// <summary>
        /// Captured only while the input form is rendered; OnAfterRenderAsync uses it under the
        /// same InputView condition.
        /// </summary>
        private ElementReference itiName;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers tie each call site to a fixed slot so the renderer can diff
            // renders; each must stay unique and must not depend on loop counts or data.
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "trip-itineraries-section");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "itineraries-container");

            builder.OpenElement(4, "header");
            builder.AddAttribute(5, "class", "itinerary-header-wrap");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "itineraries-today");
            builder.AddContent(8, date.ToString("M월 d일 (ddd)"));
            builder.CloseElement();
            // The edit toggle appears only when the day has items; the two branches differ only in
            // element id, which marks the active state.
            if (clientDay.Itineraries.Count > 0)
            {
                if (!CDay)
                {
                    builder.OpenElement(9, "button");
                    builder.AddAttribute(10, "id", "edit-btn-normal");
                    builder.AddAttribute(11, "class", "style-outline-btn btn-small");
                    builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClickChangeDay));
                    builder.CloseElement();
                }
                if (CDay)
                {
                    builder.OpenElement(13, "button");
                    builder.AddAttribute(14, "id", "edit-btn-active");
                    builder.AddAttribute(15, "class", "style-outline-btn btn-small");
                    builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClickChangeDay));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            if (clientDay.Itineraries.Count > 0)
            {
                foreach (ClientItinerary t in clientDay.Itineraries)
                {
                    // In edit mode a drop zone precedes each item; entering it makes that item the
                    // insertion point, so a drop places the dragged item just before it.
                    if (CDay)
                    {
                        builder.OpenElement(17, "div");
                        builder.AddAttribute(18, "class", "dragzone " + dropClass);
                        // A plain string attribute becomes an inline browser handler; cancelling
                        // dragover is what lets the zone accept a drop.
                        builder.AddAttribute(19, "ondragover", "event.preventDefault();");
                        builder.AddAttribute(20, "ondragstart", "event.dataTransfer.setData('', event.target.id);");
                        builder.AddAttribute(21, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, onChangeOrder));
                        // Each lambda captures its own `t`, since a C# foreach variable is fresh
                        // per iteration, so every zone reports its own item's id.
                        builder.AddAttribute(22, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, () => HandleDragEnter(t.Id.ToString())));
                        builder.AddAttribute(23, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragLeave));
                        builder.CloseElement();
                    }

                    builder.OpenElement(24, "div");
                    builder.AddAttribute(25, "class", "itinerary-container iti-" + t.Type);
                    builder.AddAttribute(26, "id", t.Status);
                    builder.AddAttribute(27, "style", "box-shadow: 0 0 0 4px " + t.UpdateColor);
                    // Only edit mode allows dragging, so HandleDragStart runs only then.
                    builder.AddAttribute(28, "draggable", CDay ? "true" : "false");
                    builder.AddAttribute(29, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, () => HandleDragStart(t.Id.ToString())));

                    // A non-empty Status shows an editing badge. UpdateUser must then be at least
                    // 45 characters long, or Substring throws; the badge shows everything after
                    // the first 45.
                    if (t.Status != "")
                    {
                        builder.OpenElement(30, "div");
                        builder.AddAttribute(31, "class", "itinerary-edit-container");
                        builder.OpenElement(32, "div");
                        builder.AddAttribute(33, "class", "itinerary-edit-icon-wrap");
                        builder.AddAttribute(34, "style", "background-color: " + t.UpdateColor);
                        builder.AddMarkupContent(35, "<img src=\"icon/i-edit-24-white.svg\">");
                        builder.CloseElement();
                        builder.OpenElement(36, "div");
                        builder.AddAttribute(37, "class", "itinerary-edit-username-wrap");
                        builder.AddAttribute(38, "style", "background-color: " + t.UpdateColor);
                        builder.AddContent(39, t.UpdateUser.Substring(45));
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.OpenElement(40, "div");
                    builder.AddAttribute(41, "class", "itinerary-item-header-wrap");
                    builder.OpenElement(42, "div");
                    builder.AddAttribute(43, "class", "item-header-icon");
                    // In edit mode the type icon is replaced by an ordering handle; outside it, an
                    // item with a null Icon shows no icon.
                    if (CDay)
                    {
                        builder.AddMarkupContent(44, "<img src=\"icon/i-ordering.svg\">");
                    }
                    else if (t.Icon != null)
                    {
                        builder.OpenElement(45, "i");
                        builder.AddAttribute(46, "class", t.Icon);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.OpenElement(47, "div");
                    builder.AddAttribute(48, "class", "item-header-title");
                    builder.OpenElement(49, "div");
                    builder.AddAttribute(50, "class", "item-name-wrap");
                    builder.OpenElement(51, "span");
                    builder.AddAttribute(52, "class", "item-name");
                    builder.AddContent(53, t.Name);
                    builder.CloseElement();
                    builder.OpenElement(54, "span");
                    builder.AddAttribute(55, "class", "item-subname");
                    builder.AddContent(56, t.SubName);
                    builder.CloseElement();
                    builder.CloseElement();
                    // Times appear only when NeedTime is false, which onClickDetail sets for
                    // transit and lodging drafts.
                    if (!t.NeedTime)
                    {
                        builder.OpenElement(57, "div");
                        builder.AddAttribute(58, "class", "item-time-wrap");
                        builder.OpenElement(59, "span");
                        builder.AddAttribute(60, "class", "item-sttime");
                        builder.AddContent(61, t.StartTime.ToString("hh':'mm"));
                        builder.CloseElement();
                        builder.OpenElement(62, "span");
                        builder.AddAttribute(63, "class", "item-endtime");
                        builder.AddContent(64, t.EndTime.ToString("hh':'mm"));
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(65, "div");
                    builder.AddAttribute(66, "class", "itinerary-item-info-wrap");
                    builder.AddMarkupContent(67, "<div class=\"item-detail-label info-label\"></div>");
                    builder.OpenElement(68, "div");
                    builder.AddAttribute(69, "class", "item-detail");
                    builder.AddContent(70, t.Info);
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(71, "div");
                    builder.AddAttribute(72, "class", "itinerary-item-tnum-wrap");
                    builder.AddMarkupContent(73, "<div class=\"item-detail-label tnum-label\"></div>");
                    builder.OpenElement(74, "div");
                    builder.AddAttribute(75, "class", "item-detail");
                    builder.AddContent(76, t.Ticket);
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(77, "div");
                    builder.AddAttribute(78, "class", "itinerary-item-btn-wrap");
                    // Exactly one button per item: a detail arrow outside edit mode, a delete
                    // button inside it.
                    if (!CDay)
                    {
                        builder.OpenElement(79, "button");
                        builder.AddAttribute(80, "class", "itinerary-btn-more");
                        builder.AddAttribute(81, "type", "button");
                        builder.AddAttribute(82, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onClickChange(t)));
                        builder.AddMarkupContent(83, "<img src=\"icon/i-right-arrow.svg\">");
                        builder.CloseElement();
                    }
                    if (CDay)
                    {
                        builder.OpenElement(84, "button");
                        builder.AddAttribute(85, "class", "itinerary-btn-delete");
                        builder.AddAttribute(86, "type", "button");
                        builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onClickRemoveItinerary(t.Id.ToString())));
                        builder.AddMarkupContent(88, "<img src=\"icon/i-delete-white.svg\">");
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // A trailing zone after the last item reports "last", so a drop there appends the
                // dragged item.
                if (CDay)
                {
                    builder.OpenElement(89, "div");
                    builder.AddAttribute(90, "class", "dragzone " + dropClass);
                    builder.AddAttribute(91, "ondragover", "event.preventDefault();");
                    builder.AddAttribute(92, "ondragstart", "event.dataTransfer.setData('', event.target.id);");
                    builder.AddAttribute(93, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, onChangeOrder));
                    builder.AddAttribute(94, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, () => HandleDragEnter(last)));
                    builder.AddAttribute(95, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragLeave));
                    builder.CloseElement();
                }
            }
            else if (!clientDay.InputView)
            {
                builder.AddMarkupContent(96, "<div class=\"itineraries-no-item\"><span>아직 추가된 일정이 없네요.<br>일정추가 버튼을 눌러 여행 일정을 추가해주세요!</span></div>");
            }

            if (clientDay.InputView)
            {
                // The name input binds both ways: its value is written from the draft, and
                // onchange writes the text back into `_itinerary.Name`, so the text reaches the
                // draft only once the browser raises change.
                builder.OpenElement(97, "div");
                builder.AddAttribute(98, "class", "itinerary-container itinerary-input");
                builder.OpenElement(99, "input");
                builder.AddAttribute(100, "type", "text");
                builder.AddAttribute(101, "name", "itiname");
                builder.AddAttribute(102, "autofocus");
                builder.AddAttribute(103, "value", BindConverter.FormatValue(_itinerary.Name));
                builder.AddAttribute(104, "onchange", EventCallback.Factory.CreateBinder(this, value => _itinerary.Name = value, _itinerary.Name));
                builder.SetUpdatesAttributeName("value");
                // Enter in this input saves through OnTripEnter, once EnterPress has been handed it.
                builder.AddElementReferenceCapture(133, r => itiName = r);
                builder.CloseElement();

                builder.OpenElement(105, "div");
                builder.AddAttribute(106, "class", "input-buttons");
                builder.OpenElement(107, "button");
                builder.AddAttribute(108, "class", "input-button transit");
                builder.AddAttribute(109, "type", "button");
                // Each type button sets the draft's Type and hands the draft itself, not a copy
                // made here, to OnItiDetail.
                builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onClickDetail("airplane")));
                builder.AddContent(111, "교통");
                builder.CloseElement();
                builder.OpenElement(112, "button");
                builder.AddAttribute(113, "class", "input-button lodging");
                builder.AddAttribute(114, "type", "button");
                builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onClickDetail("lodging")));
                builder.AddContent(116, "숙박");
                builder.CloseElement();
                builder.OpenElement(117, "button");
                builder.AddAttribute(118, "class", "input-button");
                builder.AddAttribute(119, "type", "button");
                builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onClickDetail("basic")));
                builder.AddContent(121, "상세");
                builder.CloseElement();
                builder.OpenElement(122, "button");
                builder.AddAttribute(123, "class", "input-button");
                builder.AddAttribute(124, "id", "save");
                builder.AddAttribute(125, "type", "button");
                builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClickSave));
                builder.AddContent(127, "저장");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Toggles the input form on the shared day object, so the flag lives in the trip data
            // rather than in this component.
            builder.OpenElement(128, "button");
            builder.AddAttribute(129, "class", "add-item square-btn btn-icon");
            builder.AddAttribute(130, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClickInput));
            builder.AddMarkupContent(131, "<img src=\"icon/i-add.svg\">");
            builder.AddMarkupContent(132, "<span>일정추가</span>");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Called from JavaScript. It fires the shared static event, so it saves the pending entry
        /// of every TripList currently subscribed and awaits each handler. When none are
        /// subscribed, it does nothing.
        /// </summary>
        [JSInvokable]
        public static async Task OnTripEnter()
        {
            foreach (Func<Task> save in OnClickSave?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                await save();
            }
        }

        /// <summary>
        /// Blazor calls this after each parameter update, not only the first. Removing before
        /// adding keeps exactly one handler per instance however often it runs, and the draft is
        /// rebuilt each time, so unsaved input is dropped on every parameter update.
        /// </summary>
        protected override void OnParametersSet()
        {
            OnClickSave -= onClickSave;
            OnClickSave += onClickSave;
            _itinerary = new ClientItinerary();
            _itinerary.Id = System.Guid.NewGuid();
            _itinerary.NeedTime = true;
            _itinerary.Date = date;
            _itinerary.Type = "basic";
            _itinerary.Status = "";
            _itinerary.UpdateUser = "";
            _itinerary.UpdateColor = "rgba(255, 255, 255, 0)";
            // The day is looked up again on each update, so InputView changes made on the old
            // ClientDay object are seen only if the new trip holds that same object.
            clientDay = trip.Days.FirstOrDefault(b => b.Date == date);
        }

        /// <summary>
        /// Runs after every render, not just the first, so EnterPress is called again on each
        /// render while the form is open.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (clientDay.InputView)
            {
                await JSRuntime.EnterPress(itiName);
            }
        }

        /// <summary>
        /// Without this removal the static event would keep calling a disposed instance on every
        /// Enter.
        /// </summary>
        public void Dispose()
        {
            OnClickSave -= onClickSave;
        }

        /// <summary>
        /// No await is used, so this runs synchronously; it returns Task only to fit the
        /// Func&lt;Task&gt; event. The field gets a new object rather than cleared fields, so the
        /// instance given to OnItiSave is not reused for the next entry. The defaults must stay in
        /// step with OnParametersSet.
        /// </summary>
        private async Task onClickSave()
        {
            OnItiSave?.Invoke(_itinerary);
            _itinerary = new ClientItinerary();
            _itinerary.Date = date;
            _itinerary.NeedTime = true;
            _itinerary.Type = "basic";
            _itinerary.Id = System.Guid.NewGuid();
            _itinerary.Status = "";
            _itinerary.UpdateUser = "";
            _itinerary.UpdateColor = "rgba(255, 255, 255, 0)";
        }

        private void HandleDragStart(String selectedItinerary)
        {
            draggedItinerary = selectedItinerary;
        }

        /// <summary>
        /// Clearing the target here means a drop counts only if a drop zone was entered after the
        /// last leave.
        /// </summary>
        private void HandleDragLeave()
        {
            droppedItinerary = "";
            dropClass = "";
        }

        /// <summary>
        /// The highlight is set even for the zone just before the dragged item itself, but that
        /// zone is not recorded as a target, so the previous target, or "", remains.
        /// </summary>
        private void HandleDragEnter(string id)
        {
            dropClass = "can-drop";
            if (draggedItinerary == id) return;
            droppedItinerary = id;
            // In WebAssembly this output goes to the browser console.
            System.Console.WriteLine(droppedItinerary);
        }

        /// <summary>
        /// Flips edit mode; the next render adds or removes the drop zones and swaps the buttons.
        /// </summary>
        private void onClickChangeDay()
        {
            if(CDay){
                CDay = false;
            }else{
                CDay = true;
            }
        }

        /// <summary>
        /// The local `trip` is a converted ObjTrip; `this.trip` is the parameter. The dragged id is
        /// removed first and the target's index is read afterwards, so the item lands just before
        /// the target. Example: [A,B,C], drag C onto the zone before A gives [A,B], index 0, then
        /// [C,A,B]; dragging A to "last" gives [B,C,A]. First throws if the target id is not in the
        /// list.
        /// </summary>
        private void onChangeOrder(){
            dropClass = "";
            // An empty target means the drop happened where no zone entry was recorded, so the
            // order is left unchanged.
            if(droppedItinerary != "") {
                ObjTrip trip = SandalConvert.ConvertTrip(this.trip);
                trip.Itineraries.Remove(draggedItinerary);
                if(droppedItinerary != "last"){
                    int index = trip.Itineraries.IndexOf(trip.Itineraries.First(c => c == droppedItinerary));
                    trip.Itineraries.Insert(index, draggedItinerary);
                }else{
                    trip.Itineraries.Add(draggedItinerary);
                }
                OnChangeOrder?.Invoke(trip);
                // Both ids are cleared only after a real reorder; a drop with no target leaves
                // `draggedItinerary` set until the next drag start.
                draggedItinerary = "";
                droppedItinerary = "";
            }
        }

        private void onClickInput()
        {
            if (clientDay.InputView)
            {
                clientDay.InputView = false;
            }
            else clientDay.InputView = true;
        }
        /// <summary>
        /// Passes an existing item to OnItiDetail to open its details.
        /// </summary>
        private void onClickChange(ClientItinerary itinerary)
        {
            OnItiDetail?.Invoke(itinerary);
        }

        /// <summary>
        /// Only transit and lodging set NeedTime to false, and nothing here sets it back: clicking
        /// transit and then detail sends a "basic" draft with NeedTime still false until the draft
        /// is reset.
        /// </summary>
        private void onClickDetail(string type)
        {
            _itinerary.Type = type;
            if(type == "airplane" || type == "lodging"){
                _itinerary.NeedTime = false;
            }
            OnItiDetail?.Invoke(_itinerary);
        }

        /// <summary>
        /// The count is checked after the parent callback has run; when it is 1 the day is treated
        /// as holding only the removed item, and edit mode is turned off so the toggle does not
        /// stay active on an empty day.
        /// </summary>
        private void onClickRemoveItinerary(string itinerary)
        {
            OnRemoveItinerary?.Invoke(itinerary);
            if(clientDay.Itineraries.Count == 1){
                CDay = false;
            }

        }
    }
}
