/*
 * Exception whose Message is a fixed string-table entry followed by Detail.
 */
using System;
using Resources;

namespace App.Devices
{
    public class ArchiveException : Exception
    {
        public string Detail { get; set; }

        public override string Message
        {
            get
            {
                // A null Detail appends nothing, leaving just the table entry.
                return StringTable.GetString5() + this.Detail;
            }
        }
    }
}
