/*
 * Carries a start and end date pair; nothing enforces their order.
 */
using System;

namespace Sandal.WASM.Models
{
    public class PickRes
    {
        public DateTime _sdate { get; set; }
        public DateTime _edate { get; set; }
    }
}
