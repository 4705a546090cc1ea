/*
 * Plain types for access reports: a filter that takes action names and a start and end date, and a
 * holder pairing a report's user with an avatar path.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.BL.Managers
{
    public class AccessReportFilter
    {
        private IList<string> actions;
        private DateTime startDate;
        private DateTime endDate;
        public AccessReportFilter(IList<string> actions, DateTime startDate, DateTime endDate)
        {
            this.actions = actions;
            this.startDate = startDate;
            this.endDate = endDate;
        }

        public bool isAccept(AccessReport report)
        {
            return true;
        }
    }

    public class AccessReportUserInfo
    {
        public string UserAvatarPath
        {
            get; set;
        }
        public User ReportUser
        {
            get; set;
        }
    }
}
