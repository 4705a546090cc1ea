/*
 * Lists building maps through the shared ApiResource machinery. It differs from the base only in
 * swapping one path segment in the URLs it builds and in the JSON filters it prepares. Both list
 * methods put a company ID into a JSON object. They then pass it through fillDefaultFilter with
 * the map filter field, an equality operator and the values 0 and 500, and hand the result to
 * doList.
 */
using Accounts;
using com.cyrodor.Access.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyteno.Core.JSON;

namespace App.Auth
{
    public class BuildingMapClient : ApiResource<BuildingMap>
    {
        protected const string MapResource = "map";

        public BuildingMapClient(PortalClient endPoint) : base(endPoint) { }

        /// <summary>
        /// Both buildURL overloads keep the base URL and replace each occurrence of the system JSON
        /// name with the map JSON name, so URLs built through this class point at the map path
        /// instead.
        /// </summary>
        protected override string buildURL(long accountID, string template)
        {
            return base.buildURL(accountID, template).Replace(ClassNameConstants.systemJsonName, ClassNameConstants.mapJsonName);
        }

        protected override string buildURL(long accountID, long userID, string template)
        {
            return base.buildURL(accountID, userID, template).Replace(ClassNameConstants.systemJsonName, ClassNameConstants.mapJsonName);
        }

        public async Task<IList<BuildingMap>> ListByCompany(long accountID, long userID, long companyID, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            JSONObject json = new JSONObject();
            json.Put(ClassNameConstants.COMPANY_ID_KEY, companyID);

            return await doList(accountID, userID, fillDefaultFilter(json, ClassNameConstants.MAP_FILTER_FIELD, ClassNameConstants.VALUE_EQUAL, 0, 500),
                cancellationToken);
        }

        /// <summary>
        /// The latitude and longitude are sent as one value from BuildingMap.ToFullLocation,
        /// together with the radius and company key.
        /// </summary>
        public async Task<IList<BuildingMap>> ListByLocation(long accountID, long userID, double latitude, double longitude, int radius, long companyKey)
        {
            JSONObject jsonData = new JSONObject();
            jsonData.Put(ClassNameConstants.RADIUS, radius);
            jsonData.Put(ClassNameConstants.LATLONG, BuildingMap.ToFullLocation(latitude, longitude));
            jsonData.Put(ClassNameConstants.COMPANY_ID_KEY, companyKey);

            return await doList(accountID, userID, fillDefaultFilter(jsonData, ClassNameConstants.MAP_FILTER_FIELD, ClassNameConstants.VALUE_EQUAL, 0, 500));
        }
    }
}
