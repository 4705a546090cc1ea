/*
 * Client for carton records on the version 4 API, acting for a given user's account. It can create
 * a carton, query cartons with filters and paging, and update a carton found either by Wi-Fi MAC
 * address or by carton number. Each request passes a lambda that builds the auth header token for
 * the "carton" resource and the matching HTTP method, so the base class produces the token when it
 * sends the call. Each reply is unwrapped with the version 3 extract helpers against the same
 * account and user.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using Newtonsoft.Json.Linq;
using Cyteno.Core.JSON;
using Cyteno.Core.Webs;

namespace App.Auth
{
    public class CartonInformationClient : ApiResource<CartonInformation>
    {
        protected const string CartonResource = "carton";

        public CartonInformationClient(PortalClient endPoint) : base(endPoint)
        {
        }

        /// <summary>
        /// string.Replace swaps every occurrence of the v1 path segment in the base URL for v4, so
        /// URLs built by the base class target the version 4 API.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(CyrodorPaths.v1, CyrodorPaths.v4);
        }

        /// <summary>
        /// Same v1-to-v4 swap as the account-only overload, for URLs that also carry a user ID.
        /// </summary>
        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(CyrodorPaths.v1, CyrodorPaths.v4);
        }

        public async Task<CartonInformation> PostCartonInformation(User user, string wifiMacAddress, CartonInformation carton, CancellationToken cancellationToken = default)
        {
            string url = CyrodorPaths.carton;

            // The carton number and MAC address are always sent, while the address and emails are
            // added only when present.
            JSONObject post = new JSONObject()
               .Put(JSONPaths.CARTON_NUMBER, carton.CartonNumber)
                .Put(JSONPaths.WIFI_ADDRESS, wifiMacAddress);

            if (!string.IsNullOrEmpty(carton.ShippingAddress))
                post.Put(JSONPaths.SHIPPING_ADDRESS, carton.ShippingAddress);

            // The email list goes out as a JSON array, and only when it has at least one entry.
            if(carton?.ShippingNotificationEmail.Count> 0)
                post.Put(JSONPaths.SHIPPING_NOTIFICATION_EMAIL, extractEmail(carton));

            // postJson takes the API version before the 0, while getJson below takes them in the
            // other order, so keep each call's argument order as it is.
            JSONObject response = (await postJson(url, post, () => getHeaderToken(user.AccountID, user.ID, CartonResource, PostMethod), CyrodorConstants.apiVersion4, 0, cancellationToken).ConfigureAwait(false));

            // Returns null unless the extracted data is a JSONObject.
            return await extractDataV3(response, user.AccountID, user.ID).ConfigureAwait(false) is JSONObject data
                ? new CartonInformation(data)
                : null;
        }


        /// <summary>
        /// To retrieve the cartons information from the carton table
        /// </summary>
        public async Task<CartonInformations> GetCartonInformation(User user, string wifiMacAddress, CartonInformation carton, long start = 0, long limit = 25,
        string order = "DESC", string orderBy = "CARTON_INFORMATION_KEY", CancellationToken cancellationToken = default)
        {
            // Every filter that is set adds "name value separator". For example, carton number 0,
            // an empty MAC, no tracking data and the default arguments give only start 0, limit
            // 25, order DESC and orderBy CARTON_INFORMATION_KEY.
            StringBuilder url = new StringBuilder(CyrodorPaths.carton).Append(CyrodorPaths.attributesArguments);

            // A carton number of zero or less counts as "no filter".
            if (carton.CartonNumber > 0)
                url.Append(CyrodorPaths.CARTON_NUMBER_ARGUMENT).Append(carton.CartonNumber).Append(CyrodorPaths.attributesArgumentsSeparator);

            if (!string.IsNullOrEmpty(wifiMacAddress))
                url.Append(CyrodorPaths.WIFI_ADDRESS_FILTER).Append(wifiMacAddress).Append(CyrodorPaths.attributesArgumentsSeparator);

            if (!string.IsNullOrEmpty(carton.TrackingNumber))
                url.Append(CyrodorPaths.TRACKING_NUMBER_ARGUMENT).Append(carton.TrackingNumber).Append(CyrodorPaths.attributesArgumentsSeparator);

            if (!string.IsNullOrEmpty(carton.TrackingStatus))
                url.Append(CyrodorPaths.TRACKING_STATUS_FILTER).Append(carton.TrackingStatus).Append(CyrodorPaths.attributesArgumentsSeparator);

            // Paging and order are always sent, whatever the filters.
            url.Append(CyrodorPaths.START_ARGUMENT).Append(start).Append(CyrodorPaths.attributesArgumentsSeparator);
            url.Append(CyrodorPaths.LIMIT_ARGUMENT).Append(limit).Append(CyrodorPaths.attributesArgumentsSeparator);
            url.Append(CyrodorPaths.ORDER_ARGUMENT).Append(order).Append(CyrodorPaths.attributesArgumentsSeparator);

            // orderBy comes last with no trailing separator. When it is null, the query string
            // ends with the separator left by the order argument.
            if (orderBy != null)
                url.Append(CyrodorPaths.ORDER_BY_ARGUMENT).Append(orderBy);

            string postURL = url.ToString();
            JSONObject response = await getJson(postURL, () => getHeaderToken(user.AccountID, user.ID, CartonResource, GetMethod), 0, CyrodorConstants.apiVersion4, cancellationToken)
                                             .ConfigureAwait(false);
            // The raw data is cast with as, so a reply that is not a JSONObject reaches the
            // CartonInformations constructor as null.
            return new CartonInformations(await extractRawDataV3(response, user.AccountID, user.ID).ConfigureAwait(false) as JSONObject);
        }


        public async Task<CartonInformation> UpdateCartonInformationByMAC(User user, string wifiMacAddress, CartonInformation carton, CancellationToken cancellationToken = default)
        {
            // The MAC address is added to the path as it is, without encoding.
            string url = CyrodorPaths.cartonWifiMacAddress + wifiMacAddress;

            var post = GetPostRequestObject(carton);
            // Unlike the update by carton number, this body also carries the carton number,
            // because the URL names the carton by MAC.
            post.Put(JSONPaths.CARTON_NUMBER, carton.CartonNumber);

            JSONObject response = await putJson(url, post, () => getHeaderToken(user.AccountID, user.ID, CartonResource, PutMethod), CyrodorConstants.apiVersion4, 0, cancellationToken).ConfigureAwait(false);

            return await extractDataV3(response, user.AccountID, user.ID).ConfigureAwait(false) is JSONObject data
                ? new CartonInformation(data)
                : null;
        }

        public async Task<CartonInformation> UpdateCartonInformationByCartonNumber(User user, CartonInformation carton, CancellationToken cancellationToken = default)
        {
            // The carton number fills the placeholder in the path template, so the body does not
            // repeat it.
            string url = string.Format(CyrodorPaths.cartonByCartonNumber, carton.CartonNumber);
            var post = GetPostRequestObject(carton);
            JSONObject response = await putJson(url, post, () => getHeaderToken(user.AccountID, user.ID, CartonResource, PutMethod), CyrodorConstants.apiVersion4, 0, cancellationToken).ConfigureAwait(false);

            return await extractDataV3(response, user.AccountID, user.ID).ConfigureAwait(false) is JSONObject data
                ? new CartonInformation(data)
                : null;
        }

        #region Private Methods
        /// <summary>
        /// Builds a partial update body. A null or empty string property is left out rather than
        /// sent as an empty value, and the email list is added only when it is non-empty.
        /// </summary>
        private JSONObject GetPostRequestObject(CartonInformation carton)
        {
            JSONObject post = new JSONObject();
            if (!string.IsNullOrEmpty(carton.SensorActivationStatus))
                post.Put(JSONPaths.SENSOR_ACTIVATION_STATUS, carton.SensorActivationStatus);

            if (!string.IsNullOrEmpty(carton.TrackingStatus))
                post.Put(JSONPaths.TRACKING_STATUS, carton.TrackingStatus);

            if (!string.IsNullOrEmpty(carton.ShippingAddress))
                post.Put(JSONPaths.SHIPPING_ADDRESS, carton.ShippingAddress);
            if (!string.IsNullOrEmpty(carton.TrackingNumber))
                post.Put(JSONPaths.TRACKING_NUMBER, carton.TrackingNumber);
            if (!string.IsNullOrEmpty(carton.TrackingUrl))
                post.Put(JSONPaths.TRACKING_URL, carton.TrackingUrl);
            if (carton?.ShippingNotificationEmail.Count > 0)
                post.Put(JSONPaths.SHIPPING_NOTIFICATION_EMAIL, extractEmail(carton));
            return post;
        }
        /// <summary>
        /// Copies the notification addresses into a JSONArray in the list's order.
        /// </summary>
        private JSONArray extractEmail(CartonInformation carton)
        {
            JSONArray list = new JSONArray();
            foreach (var email in carton.ShippingNotificationEmail)
            {
                list.Put(email);
            }
            return list;
        }
        #endregion
    }
}
