using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public partial class AdminInstallerViewModel
    {
        /// <summary>
        /// Whether the list is refreshing (the list's pull-to-refresh binds to it).
        /// </summary>
        public RefreshingState RefreshState { get; } = new RefreshingState();

        /// <summary>
        /// Rebuilds the rows from the scanned readers: a reader already listed updates its row, a
        /// new one that passes the filter is added at the end; rows whose reader is no longer
        /// scanned (or no longer passes the filter) turn inactive and are dropped on every
        /// CLEAR_SENSOR_TIMES-th refresh. The counter line shows active/listed rows.
        /// </summary>
        private void RefeshSource(IList<Reader> readers)
        {
            var filtered = (readers ?? new List<Reader>()).Where(isInFilter).ToList();

            foreach (var cell in Sensors)
            {
                var reader = filtered.FirstOrDefault(r => isSameReader(r, cell.Reader));
                if (reader != null)
                {
                    cell.updateReader(reader);
                }
                else
                {
                    cell.IsActive = false;
                }
            }

            foreach (var reader in filtered)
            {
                if (!Sensors.Any(cell => isSameReader(reader, cell.Reader)))
                {
                    Sensors.Add(new InstallerCellViewModel(reader));
                }
            }

            refreshCount--;
            if (refreshCount <= 0)
            {
                refreshCount = CLEAR_SENSOR_TIMES;
                foreach (var cell in Sensors.Where(c => !c.IsActive).ToList())
                {
                    Sensors.Remove(cell);
                }
                if (SelectedSensor != null && !Sensors.Contains(SelectedSensor))
                {
                    SelectedSensor = null;
                }
            }

            var activeCount = Sensors.Count(c => c.IsActive);
            FilterConfigStateDisplayValue = String.Format(TranslationData.FILTER_SENSOR_ACTIVE, $"{activeCount}/{Sensors.Count}");
            // The selected row may have turned active or inactive: CanUpdate and IsEdit follow it.
            NotifyPropertyChanged(nameof(SelectedSensor));
        }

        private static bool isSameReader(Reader reader, Reader other)
        {
            if (reader == null || other == null)
            {
                return false;
            }
            return string.Equals(reader.Identifier, other.Identifier);
        }

        /// <summary>
        /// The reader held within TAP_AREA_DISTANCE of the phone (the nearest one), else null.
        /// </summary>
        private Reader findTapModeReader(IList<Reader> readers)
        {
            return readers?
                .Where(r => r.Distance >= 0 && r.Distance <= TAP_AREA_DISTANCE)
                .OrderBy(r => r.Distance)
                .FirstOrDefault();
        }

        public class RefreshingState : INotifyPropertyChanged
        {
            private bool isRefreshing;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool IsRefreshing
            {
                get => isRefreshing;
                set
                {
                    isRefreshing = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRefreshing)));
                }
            }

            public void SetRefreshing(bool refreshing)
            {
                IsRefreshing = refreshing;
            }
        }
    }
}
