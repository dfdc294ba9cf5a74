/*
 * Renders the home page at "/" by building the Blazor render tree by hand. It has a landing
 * section with a button that opens a trip-creation flow, and a feedback form whose inputs bind
 * into a VocMessage that is posted through the trip service. Trip creation moves through two modal
 * steps driven by boolean flags: first name and dates, then a link step where the create button is
 * enabled only after the link has been copied. The trip Id is generated once in OnInitialized, so
 * the shown link, the copied link and the route opened after PostTrip all carry the same Guid.
 */
using System;
using Sandal.WASM.Services;
using Sandal.WASM.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sandal.WASM.JsInteropClasses;

namespace Sandal.WASM.Pages
{
    [Route("/")]
    public class Index : ComponentBase
    {
        /// <summary>
        /// Prefix joined with the trip Id both in the link modal's span and in the clipboard text,
        /// so the two strings stay identical.
        /// </summary>
        private const string TripLinkBase = "tripboard.example/trip/";

        [Inject] private ITripService tripService { get; set; }
        [Inject] private ClipboardService ClipboardService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        /// <summary>
        /// Id is assigned in OnInitialized, Name and the dates are filled by bound inputs and the
        /// date picker, and the whole object is sent by AddTrip.
        /// </summary>
        private ClientTrip clientTrip = new ClientTrip();
        /// <summary>
        /// modal shows the name/date step and linkModal shows the link step; onChangeLinkModal and
        /// onChangeModal always set them as opposites.
        /// </summary>
        private bool modal;
        private bool linkModal;
        /// <summary>
        /// Gates the enabled create button in the link step; it is cleared when going back, so
        /// returning to the link step requires copying again.
        /// </summary>
        private bool copied;
        /// <summary>
        /// Assigned in OnInitialized before the first render; BuildRenderTree reads its properties
        /// directly, so it must not be null while rendering.
        /// </summary>
        private VocMessage message;
        /// <summary>
        /// Which date picker is open; the click handlers set at most one of start and end to true,
        /// and onChangeDate clears both.
        /// </summary>
        private bool start;
        private bool end;

