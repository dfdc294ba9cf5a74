/*
 * Shows one shared trip and keeps it current from a server stream, while sending the user's edits
 * back over gRPC. After the first render, OnAfterRenderAsync reads TripStream messages that list
 * itinerary and user ids. CheckItineraries and CheckUsers first fetch any ids missing from the
 * local caches. The loop then rebuilds clientTrip with one ClientDay per calendar day and marks
 * the itineraries other people are editing. The handlers below each build a MutationTripReq from
 * clientTrip, change it and send it, but none of them reassigns clientTrip; only the stream loop
 * does that.
 */
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Sandal.WASM.JsInteropClasses;
using Sandal.WASM.Models;
using Sandal.WASM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Sandal.WASM.Components
{
    public partial class TripC : ComponentBase, IDisposable
    {
        /// <summary>
        /// Cascaded current user. OnInitialized and most handlers read its Id, Name, Color or Icon,
        /// so it must be set before the component initializes.
        /// </summary>
        [CascadingParameter] ClientUser _user { get; set; }

        [Inject] private ClipboardService ClipboardService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private ITripService tripService { get; set; }
        /// <summary>
        /// Only Dispose cancels this. The stream loop passes its token to MoveNext, so cancelling
        /// it ends the loop.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        [Parameter] public string _tripId { get; set; }
        /// <summary>
        /// Raised by onClickSaveUserName with the newly created user once renaming has finished.
        /// </summary>
        [Parameter] public Action<ClientUser> OnChangeUser { get; set; }

        /// <summary>
        /// The channel and client are static, so every instance of this component shares one
        /// connection. A cancelled stream ends as a cancelled task, which the renderer ignores.
        /// </summary>
        private static readonly GrpcChannel _channel = GrpcChannel.ForAddress(Constants.GrpcSettings.GrpcAddress, new GrpcChannelOptions
        {
            HttpHandler = new GrpcWebHandler(new HttpClientHandler()),
            ThrowOperationCanceledOnCancellation = true
        });

        private static readonly SandalgRpc.SandalgRpcClient client = new SandalgRpc.SandalgRpcClient(_channel);

        /// <summary>
        /// Cache of every user fetched by CheckUsers, plus users created by renaming. The stream
        /// loop resolves user ids here.
        /// </summary>
        private List<ClientUser> users = new();
        /// <summary>
        /// Trip members other than the current user, rebuilt on every stream message.
        /// </summary>
        private List<ClientUser> _users = new();
        /// <summary>
        /// Cache of itineraries by id, filled by CheckItineraries and onItiSave. The stream loop
        /// and the handlers look items up here instead of asking the server.
        /// </summary>
        private List<ClientItinerary> itineraries = new();

        /// <summary>
        /// Day currently selected. It is kept across stream messages while it stays inside the
        /// trip's range.
        /// </summary>
        private DateTime date;
        private ElementReference tripNameFocus;
        private ClientItinerary _itinerary;
        private DateTime startdate;
        private DateTime enddate;
        private bool CPeriod, CName, Share, CUser, Modal, IsCopied;
        /// <summary>
        /// Holds the id/color/name marker of the itinerary this user has open, and is cleared on
        /// save or cancel.
        /// </summary>
        private string OnEditing;

        private Guid TripId { get; set; }
        private ClientTrip clientTrip;
        private string InputTripName;
        private string InputUserName;
        /// <summary>
        /// Update markers from the previous stream message, kept so the next message can show which
        /// edits have ended.
        /// </summary>
        private List<string> UpdateList = new();

        protected override void OnInitialized()
        {
            // Guid.Parse throws FormatException when _tripId is not a valid GUID, so a bad route
            // value stops initialization.
            TripId = Guid.Parse(_tripId);
            // Seeds the rename box with the current name.
            InputUserName = _user.Name;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The stream is opened only once, and later renders skip this block. The await keeps
            // this call running for the life of the stream.
            if (firstRender)
            {
                var user = SandalConvert.ConvertUser(_user);
                var req = new TripStreamReq()
                {
                    User = user,
                    TripId = _tripId
                };

                using (var call = client.TripStream(req))
                {
                    // MoveNext returns false when the server ends the stream. Cancelling cts makes
                    // it throw instead, because of the channel option above.
                    while (await call.ResponseStream.MoveNext(cts.Token))
                    {
                        ObjTrip Objt = call.ResponseStream.Current;
                        // Missing itineraries and users must be fetched first, because the lookups
                        // below use Find on the caches and expect every id in the message to be
                        // there.
                        await CheckItineraries(Objt.Itineraries.ToList());
                        await CheckUsers(Objt.Users.ToList());

                        // A marker from the previous message that is absent from this one belongs
                        // to an edit that has ended, so its itinerary's status, user and color are
                        // reset. This has to run before UpdateList is overwritten.
                        for (int i = 0; i < UpdateList.Count; i++)
                        {
                            if (Objt.Update.FirstOrDefault(update => update == UpdateList[i]) == null)
                            {
                                // Each marker begins with the 36-character itinerary GUID, which
                                // this substring extracts.
                                var item = itineraries.Find(it => it.Id == Guid.Parse(UpdateList[i].Substring(0, 36)));
                                if (item != null)
                                {
                                    item.Status = "";
                                    item.UpdateUser = "";
                                    item.UpdateColor = "rgba(255, 255, 255, 0)";
                                }
                            }
                        }

                        UpdateList = Objt.Update.ToList();

                        ClientTrip TripInfo = new ClientTrip()
                        {
                            Id = Guid.Parse(Objt.Id),
                            Name = Objt.Name,
                            StartDate = DateTime.Parse(Objt.StartDate),
                            EndDate = DateTime.Parse(Objt.EndDate),
                            Days = new(),
                            Users = new(),
                        };

                        // Counts whole days between the dates, ignoring time of day. The loop is
                        // inclusive, so a start and end three days apart give interval 3 and four
                        // ClientDay entries.
                        int interval = (TripInfo.EndDate.Date - TripInfo.StartDate.Date).Days;
                        for (int i = 0; i <= interval; i++) 
                        {
                            TripInfo.Days.Add(new ClientDay()
                            {
                                Date = TripInfo.StartDate.Date.AddDays(i),
                                InputView = false,
                                Itineraries = new()
                            });
                        }

                        // Puts each itinerary into the day whose Date equals its Date. It follows
                        // the order of ids in the message, and that order becomes the order within
                        // each day.
                        for (int i = 0; i < Objt.Itineraries.Count; i++)
                        {
                            var o = itineraries.Find(p => p.Id == Guid.Parse(Objt.Itineraries[i]));
                            TripInfo.Days.FirstOrDefault(p => p.Date == o.Date).Itineraries.Add(o);
                        }

                        // Users keep the order of ids in the message.
                        for (int i = 0; i < Objt.Users.Count; i++)
                        {
                            var q = users.Find(t => t.Id == Guid.Parse(Objt.Users[i]));
                            TripInfo.Users.Add(q);
                        }

                        // Marks each itinerary named in a current marker as being edited. A marker
                        // has the form id/color/name. The whole marker goes into UpdateUser, and
                        // UpdateColor gets the seven characters that start right after the first
                        // slash, at index 37.
                        for(int i=0; i<Objt.Update.Count; i++)
                        {
                            var itineraryId = Objt.Update[i].Substring(0, 36);
                            var item = itineraries.Find(u => u.Id == Guid.Parse(itineraryId));
                            if (item != null)
                            {
                                item.Status = "editing";
                                item.UpdateUser = Objt.Update[i];
                                item.UpdateColor = Objt.Update[i].Substring(37, 7);
                            }
                        }

                        clientTrip = TripInfo;

                        // date starts as DateTime.MinValue, so the first message always moves the
                        // selection to the start date. Later messages keep the selection unless
                        // the new range no longer covers it.
                        if (date < clientTrip.StartDate || date > clientTrip.EndDate)
                        {
                            date = clientTrip.StartDate;
                        }
                        // _users is a copy of TripInfo.Users, so removing the current user here
                        // keeps them in clientTrip.Users, which every MutationTrip sends back.
                        _users = TripInfo.Users.ToList();
                        _users.Remove(_users.Find(v => v.Id == _user.Id));
                        startdate = clientTrip.StartDate;
                        enddate = clientTrip.EndDate;
                        InputTripName = clientTrip.Name;
                        // Blazor does not re-render on its own after OnAfterRenderAsync, so each
                        // message must ask for a render.
                        StateHasChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the page closes the trip stream.
        /// </summary>
        public void Dispose()
        {
            cts.Cancel();
        }

        private void ClickDate(DateTime _date)
        {
            date = _date;

            StateHasChanged();
        }

        /// <summary>
        /// Queries the server only for ids that are not yet cached and appends the results, so
        /// repeated messages with the same ids do not fetch them again. The request is sent even
        /// when no id is missing.
        /// </summary>
        private async Task CheckItineraries(List<string> items)
        {
            QueryItinerariesReq req = new QueryItinerariesReq();
            for (int i = 0; i < items.Count; i++)
            {
                var o = itineraries.Find(d => d.Id == Guid.Parse(items[i]));
                if (o == null)
                {
                    req.Itineraries.Add(items[i]);
                }
            }

            var res = await client.QueryItinerariesAsync(req);
            for (int i = 0; i < res.Itineraries.Count; i++)
            {
                itineraries.Add(SandalConvert.ConvertItinerary(res.Itineraries[i]));
            }
        }

        /// <summary>
        /// Follows the same caching pattern as CheckItineraries, for users.
        /// </summary>
        private async Task CheckUsers(List<string> items)
        {
            QueryUsersReq req = new QueryUsersReq();
            for (int i = 0; i < items.Count; i++)
            {
                var e = users.Find(d => d.Id == Guid.Parse(items[i]));
                if (e == null)
                {
                    req.Users.Add(items[i]);
                }
            }

            var res = await client.QueryUsersAsync(req);
            for (int i = 0; i < res.Users.Count; i++)
            {
                users.Add(SandalConvert.ConvertUser(res.Users[i]));
            }
        }

        private async Task CopyToClipboard()
        {
            try
            {
                // The share link is a fixed prefix followed by the raw trip id.
                await ClipboardService.WriteTextAsync("tripshare.example/trip/" + _tripId);
                // Set only after the write succeeds. On failure the message goes to the browser
                // console and IsCopied keeps its old value.
                IsCopied = true;
            }
            catch
            {
                Console.WriteLine("Cannot write text to clipboard");
            }
        }

        /// <summary>
        /// Itineraries whose date falls outside the new range are recreated under a new id. Those
        /// before it land on the new start date and those after it on the new end date. Those
        /// inside the range keep their id. Each one keeps its position in the trip's itinerary
        /// order.
        /// </summary>
        private async Task onChangeDate(PickRes date)
        {
            MutationTripReq req = new MutationTripReq()
            {
                User = _user.Id.ToString(),
                Trip = new()
            };

            // Dates are sent as yyyy-MM-dd strings, the same format used for the recreated
            // itineraries below.
            req.Trip.StartDate = date._sdate.ToString("yyyy-MM-dd");
            req.Trip.EndDate = date._edate.ToString("yyyy-MM-dd");

            ObjTrip trip = SandalConvert.ConvertTrip(clientTrip);
            req.Trip.Id = trip.Id;
            req.Trip.Name = trip.Name;
            req.Trip.Users.AddRange(trip.Users);

            // Example: with a new range from day 5 to day 7, an itinerary on day 3 is copied to
            // day 5 with a fresh id, one on day 9 is copied to day 7, and one on day 6 keeps its
            // id. All three ids go into the list in their original order.
            foreach (string itinerary in trip.Itineraries)
            {
                ClientItinerary i = itineraries.Find(d => d.Id == Guid.Parse(itinerary));

                if (i.Date < date._sdate)
                {
                    var newI = SandalConvert.ConvertItinerary(i);
                    newI.Date = date._sdate.ToString("yyyy-MM-dd");
                    newI.Id = Guid.NewGuid().ToString();
                    // Each recreated itinerary is sent and awaited before the trip request that
                    // lists its new id.
                    await client.MuTationItineraryAsync(new MutationItineraryReq()
                    {
                        UserId = _user.Id.ToString(),
                        TripId = _tripId,
                        Itinerary = newI
                    });

                    // Only the new id is listed, so the out-of-range original drops out of the
                    // trip's order.
                    req.Trip.Itineraries.Add(newI.Id);
                }
                else if (i.Date > date._edate)
                {
                    var newI = SandalConvert.ConvertItinerary(i);
                    newI.Date = date._edate.ToString("yyyy-MM-dd");
                    newI.Id = Guid.NewGuid().ToString();

                    await client.MuTationItineraryAsync(new MutationItineraryReq()
                    {
                        UserId = _user.Id.ToString(),
                        TripId = _tripId,
                        Itinerary = newI
                    });

                    req.Trip.Itineraries.Add(newI.Id);
                }
                else
                {
                    req.Trip.Itineraries.Add(i.Id.ToString());
                }
            }

            await client.MutationTripAsync(req);

            // The picker closes only after every request has completed. An exception leaves
            // CPeriod as it was.
            CPeriod = false;
        }

        /// <summary>
        /// Turns on name editing, then moves focus to the element bound to tripNameFocus. As async
        /// void, it cannot be awaited by its caller.
        /// </summary>
        private async void onChangeTripName()
        {
            CName = true;

            await JSRuntime.FocusAsync(tripNameFocus);
        }

        private async Task onClickSaveTripName()
        {
            // Leaves edit mode before the save is sent. clientTrip.Name itself is not changed
            // here.
            CName = false;
            ObjTrip Trip = SandalConvert.ConvertTrip(clientTrip);
            Trip.Name = InputTripName;
            MutationTripReq req = new MutationTripReq()
            {
                User = _user.Id.ToString(),
                Trip = Trip
            };
            await client.MutationTripAsync(req);
        }

        private async Task onClickSaveUserName()
        {
            CUser = false;
            // Renaming creates a new user with a fresh id and the same icon, rather than editing
            // the old record.
            var newUser = new ClientUser(Guid.NewGuid(), InputUserName, _user.Icon);
            string oldId = _user.Id.ToString();
            // Cached so that CheckUsers finds the new id locally when the stream next lists it.
            users.Add(newUser);
            ObjTrip Trip = SandalConvert.ConvertTrip(clientTrip);
            MutationTripReq req = new MutationTripReq()
            {
                User = newUser.Id.ToString(),
                Trip = Trip
            };

            // Swaps the old id for the new one in the outgoing user list.
            req.Trip.Users.Remove(oldId);
            req.Trip.Users.Add(newUser.Id.ToString());

            // The three calls run in order: first the new user record, then the trip's user change
            // from oldId to the new id, then the trip itself, sent for the new id. OnChangeUser
            // fires only after all three complete.
            await client.MutationUserAsync(new MutationUserReq()
            {
                User = new ObjUser()
                {
                    Id = newUser.Id.ToString(),
                    Name = newUser.Name,
                    Icon = newUser.Icon
                }
            });

            await client.MutationTripUserAsync(new MutationTripUserReq()
            {
                UserId = oldId,
                TripId = _tripId,
                ChangeId = newUser.Id.ToString()
            });

            await client.MutationTripAsync(req);
            OnChangeUser?.Invoke(newUser);
        }

        private async Task onItiSave(ClientItinerary itinerary)
        {
            Modal = false;
            MutationTripReq req = new MutationTripReq()
            {
                User = _user.Id.ToString(),
                Trip = SandalConvert.ConvertTrip(clientTrip)
            };

            var cached = itineraries.Find(y => y.Id == itinerary.Id);
            // A cached itinerary is saved as a replacement. Its old id is removed from the trip's
            // order, a fresh id is inserted at the same index and its edit marker is cleared.
            // Example: order A,B,C becomes A,B',C when B is saved. A new itinerary is appended at
            // the end instead.
            if (cached != null)
            {
                int i = req.Trip.Itineraries.IndexOf(itinerary.Id.ToString());
                req.Trip.Itineraries.RemoveAt(i);
                itinerary.Id = Guid.NewGuid();
                itinerary.Status = "";
                itinerary.UpdateUser = "";
                itinerary.UpdateColor = "rgba(255, 255, 255, 0)";
                OnEditing = "";
                req.Trip.Itineraries.Insert(i, itinerary.Id.ToString());
            }
            else
            {
                req.Trip.Itineraries.Add(itinerary.Id.ToString());
            }

            // The saved object goes into the cache under its current id.
            itineraries.Add(itinerary);

            // The itinerary is sent before the trip that references its id.
            await client.MuTationItineraryAsync(new MutationItineraryReq()
            {
                UserId = _user.Id.ToString(),
                TripId = _tripId,
                Itinerary = SandalConvert.ConvertItinerary(itinerary)
            });
            await client.MutationTripAsync(req);

            // Selects the day of the saved itinerary so the view moves there.
            date = itinerary.Date;
            // Resets the modal's working copy.
            _itinerary = new();
        }

        private async Task onCancel(bool e)
        {
            // Sets the modal flag to the value the modal reports.
            Modal = e;
            // Only an itinerary that is already cached has an edit marker to clear. A draft that
            // was never saved just closes.
            var cached = itineraries.Find(b => b.Id == _itinerary.Id);
            if (cached != null)
            {
                cached.Status = "";
                cached.UpdateUser = "";
                cached.UpdateColor = "rgba(255, 255, 255, 0)";
                MutationTripReq req = new MutationTripReq()
                {
                    User = _user.Id.ToString(),
                    Trip = SandalConvert.ConvertTrip(clientTrip)
                };
                await client.MutationTripAsync(req);
                OnEditing = null;
            }
            StateHasChanged();
        }

        /// <summary>
        /// Removes the id only from the trip's order list. The itinerary object stays in the local
        /// cache.
        /// </summary>
        private async Task onRemoveItinerary(string itinerary)
        {
            ObjTrip trip = SandalConvert.ConvertTrip(clientTrip);
            trip.Itineraries.Remove(itinerary);

            MutationTripReq req = new MutationTripReq()
            {
                User = _user.Id.ToString(),
                Trip = trip
            };

            await client.MutationTripAsync(req);
        }

        private async Task onItiDetail(ClientItinerary itinerary)
        {
            _itinerary = itinerary;
            Modal = true;
            var cached = itineraries.Find(b => b.Id == itinerary.Id);
            if (cached != null)
            {
                cached.Status = "editing";
                // The marker follows the id/color/name format that the stream loop splits with
                // Substring. Here UpdateColor holds a CSS box-shadow rule rather than the
                // seven-character slice the stream loop stores.
                cached.UpdateUser = itinerary.Id.ToString() + "/" + _user.Color + "/" + _user.Name;
                cached.UpdateColor = "box-shadow: 0 0 0 4px " + _user.Color;
                MutationTripReq req = new MutationTripReq()
                {
                    User = _user.Id.ToString(),
                    Trip = SandalConvert.ConvertTrip(clientTrip)
                };
                var editing = itinerary.Id.ToString() + "/" + _user.Color + "/" + _user.Name;
                await client.MutationTripAsync(req);
                OnEditing = editing;
            }
            else
            {
                // Nothing is sent for an itinerary that is not cached; the modal simply opens.
                StateHasChanged();
            }
        }

        /// <summary>
        /// Sends a trip that was built elsewhere unchanged, on behalf of the current user.
        /// </summary>
        private async Task MutationTrip(ObjTrip trip)
        {
            MutationTripReq req = new MutationTripReq()
            {
                User = _user.Id.ToString(),
                Trip = trip
            };

            await client.MutationTripAsync(req);
        }
    }
}
