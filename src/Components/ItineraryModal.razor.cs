/*
 * Renders an edit dialog for one itinerary entry that arrives as a cascading value, building the
 * markup by hand with RenderTreeBuilder and helpers that each claim a fixed block of sequence
 * numbers. OnParametersSet points the working field at the cascaded object and fills in a default
 * icon, so every bound input, radio click and icon pick writes straight into that shared instance.
 * Date selects list one option per trip day, and time selects list the static time options, or a
 * disabled placeholder when NeedTime is true. Save hands the edited object to OnItiSave and cancel
 * calls OnItiCancle with false; neither copies nor reverts anything.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using Sandal.WASM.Models;

namespace Sandal.WASM.Components
{
    public class ItineraryModal : ComponentBase
    {
        /// <summary>
        /// Supplied by an ancestor as a cascading value of this type. Type, Icon and NeedTime are
        /// read from it during render without null checks, so it must be present before the first
        /// render.
        /// </summary>
        [CascadingParameter]
        ClientItinerary _itinerary { get; set; }

        /// <summary>
        /// Only StartDate and Days.Count are read, to build the date options, so both must be set
        /// before the first render.
        /// </summary>
        [Parameter]
        public ClientTrip trip { get; set; }

        /// <summary>
        /// Receives the same instance as the cascaded entry, not a copy, so the caller gets edits
        /// that were already applied by the bindings.
        /// </summary>
        [Parameter]
        public Action<ClientItinerary> OnItiSave { get; set; }
        /// <summary>
        /// Called with false from the header's cancel button; values already written into the entry
        /// by the bindings stay in place.
        /// </summary>
        [Parameter]
        public Action<bool> OnItiCancle { get; set; }

        /// <summary>
        /// Shared by every instance; in AddTimeSelect each option's timeValue becomes the option
        /// value and its timeString the visible label.
        /// </summary>
        static readonly List<TimeOptionValue> _timeOptions = TimeOptionValue.TimeOptions();

        /// <summary>
        /// Feeds the icon picker list and the random default icon; OnParametersSet indexes 0 to 10,
        /// so the list needs at least 11 entries.
        /// </summary>
        static readonly List<string> _emojiOptions = EmojiOptionValue.EmojiOptions();

        /// <summary>
        /// Set to the same reference as _itinerary in OnParametersSet, so after that the two names
        /// read and write one object.
        /// </summary>
        ClientItinerary itinerary;
        /// <summary>
        /// True while the icon picker list is open; the icon button sets it and onClickIcon clears
        /// it, and the re-render that follows each event callback shows or hides the list.
        /// </summary>
        bool iModal=false;

        /// <summary>
        /// Formats the visible label of each date option; the day-name part follows the current
        /// culture.
        /// </summary>
        const string DateFormat = "yyyy년 M월 d일 (ddd)";

        /// <summary>
        /// Sequence numbers are literals and must stay unique and in the same order on every render
        /// so the diff can match frames; the gaps between literals are the blocks each helper uses.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "modal-wrap");
            // The id follows Type, so it changes as soon as a transit radio is clicked.
            builder.AddAttribute(2, "id", "modal-" + _itinerary.Type);

            builder.OpenElement(3, "header");
            builder.AddAttribute(4, "class", "modal-header");
            builder.AddMarkupContent(5, "<div class=\"modal-header-title text-modal-header-title\"></div>\r\n            ");
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "class", "btn-only-icon");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(onClickCancle)));
            builder.AddMarkupContent(9, "<img src=\"icon/i-cancel.svg\">");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n        ");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "modal-title-container");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "modal-icon-container");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "modal-icon-wrap");
            builder.AddMarkupContent(17, "<div class=\"text-modal-subtitle\">아이콘</div>\r\n                    ");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "icon-select-wrap");
            // Lodging entries get a button without a click handler, so their icon cannot be
            // changed here; every other type can open the picker.
            if (_itinerary.Type != "lodging")
            {
                builder.OpenElement(20, "button");
                builder.AddAttribute(21, "class", "item-wrap");
                // Only opens the picker; the re-render after the click draws the option list below
                // the button.
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => iModal = true)));
                builder.OpenElement(23, "i");
                builder.AddAttribute(24, "class", _itinerary.Icon);
                builder.CloseElement();
                builder.CloseElement();
                if (iModal)
                {
                    builder.OpenElement(25, "div");
                    builder.AddAttribute(26, "class", "icon-option-wrap style-select-option");
                    builder.AddMarkupContent(27, "<header>아이콘 선택</header>\r\n                                    ");
                    builder.OpenElement(28, "ul");
                    // Sequence numbers 29 to 33 repeat for each emoji, as loops require. A foreach
                    // variable is fresh per iteration, so each button's lambda passes its own
                    // emoji to onClickIcon.
                    foreach (string emoji in _emojiOptions)
                    {
                        builder.OpenElement(29, "button");
                        builder.AddAttribute(30, "class", "icon-set");
                        builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => onClickIcon(emoji))));
                        builder.OpenElement(32, "i");
                        builder.AddAttribute(33, "class", emoji);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                builder.OpenElement(34, "button");
                builder.AddAttribute(35, "class", "item-wrap");
                builder.OpenElement(36, "i");
                builder.AddAttribute(37, "class", _itinerary.Icon);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(38, "\r\n                ");

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "modal-icon-control-container");
            builder.AddMarkupContent(41, "<div class=\"text-modal-subtitle\">세부항목</div>\r\n                    ");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "modal-icon-control-wrap item-wrap");
            // Each radio takes up to 10 sequence numbers (seq to seq+9), so 44 leaves the next
            // free number at 54. The radio of the current Type is marked checked.
            AddTransitRadio(builder, 44, "r-flight", "airplane", _itinerary.Type == "airplane", "em em-airplane", "AIRPLANE", "항공");
            builder.AddMarkupContent(54, "\r\n                        ");
            AddTransitRadio(builder, 55, "r-train", "train", _itinerary.Type == "train", "em em-train2", "TRAIN", "기차");
            builder.AddMarkupContent(64, "\r\n                        ");
            AddTransitRadio(builder, 65, "r-bus", "bus", _itinerary.Type == "bus", "em em-oncoming_bus", "ONCOMING BUS", "버스");
            builder.AddMarkupContent(74, "\r\n                        ");
            AddTransitRadio(builder, 75, "r-others", "others", _itinerary.Type == "others", "em em-athletic_shoe", "ATHLETIC SHOE", "기타");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(84, "\r\n            ");

            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "modal-name-container");
            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "modal-first-name");
            builder.AddMarkupContent(89, "<label class=\"text-modal-subtitle\"></label>\r\n                    ");
            // A text input without a placeholder takes five numbers, here 90 to 94, so the next
            // literal is 95.
            AddTextInput(builder, 90, "item-wrap text-modal-body", null, itinerary.Name, value => itinerary.Name = value);
            builder.CloseElement();
            builder.AddMarkupContent(95, "\r\n                ");
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "modal-second-name");
            builder.AddMarkupContent(98, "<label class=\"text-modal-subtitle\"></label>\r\n                    ");
            AddTextInput(builder, 99, "item-wrap text-modal-body", null, itinerary.SubName, value => itinerary.SubName = value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(104, "\r\n        ");

            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "modal-info-wrap");
            builder.AddMarkupContent(107, "<label class=\"text-modal-subtitle item-info\"></label>\r\n            ");
            AddTextInput(builder, 108, "item-wrap phone-input", null, itinerary.Info, value => itinerary.Info = value);
            builder.CloseElement();
            builder.AddMarkupContent(113, "\r\n        ");

            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "modal-tnum-wrap");
            builder.AddMarkupContent(116, "<label class=\"text-modal-subtitle item-tnum\"></label>\r\n            ");
            // With a placeholder the helper takes six numbers, 117 to 122, leaving 123 as the next
            // literal.
            AddTextInput(builder, 117, "item-wrap phone-input", "예) 1234567", itinerary.Ticket, value => itinerary.Ticket = value);
            builder.CloseElement();
            builder.AddMarkupContent(123, "\r\n        ");

            builder.OpenElement(124, "div");
            builder.AddAttribute(125, "class", "modal-today-wrap");
            builder.AddMarkupContent(126, "<div class=\"text-modal-subtitle\">날짜</div>\r\n            ");
            // A date select takes eight numbers, 127 to 134, with 131 to 134 repeating for each
            // day option.
            AddDateSelect(builder, 127, "item-wrap select-arrow", itinerary.Date, value => itinerary.Date = value);
            builder.CloseElement();
            builder.AddMarkupContent(135, "\r\n        ");

            builder.OpenElement(136, "div");
            builder.AddAttribute(137, "class", "modal-today-time-container");
            builder.OpenElement(138, "div");
            builder.AddAttribute(139, "class", "modal-start-time-wrap");
            builder.AddMarkupContent(140, "<label class=\"text-modal-subtitle\">시작시간</label>");
            // The picker block runs from 141 to 155: 141 to 149 serve the enabled form and 150 to
            // 155 the disabled one; the end picker mirrors this at 161 to 175.
            AddTimePicker(builder, 141, itinerary.StartTime, value => itinerary.StartTime = value);
            builder.CloseElement();
            builder.AddMarkupContent(156, "\r\n            ");
            builder.AddMarkupContent(157, "<div class=\"time-range\">~</div>\r\n            ");
            builder.OpenElement(158, "div");
            builder.AddAttribute(159, "class", "modal-end-time-wrap");
            builder.AddMarkupContent(160, "<label class=\"text-modal-subtitle\">종료시간</label>");
            AddTimePicker(builder, 161, itinerary.EndTime, value => itinerary.EndTime = value);
            builder.CloseElement();
            builder.AddMarkupContent(176, "\r\n            ");
            builder.OpenElement(177, "div");
            builder.AddAttribute(178, "class", "time-check-wrap");
            builder.OpenElement(179, "input");
            builder.AddAttribute(180, "type", "checkbox");
            builder.AddAttribute(181, "id", "time-check");
            builder.AddAttribute(182, "name", "시간입력");
            // Checked when NeedTime is true; toggling it flips NeedTime, and the re-render swaps
            // the time pickers above for disabled placeholders and drops the time selects in the
            // rows below.
            builder.AddAttribute(183, "checked", BindConverter.FormatValue(itinerary.NeedTime));
            builder.AddAttribute(184, "onchange", EventCallback.Factory.CreateBinder(this, new Action<bool>(value => itinerary.NeedTime = value), itinerary.NeedTime));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(185, "\r\n                ");
            builder.AddMarkupContent(186, "<label for=\"time-check\"><div class=\"time-check-icon\"><img src=\"icon/i-check.svg\"></div>\r\n                    <span>시간 입력 안함</span></label>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(187, "\r\n        ");

            builder.OpenElement(188, "div");
            builder.AddAttribute(189, "class", "modal-time-container");
            builder.OpenElement(190, "div");
            builder.AddAttribute(191, "class", "modal-start-container");
            builder.AddMarkupContent(192, "<label class=\"text-modal-subtitle\"></label>\r\n                ");
            builder.OpenElement(193, "div");
            builder.AddAttribute(194, "class", "modal-start-datetime-wrap item-wrap");
            // Binds Date like the select above, so both show and set the same value.
            AddDateSelect(builder, 195, "select-date", itinerary.Date, value => itinerary.Date = value);
            builder.AddMarkupContent(203, "\r\n                    ");
            builder.AddMarkupContent(204, "<span class=\"datetime-seperator\">|</span>");
            // When NeedTime is true no time select is drawn here and numbers 205 to 211 simply go
            // unused in that render.
            if (!_itinerary.NeedTime)
            {
                AddTimeSelect(builder, 205, "select-time", itinerary.StartTime, value => itinerary.StartTime = value);
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(212, "\r\n            ");
            builder.AddMarkupContent(213, "<div class=\"time-range\">~</div>\r\n            ");
            builder.OpenElement(214, "div");
            builder.AddAttribute(215, "class", "modal-end-container");
            builder.AddMarkupContent(216, "<label class=\"text-modal-subtitle\"></label>\r\n                ");
            builder.OpenElement(217, "div");
            builder.AddAttribute(218, "class", "modal-end-datetime-wrap item-wrap");
            // The end row binds SubDate instead of Date, so start and end days can differ; both
            // offer the same trip days.
            AddDateSelect(builder, 219, "select-date", itinerary.SubDate, value => itinerary.SubDate = value);
            builder.AddMarkupContent(227, "\r\n                    ");
            builder.AddMarkupContent(228, "<span class=\"datetime-seperator\">|</span>");
            if (!_itinerary.NeedTime)
            {
                AddTimeSelect(builder, 229, "select-time", itinerary.EndTime, value => itinerary.EndTime = value);
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(236, "\r\n        ");

            builder.OpenElement(237, "div");
            builder.AddAttribute(238, "class", "modal-phone-wrap");
            builder.AddMarkupContent(239, "<label class=\"text-modal-subtitle\">연락처</label>\r\n            ");
            AddTextInput(builder, 240, "item-wrap phone-input", "연락처를 입력해주세요", itinerary.PhoneNum, value => itinerary.PhoneNum = value);
            builder.CloseElement();
            builder.AddMarkupContent(246, "\r\n        ");

            builder.OpenElement(247, "div");
            builder.AddAttribute(248, "class", "modal-url-wrap");
            builder.AddMarkupContent(249, "<label class=\"text-modal-subtitle\">URL</label>\r\n            ");
            AddTextInput(builder, 250, "item-wrap url-input", "URL을 입력해주세요", itinerary.Url, value => itinerary.Url = value);
            builder.CloseElement();
            builder.AddMarkupContent(256, "\r\n        ");

            builder.OpenElement(257, "div");
            builder.AddAttribute(258, "class", "modal-save-wrap");
            builder.OpenElement(259, "button");
            builder.AddAttribute(260, "class", "edit-item-save-btn square-btn btn-normal");
            // Passes the working reference as it is, with no checks on the entered values.
            builder.AddAttribute(261, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(onClickSave)));
            builder.AddMarkupContent(262, "저장");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Draws one radio of the shared transit group with its label, using seq to seq+9. The
        /// checked attribute comes from isChecked rather than a binding, so a click changes Type
        /// through the handler and the next render marks the matching radio. With seq 44 and Type
        /// airplane, checked takes 51, the spacer 52 and the label 53; with any other Type the
        /// spacer is 51 and the label 52.
        /// </summary>
        void AddTransitRadio(RenderTreeBuilder builder, int seq, string id, string type, bool isChecked, string iconClass, string ariaLabel, string text)
        {
            builder.OpenElement(seq, "div");
            builder.AddAttribute(seq + 1, "class", "radio-wrap");
            builder.OpenElement(seq + 2, "input");
            builder.AddAttribute(seq + 3, "type", "radio");
            builder.AddAttribute(seq + 4, "name", "transit");
            builder.AddAttribute(seq + 5, "id", id);
            // Only Type changes here. Icon keeps its current value.
            builder.AddAttribute(seq + 6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => onClickChangeType(type))));
            // next begins right after the fixed attributes; when present, the checked attribute
            // pushes the two markup frames one number later.
            int next = seq + 7;
            if (isChecked)
            {
                builder.AddAttribute(next++, "checked");
            }
            builder.CloseElement();
            builder.AddMarkupContent(next++, "\r\n                            ");
            // The label's for matches the input id, so clicking the icon or text picks this radio.
            builder.AddMarkupContent(next, $"<label for=\"{id}\"><i class=\"{iconClass}\" aria-role=\"presentation\" aria-label=\"{ariaLabel}\"></i>\r\n                                <span>{text}</span></label>");
            builder.CloseElement();
        }

        /// <summary>
        /// Draws a text input bound to one string: value shows the current text and onchange passes
        /// the converted text to setter, so updates arrive when the user commits the field rather
        /// than on each keystroke. Uses seq to seq+4, plus one more when placeholder is non-null,
        /// and callers leave room for that extra number.
        /// </summary>
        void AddTextInput(RenderTreeBuilder builder, int seq, string cssClass, string placeholder, string value, Action<string> setter)
        {
            builder.OpenElement(seq++, "input");
            builder.AddAttribute(seq++, "class", cssClass);
            builder.AddAttribute(seq++, "type", "text");
            if (placeholder != null)
            {
                builder.AddAttribute(seq++, "placeholder", placeholder);
            }
            builder.AddAttribute(seq++, "value", BindConverter.FormatValue(value));
            // seq is not incremented here because this is the last number the helper uses.
            builder.AddAttribute(seq, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            // Marks onchange as updating value, so the renderer keeps its copy of value in step
            // with what the user typed.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// Draws a select bound to a DateTime with one option per trip day, counting up from
        /// trip.StartDate: with three entries in Days the options are StartDate, StartDate plus one
        /// day and StartDate plus two days. Uses seq to seq+7, with seq+4 to seq+7 repeating for
        /// each option; when Days is empty the select has no options.
        /// </summary>
        void AddDateSelect(RenderTreeBuilder builder, int seq, string cssClass, DateTime value, Action<DateTime> setter)
        {
            builder.OpenElement(seq, "select");
            builder.AddAttribute(seq + 1, "class", cssClass);
            builder.AddAttribute(seq + 2, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(seq + 3, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
            for (int day = 0; day < trip.Days.Count; day++)
            {
                DateTime date = trip.StartDate.AddDays(day);
                builder.OpenElement(seq + 4, "option");
                builder.AddAttribute(seq + 5, "class", "select-date");
                builder.AddAttribute(seq + 6, "value", date);
                builder.AddContent(seq + 7, date.ToString(DateFormat));
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Chooses between a live time select and a disabled one-option select by NeedTime. The
        /// live branch uses seq to seq+8, with the inner class-less AddTimeSelect at seq+2 to
        /// seq+7, and the disabled branch uses seq+9 to seq+14, so the branches never share a
        /// number and callers reserve fifteen.
        /// </summary>
        void AddTimePicker(RenderTreeBuilder builder, int seq, TimeSpan value, Action<TimeSpan> setter)
        {
            if (!_itinerary.NeedTime)
            {
                builder.OpenElement(seq, "div");
                builder.AddAttribute(seq + 1, "class", "select-time-wrap item-wrap");
                AddTimeSelect(builder, seq + 2, null, value, setter);
                builder.AddMarkupContent(seq + 8, "\r\n                        <img class=\"select-time-icon\" src=\"icon/i-down-arrow.svg\">");
                builder.CloseElement();
            }
            else
            {
                // The disabled select has no binding, so the stored time is left as it is while
                // NeedTime is true.
                int next = seq + 9;
                builder.OpenElement(next, "select");
                builder.AddAttribute(next + 1, "class", "item-wrap");
                builder.AddAttribute(next + 2, "disabled");
                builder.OpenElement(next + 3, "option");
                builder.AddAttribute(next + 4, "value");
                builder.AddContent(next + 5, "00:00");
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Draws a select bound to a TimeSpan with one option per entry in _timeOptions. Without a
        /// class it takes six numbers, seq to seq+5; with one it takes seven: at 205 the select is
        /// 205, class 206, value 207, onchange 208 and the option block 209 to 211.
        /// </summary>
        void AddTimeSelect(RenderTreeBuilder builder, int seq, string cssClass, TimeSpan value, Action<TimeSpan> setter)
        {
            builder.OpenElement(seq++, "select");
            if (cssClass != null)
            {
                builder.AddAttribute(seq++, "class", cssClass);
            }
            builder.AddAttribute(seq++, "value", BindConverter.FormatValue<TimeSpan>(value));
            builder.AddAttribute(seq++, "onchange", EventCallback.Factory.CreateBinder<TimeSpan>(this, setter, value));
            // Marks onchange as updating value, so the shown selection follows the user's pick
            // until the next render.
            builder.SetUpdatesAttributeName("value");
            foreach (TimeOptionValue option in _timeOptions)
            {
                builder.OpenElement(seq, "option");
                builder.AddAttribute(seq + 1, "value", option.timeValue);
                builder.AddContent(seq + 2, option.timeString);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// This runs on every parameter update, including re-renders of the parent. An entry with
        /// no icon yet gets the default of its Type; a stored or picked icon is kept. Unknown types
        /// get a random icon from the first 11 entries of _emojiOptions.
        /// </summary>
        protected override void OnParametersSet()
        {
            Random rnd = new Random();
            // Assigned before the icon check so the working field is refreshed even when the
            // method returns early.
            itinerary = _itinerary;

            if (!string.IsNullOrEmpty(_itinerary.Icon)) return;
            // Defaults are written into the cascaded object itself, so the owner sees the new icon
            // even if the dialog is later cancelled.
            switch(_itinerary.Type)
            {
                case "airplane" :
                    _itinerary.Icon = "em em-airplane";
                    break;
                case "train" :
                    _itinerary.Icon = "em em-train2";
                    break;
                case "bus" :
                    _itinerary.Icon = "em em-oncoming_bus";
                    break;
                case "others" :
                    _itinerary.Icon = "em em-athletic_shoe";
                    break;
                case "lodging" :
                    _itinerary.Icon = "em em-house_with_garden";
                    break;
                default :
                    _itinerary.Icon = _emojiOptions[rnd.Next(0,11)];
                    break;
            }
        }

        void onClickSave()
        {
            // Without a handler the click does nothing else; closing the dialog is left to whoever
            // handles it.
            OnItiSave?.Invoke(itinerary);
        }

        void onClickCancle()
        {
            // false is the only value this component ever passes to OnItiCancle.
            OnItiCancle?.Invoke(false);
        }
        void onClickIcon(string e)
        {
            // Icon is set on the shared object, so it takes effect without a save.
            itinerary.Icon = e;
            // Closes the picker; the re-render after the click removes the list.
            iModal = false;
        }

        void onClickChangeType(string type)
        {
            // Each radio sets one of four transit types, so after a click the icon area shows the
            // picker button even if the entry was lodging; Icon keeps its old value.
            _itinerary.Type = type;
        }

        void onClickChangeEmoji(string emojiAddress)
        {
            // Unlike onClickIcon, this sets the icon on the shared entry without closing the
            // picker.
            _itinerary.Icon = emojiAddress;
        }
    }
}
