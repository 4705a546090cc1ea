/*
 * Reports the current language and locale as strings.
 */
namespace Cyteno.Core.Services
{
    public interface LocalizeService
    {
        string Language();
        string Locale();
    }
}
