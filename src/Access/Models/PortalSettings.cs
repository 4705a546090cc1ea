/*
 * Portal settings read from script text: the constructor tokenizes it with the Jint JavaScript
 * parser and pulls the values that follow the server and beaconUuid names. The remaining
 * properties are not filled by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Extensions;
using Jint.Parser;
using Jint.Parser.Ast;

namespace com.cyrodor.Access.Models
{
    public class PortalSettings
    {
        private const string SERVER_ELEMENT = "server";
        private const string BEACON_UUID = "beaconUuid";
        public string Server { get; set; }
        public string BeaconUUID { get; set; }

        public PortalSettings(string content)
        {
            var parser = new JavaScriptParser();
            var tokens = parser.Parse(content, new ParserOptions() {Tokens = true}).Tokens;

            Server = getElementValue(tokens, SERVER_ELEMENT);
            BeaconUUID = getElementValue(tokens, BEACON_UUID);
        }

        public PortalSettings() { }

        /// <summary>
        /// Finds the first token whose text equals the name and takes the token two places on, past
        /// the separator; for server : "abc" that gives abc with the quotes removed. A name not
        /// found gives an empty string.
        /// </summary>
        private string getElementValue(IList<Jint.Parser.Token> tokens, string element)
        {
            var portalUrl = tokens.FirstOrDefault(t => String.Equals(t.Value.ToString(), element));
            var startIndex = (portalUrl == null) ? -1 : tokens.IndexOf(portalUrl) + 2;
            return (startIndex != -1) ? tokens.ElementAt(startIndex).Value.ToString().Replace("\"", "") : String.Empty;
        }

        /// <summary>
        /// The BLE access UUIDs the portal hands out; null when it names none.
        /// </summary>
        public long[] BLEAccessUUIDs { get; set; }

        public string Checksum { get; set; }

        /// <summary>
        /// The newest app version the portal knows; null when it names none.
        /// </summary>
        public AppVersionInfo LatestAppVersion { get; set; }
    }
}
