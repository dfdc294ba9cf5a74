/*
 * Holds one day of a trip: its date, itinerary entries and an InputView flag.
 */
using System;

using System.Collections.Generic;


namespace Sandal.WASM.Models

{
    public class ClientDay

    {

        public DateTime Date { get; set; }

        public bool InputView { get; set; }

        public List<ClientItinerary> Itineraries { get; set; }
    }
}
