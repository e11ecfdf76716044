/*
 * Holds an optional cutoff date and a callback for unrolling replies.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public class UnrollRepliesParameters
    {
        public DateTimeOffset? AfterDate { get; set; }
        public Action Callback { get; set; }
    }
}
