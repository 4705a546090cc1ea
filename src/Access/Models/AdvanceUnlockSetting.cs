using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The readers a user may unlock: Type says how the reader ids in Exceptions count.
    /// </summary>
    public class AdvanceUnlockSetting
    {
        public ReaderVisibleType Type { get; set; } = ReaderVisibleType.All;

        public List<long> Exceptions { get; set; } = new List<long>();
    }
}
