/*
 * Contract for inserting a card by identifier, with a callback once connected, and for removing
 * it.
 */
using System;
using System.Threading.Tasks;
namespace AccessControl
{
    public interface ICardReaderSession
    {
        Task InsertCard(string identifier, Action onConnected);

        Task RemoveCard();
    }
}
