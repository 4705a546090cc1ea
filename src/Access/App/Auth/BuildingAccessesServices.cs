namespace App.Auth
{
    public static class BuildingAccessesServices
    {
        public const string ACCESS_KEY = "BUILDING_ACCESS_KEY";
    }
}
