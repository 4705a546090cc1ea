namespace App.Auth
{
    public static class Constant
    {
        /// <summary>
        /// Path templates, markers and method names of the media API.
        /// </summary>
        public static class Key
        {
            public static readonly string[] TEMPLATE = { "resource" };
            public const string RESOURCE = "media-v2";
            public const string ApiURL4 = "media-v2/{0}";
            public const string ApiURL5 = "media-v2/{0}?height={1}&width={2}";
            public const string ApiURL6S = "media-v2/{0}";
            public const string ApiURL8 = "media-v2/{0}/size?height={1}&width={2}";
            public const string ApiURL9 = "media-v2/resize/{0}?height={1}&width={2}";
            public const string EXT_JPG = ".jpg";
            public const string EXT_PNG = ".png";
            public const string CODE = "get";
            public const string FILE_UPLOAD = "post";
            public const string MEDIA_NAME = "media";
        }
    }
}
