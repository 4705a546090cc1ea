namespace Accounts
{
    /// <summary>
    /// Header names, method names and token fields of the resource API.
    /// </summary>
    public static class HttpKeys
    {
        public const string HEADER_AUTHORIZATION = "Authorization";
        public const string HEADER_X_API_KEY = "X-API-Key";

        public const string METHOD_GET = "get";
        public const string METHOD_POST = "post";
        public const string METHOD_PUT = "put";
        public const string METHOD_DELETE = "delete";
        public const string METHOD_OPTIONS = "options";

        public const string PARAM_TOKEN_KEY = "key";
        public const string PARAM_SALT = "salt";
        public const string PARAM_HASH = "hash";
        public const string PARAM_LENGTH = "length";
        public const string PARAM_SIZE = "size";
    }
}
