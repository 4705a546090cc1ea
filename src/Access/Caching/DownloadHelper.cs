/*
 * Fetches a URI's whole response body as bytes, using a new HttpClient per call.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Caching
{
	public class DownloadHelper
	{
		public static async Task<byte[]> DownloadBytesAsync(string Uri)
	    {
			using (HttpClient client = new HttpClient())
	        {
				return await client.GetByteArrayAsync(Uri); 
	        }
	    }				
	}
}