        /// <summary>
        /// Sequence numbers are fixed literals that the diffing uses to match frames between
        /// renders, so each must stay unique and keep its place in source order. Helpers reserve
        /// ranges: AddBoundValue takes n and n+1 (hence 21 then 23), and AddDateSelector takes n
        /// through n+10 (65–75 and 80–90).
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "home-container");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "home-wrap");
            builder.AddMarkupContent(4, "<div class=\"home-title\">동행자들과 함께 실시간으로<br>여행 계획을 세워보세요.</div>\r\n        ");
            builder.AddMarkupContent(5, "<div class=\"home-desc\">Sandal에서는 링크를 공유해 일행을 초대하고<br>실시간으로 이야기를 나누며 함께 여행을 계획할 수 있어요.<br>지금 바로 Sandal에서 ‘우리의 여행’을 만들어보세요!</div>\r\n        ");
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "class", "square-btn btn-large");
            // An EventCallback created with this as receiver re-renders the component after the
            // handler runs, so setting the flag is enough to show the modal.
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => modal = true));
            builder.AddMarkupContent(9, "우리의 여행 만들기");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n    ");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "home-email-container");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "home-email-wrap");
            builder.AddMarkupContent(15, "<div class=\"home-email-icon\"><i class=\"em em-email\" aria-role=\"presentation\" aria-label=\"ENVELOPE\"></i></div>\r\n            ");
            builder.AddMarkupContent(16, "<div class=\"home-email-title\">Sandal에게 이메일 보내기</div>\r\n            ");
            builder.AddMarkupContent(17, "<div class=\"home-email-desc\">Sandal에게 여러분의 소중한 의견을 보내주세요!</div>\r\n            ");

            builder.OpenElement(18, "input");
            builder.AddAttribute(19, "type", "text");
            builder.AddAttribute(20, "placeholder", "이름");
            // Binding uses the change event, so the model updates when the field commits its
            // value, not on every keystroke.
            AddBoundValue(builder, 21, message.Customer, value => message.Customer = value);
            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n            ");

            builder.OpenElement(24, "input");
            builder.AddAttribute(25, "type", "text");
            builder.AddAttribute(26, "placeholder", "이메일 주소");
            AddBoundValue(builder, 27, message.Email, value => message.Email = value);
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n            ");

            builder.OpenElement(30, "textarea");
            builder.AddAttribute(31, "placeholder", "아쉬웠던 점, 좋았던 점 모두 상관없어요! 샌들을 사용하며 들었던 생각을 자유롭게 적어주세요.");
            AddBoundValue(builder, 32, message.Message, value => message.Message = value);
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n            ");

            builder.OpenElement(35, "button");
            builder.AddAttribute(36, "class", "square-btn btn-large");
            builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClickVoc));
            builder.AddMarkupContent(38, "이메일 보내기");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Rendered only while modal is true; the cancel button and onChangeLinkModal both hide
            // it.
            if (modal)
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "modal-wrap create-trip-modal");
                builder.OpenElement(41, "header");
                builder.AddAttribute(42, "class", "modal-header");
                builder.AddMarkupContent(43, "<div class=\"modal-header-title text-modal-header-title\">여행 만들기</div>\r\n            ");
                builder.OpenElement(44, "button");
                builder.AddAttribute(45, "class", "btn-only-icon");
                builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => modal = false));
                builder.AddMarkupContent(47, "<img src=\"icon/i-cancel.svg\">");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(48, "\r\n        ");

                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "modal-trip-name-wrap");
                builder.AddMarkupContent(51, "<div class=\"text-modal-subtitle\">여행 이름</div>\r\n            ");
                builder.OpenElement(52, "input");
                builder.AddAttribute(53, "class", "item-wrap");
                builder.AddAttribute(54, "type", "text");
                // The 13-character limit is applied only by the browser attribute; nothing in this
                // class checks the name's length.
                builder.AddAttribute(55, "maxlength", "13");
                builder.AddAttribute(56, "placeholder", "여행 이름을 입력해주세요 (공백 포함 13자)");
                AddBoundValue(builder, 57, clientTrip.Name, value => clientTrip.Name = value);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(59, "\r\n        ");

                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "modal-trip-date-wrap");

                builder.OpenElement(62, "div");
                builder.AddAttribute(63, "class", "trip-date-start");
                builder.AddMarkupContent(64, "<div class=\"text-modal-subtitle\">시작일</div>\r\n                ");
                // The last argument is passed as Epoint to DatePicker: 1 for the start selector
                // here and 2 for the end selector below.
                AddDateSelector(builder, 65, clientTrip.StartDate, start, onClickStartBtn, 1);
                builder.CloseElement();
                builder.AddMarkupContent(76, "\r\n            ");

                builder.OpenElement(77, "div");
                builder.AddAttribute(78, "class", "trip-date-end");
                builder.AddMarkupContent(79, "<div class=\"text-modal-subtitle\">종료일</div>\r\n                ");
                AddDateSelector(builder, 80, clientTrip.EndDate, end, onClickEndBtn, 2);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(91, "\r\n        ");

                builder.OpenElement(92, "div");
                builder.AddAttribute(93, "class", "modal-btn");
                builder.OpenElement(94, "button");
                builder.AddAttribute(95, "class", "square-btn btn-normal");
                // Advances to the link step with clientTrip as it stands; an empty name or unset
                // dates do not block the move.
                builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onChangeLinkModal));
                builder.AddMarkupContent(97, "다음");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            if (linkModal)
            {
                builder.OpenElement(98, "div");
                builder.AddAttribute(99, "class", "modal-wrap modal-copy-link");
                builder.OpenElement(100, "div");
                builder.AddAttribute(101, "class", "copy-link-title-wrap");
                builder.OpenElement(102, "button");
                builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onChangeModal));
                builder.AddMarkupContent(104, "<img src=\"icon/i-back.svg\">");
                builder.CloseElement();
                builder.AddMarkupContent(105, "\r\n            ");
                builder.AddMarkupContent(106, "<div class=\"copy-link-title\"><span id=\"highlight\">여행 링크</span>를 저장해주세요!</div>");
                builder.CloseElement();
                builder.AddMarkupContent(107, "\r\n        ");
                builder.AddMarkupContent(108, "<div class=\"copy-link-body\">\r\n            아직은 오직 url을 통해서만 여행 페이지에 접속할 수 있어요.<br>\r\n            일정 링크가 없이는...돌아오실 수 없답니다...😭<br>\r\n            본격적으로 여행 계획을 세우기 전에 먼저 링크를 저장해주세요!\r\n        </div>\r\n        ");

                builder.OpenElement(109, "div");
                builder.AddAttribute(110, "class", "item-wrap trip-link-wrap");
                builder.OpenElement(111, "span");
                builder.AddAttribute(112, "class", "trip-link");
                builder.AddContent(113, TripLinkBase);
                // The Guid is rendered through its ToString, the same hyphenated form used in the
                // clipboard text and in the navigation route.
                builder.AddContent(114, clientTrip.Id);
                builder.CloseElement();
                builder.AddMarkupContent(115, "\r\n            ");
                builder.OpenElement(116, "button");
                builder.AddAttribute(117, "class", "square-btn btn-normal");
                builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyToClipboard));
                builder.AddMarkupContent(119, "URL복사");
                builder.CloseElement();
                builder.CloseElement();

                // Until copied is true, the else branch renders a static create button with no
                // click handler.
                if (copied)
                {
                    builder.AddMarkupContent(120, "<div class=\"copy-link-done\">URL이 클립보드에 복사되었습니다.</div>\r\n            ");
                    builder.OpenElement(121, "div");
                    builder.AddAttribute(122, "class", "btn-wrap");
                    builder.OpenElement(123, "button");
                    builder.AddAttribute(124, "class", "square-btn btn-large");
                    builder.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddTrip));
                    builder.AddMarkupContent(126, "여행 만들기");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(127, "<div class=\"btn-wrap\"><button class=\"square-btn btn-large\" id=\"btn-disabled\">여행 만들기</button></div>");
                }
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Emits the value attribute and its onchange binder at sequence and sequence + 1.
        /// CreateBinder converts the event's value to a string and passes it to setter.
        /// SetUpdatesAttributeName must follow the onchange frame; it tells the renderer that this
        /// event updates "value", keeping the browser's value in step on the next diff.
        /// </summary>
        private void AddBoundValue(RenderTreeBuilder builder, int sequence, string value, Action<string> setter)
        {
            builder.AddAttribute(sequence, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(sequence + 1, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
        }

        /// <summary>
        /// Uses sequence through sequence + 10. A date equal to DateTime.MinValue, the default for
        /// an unset DateTime, shows the placeholder instead of a date. Dates render as "yyyy.M.d",
        /// so single-digit months and days are not zero-padded.
        /// </summary>
        private void AddDateSelector(RenderTreeBuilder builder, int sequence, DateTime date, bool showPicker, Action onClick, int point)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "item-wrap select-date");
            builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            if (date != DateTime.MinValue)
            {
                builder.OpenElement(sequence + 3, "span");
                builder.AddContent(sequence + 4, date.ToString("yyyy.M.d"));
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(sequence + 5, "<span class=\"placeholder\">날짜를 선택해주세요</span>");
            }
            if (showPicker)
            {
                // Both selectors pass both trip dates to the picker, and either picker's
                // OnClickDate callback goes to onChangeDate.
                builder.OpenComponent<Sandal.WASM.Components.DatePicker>(sequence + 6);
                builder.AddAttribute(sequence + 7, "StartDate", clientTrip.StartDate);
                builder.AddAttribute(sequence + 8, "EndDate", clientTrip.EndDate);
                builder.AddAttribute(sequence + 9, "OnClickDate", (Action<Models.PickRes>)(e => onChangeDate(e)));
                builder.AddAttribute(sequence + 10, "Epoint", point);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Generated once per component instance, before the first render, so the link and the
            // later navigation agree.
            clientTrip.Id = Guid.NewGuid();
            message = new VocMessage();
        }

        private void onClickVoc()
        {
            // The form is cleared by swapping in a fresh VocMessage right after the call, so the
            // bound inputs render empty on the next render.
            tripService.PostVoc(message);
            message = new VocMessage();
        }

        private void onChangeDate(Models.PickRes e)
        {
            // Both dates are taken from the picker result whichever selector was opened, and .Date
            // drops any time-of-day part.
            clientTrip.StartDate = e._sdate.Date;
            clientTrip.EndDate = e._edate.Date;
            start = false;
            end = false;
            // The picker calls back through a plain Action, not an EventCallback, so no automatic
            // re-render follows; this call is what closes the picker on screen.
            StateHasChanged();
        }
        private void onClickStartBtn()
        {
            start = true;
            end = false;
        }
        private void onClickEndBtn()
        {
            start = false;
            end = true;
        }
        private void onChangeLinkModal()
        {
            modal = false;
            linkModal = true;
            StateHasChanged();
        }
        private void onChangeModal()
        {
            modal = true;
            linkModal = false;
            // Clears copied so the link step starts again with the create button disabled.
            copied = false;
            StateHasChanged();
        }
        /// <summary>
        /// The copied text must match the link shown in the link modal. Both are built from
        /// TripLinkBase followed by the Id.
        /// </summary>
        private async System.Threading.Tasks.Task CopyToClipboard()
        {
            // A failed clipboard write is only logged. copied stays false, so the create button
            // stays disabled and the user can retry.
            try
            {
                await ClipboardService.WriteTextAsync($"{TripLinkBase}{clientTrip.Id}");
                copied = true;
            }
            catch
            {
                System.Console.WriteLine("Cannot write text to clipboard");
            }
        }

        private async System.Threading.Tasks.Task AddTrip()
        {
            // Awaited before navigating, so the trip is posted before the Trip page opens; if
            // PostTrip throws, navigation does not happen. The relative route resolves against the
            // app's base URI.
            await tripService.PostTrip(clientTrip);
            NavigationManager.NavigateTo($"Trip/{clientTrip.Id}");
        }
    }
}
