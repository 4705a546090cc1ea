/*
 * Decides two card-handling flags through extension methods on CardSystem, and models a card type
 * record whose fieldMap ties server JSON keys to property names. The parseCustom and parseList
 * overrides build the parts that a plain key-to-property copy cannot: the nested card format list,
 * the enum-valued Type and the suggestion list. Type arrives as a display string and is looked up
 * in a per-instance name-to-enum dictionary, falling back to CardTypes.Unknown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cyrodor.ZalleRix.CardSimLib.Card;
using Cyteno.Core.JSON;
using com.cyrodor.Access.Models.ModelsExtension;
using SimCardType = Cyrodor.ZalleRix.CardSimLib.Card.CardType;

namespace com.cyrodor.Access.Models {
    public static class CardSystemExtensions
    {
        /// <summary>
        /// Format names are compared with List.Contains, which means exact, case-sensitive string
        /// equality against CardFormat.Type.
        /// </summary>
        private static readonly IList<String> CardFormatUseWeigand = new List<String>
        {
            "HID Corporate 1000-48",
            "Indala 26-bit compatible",
            "XceedID 40-bit RS2",
            "AMAG 37-bit S10401 With Facility",
            "HID U-1000"
        };
        /// <summary>
        /// True only when the mapped simulator type is one of the four listed types and the card
        /// system's custom settings mark it UID-only.
        /// </summary>
        public static bool IsMifareUidOnly(this CardSystem cardSystem)
        {
            var cardType = cardSystem.CardFormat.TypeMapped.Type;
            var isMifareCard = cardType == SimCardType.Mifare_Classic
                               || cardType == SimCardType.MifareID
                               || cardType == SimCardType.NTAG213
                               || cardType == SimCardType.NTAG216;

            // A missing MifareCustom counts as not UID-only, so the method returns false.
            bool isUIDOnly = cardSystem.MifareCustom?.IsUidOnly ?? false;
            return isMifareCard && isUIDOnly;
        }

        /// <summary>
        /// Wiegand applies only when the format name is one of the five in CardFormatUseWeigand and
        /// the reader is neither a decal nor a USB keyboard.
        /// </summary>
        public static bool IsFormatUseWiegand(this CardSystem cardSystem, Reader reader)
        {
            return CardFormatUseWeigand.Contains(cardSystem.CardFormat.Type) 
                && !reader.IsDecal() 
                && !reader.IsUsbKeyboard();
        }
    }

    public class CardType : BaseIdentity {
        public const string CARD_U_R_L_API = "CARD_U_R_L";
        public const string CARD_FORMATS_API = "CARD_FORMATS";
        public const string CARD_TYPE_KEY_API = "CARD_TYPE_KEY";
        public const string NAME_API = "NAME";
        public const string STATUS_API = "STATUS";
        public const string SUGGESTION_CARD_U_R_L_API = "SUGGESTION_CARD_U_R_L";
        public const string TYPE_API = "TYPE";

        public const string HID = "HID Global Prox";
        public const string HID_INDALA = "HID Global/Motorola Indala";
        public const string PKI = "PKI";
        public const string CASI = "Casi Rusco";
        public const string FAR_POINT = "Farpointe";
        public const string MIFARE = "MIFARE Classic";
        public const string NXP_DESFIRE = "NXP DESFire EV1/EV2/EV3";
        public const string LF_CUSTOM = "LF Custom";
        public const string XCEED = "XceedID 40-bit RS2";

        //
        // Properties
        //
        public System.Collections.Generic.IList<CardFormat> CardFormats {get;set;}
        public string CardURL {get;set;}
        public string Name {get;set;}
        public bool Status {get;set;}
        public CardTypes Type {
            get;
            set;
        }


        /// <summary>
        /// SuggestionCards is filled by parseList from the SUGGESTION_CARD_U_R_L array and has no
        /// fieldMap entry.
        /// </summary>
        [DataMember(Name = SUGGESTION_CARD_U_R_L_API)]
        public System.Collections.Generic.IList<string> SuggestionCards {get;set;}

        // Map For DataBase Protocol
        protected override System.Collections.Generic.IDictionary<string, string> fieldMap() {
            // Entries are added on top of the base map, so these keys override any base entry of
            // the same name.
            var retVal = base.fieldMap();
            retVal[CARD_TYPE_KEY_API] = "ID";
            retVal[CARD_U_R_L_API] = "CardURL";
            retVal[NAME_API] = "Name";
            retVal[CARD_FORMATS_API] = "CardFormats";
            retVal[STATUS_API] = "Status";
            retVal[TYPE_API] = "Type";
            return retVal;
        }

        /// <summary>
        /// Keys are the display-name constants above; matching in parseCardTypes is exact.
        /// </summary>
        private IDictionary<string, CardTypes> cardTypeMaps = new Dictionary<string, CardTypes>
        {
            {HID, CardTypes.HID_Global_Prox},
            {HID_INDALA, CardTypes.HID_Global_Motorola_Indala },
            {PKI, CardTypes.PKI},
            {CASI, CardTypes.Casi_Rusco},
            {FAR_POINT, CardTypes.Farpointe},
            {MIFARE, CardTypes.Mifare_Classic},
            {NXP_DESFIRE, CardTypes.NXP_DESFire_EV1_EV2_EV3},
            {LF_CUSTOM, CardTypes.LF_Custom},
            {XCEED, CardTypes.XceedID_40bit_RS2},
            
        };

        // Parse For Custom data Structure
        protected override bool parseCustom(string serverKey, JSONObject jObj) {
            // Handles the nested card format array here because each element must be parsed into
            // its own CardFormat.
            if (String.Equals(serverKey, CARD_FORMATS_API)) {
                //Card Formats
                CardFormats = new List<CardFormat>();
                // GetJSONArray is given null as its default, and a missing array
                // yields an empty list.
                var jsonArray = jObj.GetJSONArray(CARD_FORMATS_API, null);
                for (int i = 0;jsonArray != null && i < jsonArray.Length(); i++) {
                    var cardFormat = new CardFormat();
                    var jsonCardFormatObject = jsonArray.GetJSONObject(i);
                    // Null array elements are skipped, so CardFormats can hold fewer items than
                    // the array.
                    if (jsonCardFormatObject != null) {
                        cardFormat.Parse(jsonCardFormatObject);
                        if (cardFormat != null) {
                            CardFormats.Add(cardFormat);
                        }    
                    }
                }
                // Returning true marks the key as handled by this override; other keys fall
                // through to base.parseCustom.
                return true;
            } else if (String.Equals(serverKey, TYPE_API)) {
                var type = jObj.GetString(serverKey);
                // Turns the server's display string into the enum, for example "LF Custom" becomes
                // CardTypes.LF_Custom.
                Type = parseCardTypes(type);
                return true;
            } else {
                return base.parseCustom(serverKey, jObj);
            }
        }

        
        // Parse For Custom data Structure(List)
        protected override void parseList(string serverKey, JSONArray array) {
            // The base handling runs first, then SuggestionCards is rebuilt for its key.
            base.parseList(serverKey, array);
            if (String.Equals(serverKey, SUGGESTION_CARD_U_R_L_API)) {
                // Each array element is turned into a string by the converter lambda given to
                // genericParse.
                SuggestionCards = genericParse(array, item => {
                    return Convert.ToString(item);
                });
            }
        }

        /// <summary>
        /// Unmatched names give Unknown, for example "lf custom" in lower case, since the
        /// dictionary uses the default case-sensitive comparer.
        /// </summary>
        private CardTypes parseCardTypes(string cardTypeValue)
        {
            CardTypes cardTypes;
            if (cardTypeMaps.TryGetValue(cardTypeValue, out cardTypes))
            {
                return cardTypes;
            }
            return CardTypes.Unknown;
        }
    }
}
