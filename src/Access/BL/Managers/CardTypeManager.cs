using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Builds a card-format lookup from card types, filling in names and URLs inherited from each
    /// card type.
    /// </summary>
    public class CardTypeManager : GenericManager<CardType>
    {
        /// <summary>
        /// Get a list of all CardFormat. Download syncronize if parameter is not use local.
        /// </summary>
        /// <param name="user">Who logged that app</param>
        /// <param name="useLocal">Reload if false</param> 
        /// <returns>A list of all CardFormat key on ID</returns>
        public async Task<IDictionary<long, CardFormat>> GetCardFormats(User user, bool useLocal = false, CancellationToken cancellationToken = default)
        {
            if (user == null)
            {
                user = GetActiveUser();
            }

            IDictionary<long, CardFormat> dic = new Dictionary<long, CardFormat>();

            // With useLocal false this goes through Sync first, so the list reflects the server
            // before formats are collected.
            var CardTypes = useLocal ? await GetAllAsync() : await Sync(user, cancellationToken);

            for (int i = 0; i < CardTypes.Count; i++)
            {
                CardType cardType = CardTypes[i];
                if (cardType != null)
                {
                    var cardFormats = CardTypes[i].CardFormats;
                    if (cardFormats != null)
                    {
                        for (int j = 0; j < cardFormats.Count; j++)
                        {
                            CardFormat cardFormat = cardFormats[j];
                            // Name pieces are joined with no separator, so type "Prox" and format
                            // "26" give "Prox26".
                            cardFormat.FullName = cardType.Name + cardFormat.Name;
                            // A format with no URL of its own falls back to its card type's URL.
                            if (cardFormat.CardURL.IsNullOrEmpty())
                            {
                                cardFormat.CardURL = cardType.CardURL;
                            }
                            // When two card types carry a format with the same ID, the one met
                            // last replaces the earlier entry.
                            if (dic.ContainsKey(cardFormat.ID))
                            {
                                dic[cardFormat.ID] = cardFormat;
                            }
                            else
                            {
                                dic.Add(cardFormat.ID, cardFormat);
                            }
                        }
                    }
                }
            }
            // Empty when no card types or formats exist; never null.
            return dic;
        }

        /// <summary>
        /// Sync to download data from server if server has data or verion is newer or update
        /// CardTypes table and associated table, CardFormats and CardFormatFeatures.
        /// </summary>
        public async Task<IList<CardType>> Sync(
            User user = null
            , CancellationToken cancellationToken = default)
        {
            return await doAfterFetchAsync(await global::App.Auth.ClientRegistry.GetOrRegisterMain().GetCacheStore().List(user.AccountID, user.ID, cancellationToken));
        }
    }
}
