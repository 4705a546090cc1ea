    /*
     * Builds the display row for one AccessReport in an event log list. The constructor turns the
     * report's Java-tick timestamp, notes and status into formatted title, detail, time and action
     * strings, and joins them into one SummarySearch string. Every property setter raises a change
     * notification. The NotifyPropertyChanged override watches for Status, so setting it also
     * picks a green or red StatusIcon. With a null report, only the three text fields are set, to
     * empty strings.
     */
    using System;
    using System.Runtime.CompilerServices;
    using com.cyrodor.Access.Models;
    using com.cyrodor.Access.TranslatorUtils;
    using com.cyrodor.Access.TranslatorUtils.Resources;
    using Cyteno.Core.Extensions;
    using Xamarin.Forms;

namespace com.cyrodor.Access.ViewModels
{
public class EventLogCellViewModel : BaseViewModel
{
    private AccessReport accessReport;
    private string title;
    private string summarySearch;
    private string detail;
    
    private LogItem.StatusType status;
    private ImageSource statusIcon;
    private LogItem.ItemType type;
    private string name;
    private string time;
    private string userName;
    private string action;
    private string icon;
    private Color _statusColor;

    // A row filled in afterwards (the placeholder row of an empty log list).
    public EventLogCellViewModel() : this(null)
    {
    }

    public EventLogCellViewModel(AccessReport report, LogItem.ItemType type = LogItem.ItemType.normal)
    {
        // These are set before the null check so that the parameterless row binds to empty strings
        // rather than null.
        Title = string.Empty;
        SummarySearch = string.Empty;
        Detail = string.Empty;
        if (report != null)
        {
            AccessReport = report;
            DateTime dateTime = DateTimes.FromJavaTicks(report.Timestamp);
            dateTime = dateTime.ToLocalTime();
            // The format has no culture argument, so the full month name follows the current
            // culture; the reader name here comes from the notes.
            Title = dateTime.ToString("MMMM dd yyyy HH:mm:ss") + " - " + report.Notes.ReaderName;
            
            // A negative report ID selects the pending-status text, and any other ID selects the
            // sent-status text; the translated word is appended after the response.
            var resp = report.Response + " - " + Translator.Translate(report.ID < 0 ? TranslationData.LP_PENDING_STATUS : TranslationData.LP_SENT_STATUS);
            
            // This is an exact, case-sensitive match, unlike the action check below. For these two
            // actions the detail shows the raw request instead of the response and sending status.
            if (string.Equals(report.Notes.Action, "COMPUTER_LOGIN") || string.Equals(report.Notes.Action, "WINDOW_HELLO"))
            {
                resp = report.Request;
            }

            Detail = report.Notes.UserName + " - " + report.Notes.Location + " - " + resp;

            Type = type;
            // Local log entries are coloured orange and all others black.
            StatusColor = type == LogItem.ItemType.local ? Color.Orange : Color.Black;
            // When this changes the stored status, the override below also sets StatusIcon.
            Status = report.Status ? LogItem.StatusType.Success : LogItem.StatusType.Failure;
            UserName = report.Notes.UserName;
            // This reads the report's own ReaderName, not the notes' one used in Title, and falls
            // back to ReaderDescription when it is null.
            Name = report.ReaderName ?? report.ReaderDescription;
            dateTime = DateTimes.FromJavaTicks(report.Timestamp);
            dateTime = dateTime.ToLocalTime();
            Time = dateTime.ToString("HH:mm:ss");
            // The match ignores case. This one action is replaced by a TranslationData value;
            // every other action string is shown unchanged.
            Action = "LEASHING_V3_CONFIRM".Equals(report.Notes.Action, StringComparison.OrdinalIgnoreCase) ? TranslationData.LEASHING_V3_CONFIRM : report.Notes.Action;
            // The fields are joined with no separators, so a search string can match across the
            // boundary between two fields.
            SummarySearch = Title + Detail + UserName + Name + Time + Action + report.StatusString;
            
            // This is called only when a report was given, so FindReportSensorPath receives the
            // AccessReport set above.
            updateSensorIcon();
        }
    }

    private void updateSensorIcon()
    {
        Icon = ReportHelper.FindReportSensorPath(AccessReport);
    }


    /// <summary>
    /// The base is called first, so listeners hear about Status before the StatusIcon change it
    /// causes. Setting StatusIcon re-enters this method but matches no case.
    /// </summary>
    protected override void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.NotifyPropertyChanged(propertyName);
        switch (propertyName)
        {
            case "Status":
                if (Status == LogItem.StatusType.Success)
                {
                    StatusIcon = ImageSource.FromFile("circle_green.png");
                }
                else if (Status == LogItem.StatusType.Failure)
                {
                    StatusIcon = ImageSource.FromFile("circle_red.png");
                }
                else
                {
                    // This branch is reached for any StatusType other than Success and Failure.
                    StatusIcon = null;
                }
                break;
        }
    }

    /// <summary>
    /// This setter and those from Title through Type notify only when the value changes;
    /// StatusColor and every later setter notify on each assignment, even with the same value.
    /// </summary>
    public AccessReport AccessReport
    {
        get => accessReport;
        set
        {
            if (accessReport != value)
            {
                accessReport = value;
                NotifyPropertyChanged();
            }
        }
    }

    public string Title
    {
        get => title;
        set
        {
            if (!string.Equals(title, value))
            {
                title = value;
                NotifyPropertyChanged();
            }
        }
    }

    public string SummarySearch
    {
        get => summarySearch;
        set
        {
            if (!string.Equals(summarySearch, value))
            {
                summarySearch = value;
                NotifyPropertyChanged();
            }
        }
    }

    public string Detail
    {
        get => detail;
        set
        {
            if (!string.Equals(detail, value))
            {
                detail = value;
                NotifyPropertyChanged();
            }
        }
    }

    public LogItem.StatusType Status
    {
        get => status;
        set
        {
            if (status != value)
            {
                status = value;
                NotifyPropertyChanged();
            }
        }
    }

    public ImageSource StatusIcon
    {
        get => statusIcon;
        set
        {
            if (statusIcon != value)
            {
                statusIcon = value;
                NotifyPropertyChanged();
            }
        }
    }

    public LogItem.ItemType Type
    {
        get => type;
        set
        {
            if (type != value)
            {
                type = value;
                NotifyPropertyChanged();
            }
        }
    }

    public Color StatusColor
    {
        get => _statusColor;
        set
        {
            _statusColor = value;
            NotifyPropertyChanged();
        }
    }

    /// <summary>
    /// This is computed from Type; the override above raises nothing for IsLocalLog when Type
    /// changes.
    /// </summary>
    public bool IsLocalLog => Type == LogItem.ItemType.local;

    public string Name
    {
        get => name;
        set
        {
            name = value;
            NotifyPropertyChanged();
        }
    }

    public string Time
    {
        get => time;
        set
        {
            time = value;
            NotifyPropertyChanged();
        }
    }

    public string UserName
    {
        get => userName;
        set
        {
            userName = value;
            NotifyPropertyChanged();
        }
    }

    public string Action
    {
        get => action;
        set
        {
            action = value;
            NotifyPropertyChanged();
        }
    }

    public string Icon
    {
        get => icon;
        set
        {
            icon = value;
            NotifyPropertyChanged();
        }
    }
}
}
