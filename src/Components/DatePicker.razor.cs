/*
 * Renders a month calendar for picking a trip's start and end dates and reports picks through
 * OnClickDate. OnInitialized fills in missing dates based on Epoint, then chooses the month to
 * show and the focused field. The first render builds the week grid. The month arrows and the
 * start and end buttons move dt and rebuild pickerLines, and onClickDate stores the clicked day in
 * the field chosen by its st argument.
 */
using Microsoft.AspNetCore.Components;

using Microsoft.AspNetCore.Components.WebAssembly.Http;

using Microsoft.JSInterop;

using Sandal.WASM.Models;

using Sandal.WASM.Services;

using Sandal.WASM.Components;

using System;

using System.Collections.Generic;

using System.Threading.Tasks;

namespace Sandal.WASM.Components
{
    public partial class DatePicker:LayoutComponentBase
    {
        [Parameter] public int Epoint { get; set; }
        [Parameter] public DateTime StartDate { get; set; }
        [Parameter] public DateTime EndDate { get; set; }
        [Parameter] public Action<PickRes> OnClickDate { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        /// <summary>
        /// Working copies of the dates; picks change these, and onClickDone reports them.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        string dpId;
        string SselectId, EselectId;
        DateTime dt;
        List<PickerLine> pickerLines;
        /// <summary>
        /// 1 means the start field is active and 2 the end field; SelType turns this into focus
        /// classes.
        /// </summary>
        int selType;
        private void onClickDone()
        {
            OnClickDate?.Invoke(new PickRes { _sdate = _startDate, _edate = _endDate });
        }
        protected override void OnInitialized()
        {
            // With Epoint 1 and no start date, the start is today, or two days before a given end
            // date: an end of 10 June gives a start of 8 June.
            if (StartDate == DateTime.MinValue && Epoint == 1)
            {
                if (EndDate == DateTime.MinValue)
                {
                    StartDate = DateTime.Today.Date;
                }
                else
                {
                    StartDate = EndDate.AddDays(-2);
                }
            }
            // In the same way, with Epoint 2 the end is tomorrow, or two days after a given start.
            if (EndDate == DateTime.MinValue && Epoint == 2)
            {
                if (StartDate == DateTime.MinValue)
                {
                    EndDate = DateTime.Today.Date.AddDays(1);
                }
                else
                {
                    EndDate = StartDate.AddDays(2);
                }
            }
            _startDate = StartDate;
            _endDate = EndDate;
            // Epoint 3 opens on the start date like Epoint 1, but under a different element id.
            switch (Epoint)
            {
                case 1:
                    dpId = "create-period";
                    dt=_startDate;
                    selType = 1;
                    break;
                case 2:
                    dpId = "create-period";
                    dt=_endDate;
                    selType = 2;
                    break;
                case 3:
                    dpId = "update-period";
                    selType = 1;
                    dt=_startDate;
                    break;
            }
            pickerLines = new List<PickerLine>();
            SelType();
        }
        protected async override Task OnAfterRenderAsync(bool firstRender)
        {

            if (firstRender)
            {
                // The grid is built after the first render, so StateHasChanged is needed to show
                // it.
                pickerLines = await GetPickerLines(dt.Year, dt.Month);
                StateHasChanged();
            }
        }
        /// <summary>
        /// Builds Sunday-to-Saturday rows for the month, with n as the current row. Blank cells pad
        /// the row before day 1 and after the last day. A month starting on Wednesday gets three
        /// leading blanks, and a month ending on Saturday gets no trailing ones.
        /// </summary>
        private async Task<List<PickerLine>> GetPickerLines(int year, int month)
        {
            DateTime d = DateTime.Parse(year.ToString() + '.' + month.ToString() + '.' + "1");
            int days = DateTime.DaysInMonth(year, month);
            DayOfWeek dayOfWeek = DayOfWeek.Sunday;
            int n = 0;
            List<PickerLine> dayresults = new List<PickerLine> { };
            dayresults.Add(new PickerLine { pickerDates = new List<PickerDate>() });
            for (; d.DayOfWeek != dayOfWeek; dayOfWeek++)
            {
                dayresults[0].pickerDates.Add(new PickerDate());
            }
            dayresults[0].pickerDates.Add(new PickerDate(d));
            string lastDay = year.ToString() + '.' + month.ToString() + '.' + days.ToString();
            while (d < Convert.ToDateTime(lastDay))
            {
                d = d.AddDays(1);
                if (d.DayOfWeek == DayOfWeek.Sunday)
                {
                    dayresults.Add(new PickerLine { pickerDates = new List<PickerDate>() });
                    n++;
                }
                dayresults[n].pickerDates.Add(new PickerDate(d));
            }
            for (; d.DayOfWeek != DayOfWeek.Saturday; d = d.AddDays(1))
            {
                dayresults[n].pickerDates.Add(new PickerDate());
            }
            return await Task.FromResult(dayresults);
        }
        private async Task nextMonth()
        {
            // AddMonths clamps the day, so 31 January becomes the last day of February; only the
            // year and month are read.
            dt = dt.AddMonths(1);
            pickerLines = await GetPickerLines(dt.Year, dt.Month);
        }
        private async Task preMonth()
        {
            dt = dt.AddMonths(-1);
            pickerLines = await GetPickerLines(dt.Year, dt.Month);
        }
        /// <summary>
        /// Shows the start date's month and activates the start field. GetPickerLines completes at
        /// once, so selType is set before this method returns.
        /// </summary>
        private async void StartDateBtn()
        {
            SselectId = "focused";
            EselectId = "unfocused";
            dt = _startDate;
            pickerLines = await GetPickerLines(dt.Year, dt.Month);
            selType = 1;
        }
        private async void EndDateBtn()
        {
            SselectId = "unfocused";
            EselectId = "focused";
            dt = _endDate;
            pickerLines = await GetPickerLines(dt.Year, dt.Month);
            selType = 2;
        }
        private void SelType()
        {
            if (selType == 2)
            {
                SselectId = "unfocused";
                EselectId = "focused";
            }
            else
            {
                SselectId = "focused";
                EselectId = "unfocused";
            }
        }
        /// <summary>
        /// st 1 sets the start and st 2 the end. With Epoint 1 or 2 the pair is reported at once;
        /// with Epoint 3 it is reported only when onClickDone is called.
        /// </summary>
        private void onClickDate(int st,DateTime d)
        {
            if (st == 1)
            {
                _startDate = d;
            }
            else if(st==2)
            {
                _endDate = d;
            } 
            if (Epoint < 3)
            {
                onClickDone();
            }
            StateHasChanged();
        }
        private class PickerLine
        {
            public List<PickerDate> pickerDates { get; set; }
        }
        private class PickerDate
        {
            public DateTime _date { get; set; }
            public string _name { get; set; }
            /// <summary>
            /// Blank padding cell with a MinValue date and an empty label.
            /// </summary>
            public PickerDate()
            {
                _date = DateTime.MinValue;
                _name = "";
            }
            public PickerDate(DateTime dt)
            {
                _date = dt;
                _name = dt.Day.ToString();
            }
        }
    }
}
