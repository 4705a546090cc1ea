using System;
using System.Linq;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The section's part of a sensor configuration as SensorParamPage.ProcessData asks for it: the
    /// chosen extender sensor's settings go onto the reader (ApplyExtenderSensor) and its card system
    /// is handed to the page (BaseParamsPage.UpdateCardSystemID).
    /// </summary>
    public partial class ExtenderSensorSection
    {
        public void ProcessData(Action<long> updateCardSystemId)
        {
            if (ExtendReaderSelected == null || iExtenderReaderList == null) return;

            var extenderSensor = iExtenderReaderList.FirstOrDefault(rd => rd.ID == ExtendReaderSelected.Value);
            if (extenderSensor == null) return;

            ApplyExtenderSensor(extenderSensor);
            updateCardSystemId?.Invoke(extenderSensor.CardSystemID);
        }
    }
}
