namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The model of a PELRIRIO Pro reader a credential stands for (used by
    /// UIService.ShowOpenDoorResult, which words a BLE reader's result apart).
    /// </summary>
    public enum PELRIRIO_Pro_Reader_Model
    {
        None,
        PELRIRIO_Pro_BLE_Reader
    }
}
