/*
 * Holds a trip with its id, name, date range, days and participating users.
 */
using System;
using System.Collections.Generic;


namespace Sandal.WASM.Models

{
    public class ClientTrip

    {

        public Guid Id { get; set; }

        public string Name { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public List<ClientDay> Days { get; set; }

        public List<ClientUser> Users { get; set; }

    }
}
