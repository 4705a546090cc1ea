namespace Cyteno.Core.Webs
{
    /// <summary>
    /// Selects which server API generation requests are aimed at.
    /// </summary>
    public enum ApiServerVersion
    {
		ApiV1,
		ApiV2,
		ApiV3
    }
}
