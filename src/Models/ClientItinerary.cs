/*
 * Holds one itinerary entry of a trip day: its kind, names, dates, time span, contact details,
 * status and who last updated it.
 */
using System;



namespace Sandal.WASM.Models

{
    public class ClientItinerary

    {
        public Guid Id { get; set; }

        public string Type { get; set; }

        public string Icon { get; set; }

        public string Name { get; set; }

        public string SubName { get; set; }

        public DateTime Date { get; set; }

        public DateTime SubDate { get; set; }

        public TimeSpan StartTime { get; set; }

        public TimeSpan EndTime { get; set; }

        public bool NeedTime { get; set; }

        public string PhoneNum { get; set; }

        public string Url { get; set; }

        public string Info { get; set; }

        public string Ticket { get; set; }

        public string Status { get; set; }

        public string UpdateUser { get; set; }

        /// <summary>
        /// Defaults to fully transparent white until an update color is set.
        /// </summary>
        public string UpdateColor { get; set; } = "rgba(255, 255, 255, 0)";

    }
}
