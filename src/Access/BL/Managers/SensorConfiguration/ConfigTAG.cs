
/*
 * Holds a property name and an optional child tag, so tags nest into a chain.
 */
namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    public class ConfigTAG
    {
        public ConfigTAG()
        {
        }

        public string PropName { get; set; }

        public ConfigTAG Child { get; set; }
    }
}
