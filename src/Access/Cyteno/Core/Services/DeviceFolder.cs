/*
 * Lists the device folders a path can be resolved against, as an enum whose members take implicit
 * values counting up from 0 in declaration order.
 */
namespace Cyteno.Core.Services
{
    /// <summary>
    /// Names mirror Environment.SpecialFolder. None means the path is used as given, not relative
    /// to a known folder.
    /// </summary>
    public enum DeviceFolder
    {
        AdminTools,
        ApplicationData,
        CDBurning,
        CommonAdminTools,
        CommonApplicationData,
        CommonDesktopDirectory,
        CommonDocuments,
        CommonMusic,
        CommonOemLinks,
        CommonPictures,
        CommonProgramFiles,
        CommonProgramFilesX86,
        CommonPrograms,
        CommonStartMenu,
        CommonStartup,
        CommonTemplates,
        CommonVideos,
        Cookies,
        Desktop,
        DesktopDirectory,
        Favorites,
        Fonts,
        History,
        InternetCache,
        LocalApplicationData,
        LocalizedResources,
        MyComputer,
        MyDocuments,
        MyMusic,
        MyPictures,
        MyVideos,
        NetworkShortcuts,
        /// <summary>
        /// None sits at its alphabetical place rather than at 0 or -1, so default(DeviceFolder) is
        /// AdminTools, not None.
        /// </summary>
        None,
        Personal,
        PrinterShortcuts,
        ProgramFiles,
        ProgramFilesX86,
        Programs,
        Recent,
        Resources,
        SendTo,
        StartMenu,
        Startup,
        System,
        SystemX86,
        Templates,
        UserProfile,
        Windows,
        /// <summary>
        /// Has no Environment.SpecialFolder counterpart, so a mapping to that enum by name finds no
        /// match for it.
        /// </summary>
        ExternalPublicPictures
    }
}
