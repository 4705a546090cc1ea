namespace App.Auth
{
    public static class EndPointKeys
    {
        public const string MANUFLIST = "MANUFLIST";
    }
}
