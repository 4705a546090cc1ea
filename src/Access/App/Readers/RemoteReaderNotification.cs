using System.Collections.Generic;
using com.cyrodor.Access.Models;
using App.Platform;
using Cyteno.Core.Extensions;

namespace App.Readers
{
    /// <summary>
    /// Notification data package holding a list of readers
    /// </summary>
    public class ReaderListHolder : NotificationPayloadBase
    {
        public IList<Reader> Readers { get; set; }

        public ReaderListHolder(IList<Reader> readers)
        {
            this.Readers = readers;
        }
    }

    /// <summary>
    /// Notification data package holding a reader and its building access
    /// </summary>
    public class ReaderAccess : NotificationPayloadBase
    {
        public Reader Reader { get; set; }
        public BuildingAccess Access { get; set; }

        public ReaderAccess(Reader reader, BuildingAccess ba)
        {
            this.Reader = reader;
            this.Access = ba;
        }
    }
}
