/*
 * Holds the state the U2F applet reads and updates: key material, a certificate, a signature
 * counter and a user-presence flag, plus a multicast callback that the applet fires when it needs
 * presence. Handlers subscribe through lock-free add and remove methods. A request refused for
 * lack of presence only succeeds on retry after SetUserPresent(true), and each register or sign
 * that proceeds clears the flag again.
 */
using System;
using App.Ble;
using Cyrodor.ZalleRix.CardSimLib.Card;

namespace App.Devices {
    /// <summary>
    /// Contains the data used by the U2F Applet
    /// </summary>
    public class CardState : ICardData {
        
        public delegate void UserPresenceHandler();

        /// <summary>
        /// AES key that U2fApplet passes to AesHelper to encrypt key handles at registration and
        /// decrypt them when signing.
        /// </summary>
        private byte[] aesKey;

        private byte[] certificate;

        /// <summary>
        /// Raw scalar of the card's own key, read as an unsigned big-endian number when
        /// registration responses are signed.
        /// </summary>
        private byte[] privateKey;

        /// <summary>
        /// Value that the next sign reports and signs; it is incremented only after a signature
        /// succeeds.
        /// </summary>
        private uint counter;

        /// <summary>
        /// One-shot flag that U2fApplet resets to false at the start of each register or sign it
        /// lets through.
        /// </summary>
        private bool userPresent;

        private UserPresenceHandler userPresenceHandler;

        /// <summary>
        /// Always reports the card as available.
        /// </summary>
        public bool IsAvailable() {
            return true;
        }

        public byte[] GetAesKey() {
            return aesKey;
        }

        public void SetAesKey(byte[] value) {
            aesKey = value;
        }

        public byte[] GetCertificate() {
            return certificate;
        }

        public void SetCertificate(byte[] value) {
            certificate = value;
        }

        public byte[] GetPrivateKey() {
            return privateKey;
        }

        public void SetPrivateKey(byte[] value) {
            privateKey = value;
        }

        public uint GetCounter() {
            return counter;
        }

        public void SetCounter(uint value) {
            counter = value;
        }

        public bool IsUserPresent() {
            return userPresent;
        }

        public void SetUserPresent(bool value) {
            userPresent = value;
        }

        /// <summary>
        /// Optimistic loop: CompareExchange stores the combined delegate only if the field still
        /// holds the value read. If another thread changed it in between, the loop retries with the
        /// newer list, so no concurrent subscription is lost.
        /// </summary>
        public void AddUserPresenceHandler(UserPresenceHandler value) {
            UserPresenceHandler current = this.userPresenceHandler;
            UserPresenceHandler previous;
            do {
                previous = current;
                UserPresenceHandler combined = (UserPresenceHandler)System.Delegate.Combine(previous, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.userPresenceHandler, combined, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Uses the same retry loop as adding. Removing a handler that was never added leaves the
        /// list unchanged.
        /// </summary>
        public void RemoveUserPresenceHandler(UserPresenceHandler value) {
            UserPresenceHandler current = this.userPresenceHandler;
            UserPresenceHandler previous;
            do {
                previous = current;
                UserPresenceHandler removed = (UserPresenceHandler)System.Delegate.Remove(previous, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.userPresenceHandler, removed, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Each call builds a new applet, and every such applet shares this one state object.
        /// </summary>
        public AppletBase toApplet() {
            return new U2fApplet(this);
        }

        /// <summary>
        /// Does nothing when no handler is subscribed. Otherwise, handlers run synchronously on the
        /// caller's thread before the applet writes its response.
        /// </summary>
        public void fireUserPresenseEvent() {
            if (userPresenceHandler != null) {
                userPresenceHandler();
            }
        }
    }
}
