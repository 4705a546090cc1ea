/*
 * Collects TlvItems in insertion order and joins their hex forms into one string, optionally
 * prefixed with a total length.
 */
namespace App.Ble {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    public class TlvList {
        public void AddItem(TlvItem item) {
            this.items.Add(item);
        }
        
        public string GetTlvHexString(bool includeTotalLength = false) {
            string result = string.Empty;
            int totalLength = 0;
            for (int i = 0; i < this.items.Count(); i++) {
                TlvItem item = this.items[i];
                result = result + item.GetTlvHexString();
                if (includeTotalLength) {
                    totalLength += item.Length();
                }
            }
            // The total adds two per item to the sum of value lengths, one tag byte and one
            // short-form length byte each; for example, lengths 3 and 4 give 9.
            if (includeTotalLength) {
                totalLength += this.items.Count() * 2;
                result = totalLength.ToString(Resources.StringTable.GetString2()) + result;
            }
            return result;
        }
        
        private IList<TlvItem> items = new List<TlvItem>();
    }
}
