/*
 * Converts between client models, which use Guid, DateTime and TimeSpan, and object models whose
 * fields are strings. Itineraries and users convert in both directions; trips convert only from
 * client to object. The parse calls throw FormatException on malformed text, and DateTime.Parse
 * reads dates using the current culture.
 */
using System;

namespace Sandal.WASM.Models
{
    public class SandalConvert
    {
        public static ClientItinerary ConvertItinerary(ObjItinerary itinerary)
        {
            // Status and UpdateUser start empty and UpdateColor starts fully transparent, so a
            // freshly loaded itinerary counts as unchanged. ConvertTrip depends on the empty
            // Status to leave it out of Update.
            ClientItinerary clientItinerary = new ClientItinerary
            {
                Id = Guid.Parse(itinerary.Id),
                Type = itinerary.Type,
                Icon = itinerary.Icon,
                Name = itinerary.Name,
                SubName = itinerary.SubName,
                Date = DateTime.Parse(itinerary.Date),
                SubDate = DateTime.Parse(itinerary.SubDate),
                StartTime = TimeSpan.Parse(itinerary.StartTime),
                EndTime = TimeSpan.Parse(itinerary.EndTime),
                PhoneNum = itinerary.PhoneNum,
                Url = itinerary.Url,
                Info = itinerary.Info,
                Ticket = itinerary.Ticket,
                Status = "",
                UpdateUser = "",
                UpdateColor = "rgba(255, 255, 255, 0)"
            };

            // NeedTime is set only when both times are zero, for example both "00:00:00". A range
            // such as 00:00 to 10:00 does not set it.
            if (clientItinerary.StartTime == TimeSpan.Zero && clientItinerary.EndTime == TimeSpan.Zero)
            {
                clientItinerary.NeedTime = true;
            }

            return clientItinerary;
        }

        public static ClientUser ConvertUser(ObjUser user)
        {
            return new ClientUser(Guid.Parse(user.Id), user.Name, user.Icon);
        }

        public static ObjUser ConvertUser(ClientUser user)
        {
            ObjUser toUser = new ObjUser();
            toUser.Id = user.Id.ToString();
            toUser.Name = user.Name;
            toUser.Icon = user.Icon;
            return toUser;
        }

        /// <summary>
        /// Flattens all days into one list of itinerary ids, in day order and then itinerary order.
        /// The days themselves are not recorded.
        /// </summary>
        public static ObjTrip ConvertTrip(ClientTrip trip)
        {
            ObjTrip toTrip = new ObjTrip();
            toTrip.Id = trip.Id.ToString();
            toTrip.Name = trip.Name;
            // StartDate and EndDate use the default DateTime.ToString, which depends on the
            // culture, unlike the fixed yyyy-MM-dd format used for itinerary dates.
            toTrip.StartDate = trip.StartDate.ToString();
            toTrip.EndDate = trip.EndDate.ToString();
            for (int i = 0; i < trip.Days.Count; i++)
            {
                ClientDay day = trip.Days[i];
                for (int j = 0; j < day.Itineraries.Count; j++)
                {
                    toTrip.Itineraries.Add(day.Itineraries[j].Id.ToString());
                    // A null Status also passes this test, because null != "" is true. Update gets
                    // one UpdateUser per changed itinerary, so it can hold repeats and does not
                    // line up with Itineraries by index.
                    if (day.Itineraries[j].Status != "")
                    {
                        toTrip.Update.Add(day.Itineraries[j].UpdateUser);
                    }
                }
            }
            for (int i = 0; i < trip.Users.Count; i++)
            {
                toTrip.Users.Add(trip.Users[i].Id.ToString());
            }
            return toTrip;
        }


        /// <summary>
        /// Date and SubDate keep only the day as yyyy-MM-dd. The times use TimeSpan.ToString, for
        /// example 09:30:00, which TimeSpan.Parse reads back. UpdateUser, UpdateColor and NeedTime
        /// are not carried over.
        /// </summary>
        public static ObjItinerary ConvertItinerary(ClientItinerary itinerary)
        {
            ObjItinerary objItinerary = new ObjItinerary
            {
                Id = itinerary.Id.ToString(),
                Type = itinerary.Type,
                Icon = itinerary.Icon,
                Name = itinerary.Name,
                SubName = itinerary.SubName,
                Date = itinerary.Date.ToString("yyyy-MM-dd"),
                SubDate = itinerary.SubDate.ToString("yyyy-MM-dd"),
                StartTime = itinerary.StartTime.ToString(),
                EndTime = itinerary.EndTime.ToString(),
                PhoneNum = itinerary.PhoneNum,
                Url = itinerary.Url,
                Info = itinerary.Info,
                Ticket = itinerary.Ticket,
                Status = itinerary.Status
            };
            return objItinerary;
        }
    }
}
