namespace App.Access
{
    public static class AsyncMethods
    {
        /// <summary>
        /// Both methods make the same service call and serialize the response object to JSON.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> SendRequestAsync(long id, string payload, long reference, long extra = 0)
        {
            var response = await global::Credentials.AccessService.GetInstance().SendRequestAsync(id, payload, reference, extra).ConfigureAwait(false);
            return response.toJson();
        }

        public static async System.Threading.Tasks.Task<string> SendTimedRequestAsync(long id, string payload, long reference, long extra = 0)
        {
            var response = await global::Credentials.AccessService.GetInstance().SendRequestAsync(id, payload, reference, extra).ConfigureAwait(false);
            return response.toJson();
        }
    }
}
