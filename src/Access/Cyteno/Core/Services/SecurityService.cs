using System;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// synchronizable asks the platform store to share the entry across the user's devices where
    /// that is supported.
    /// </summary>
    public interface SecurityService
    {
        /// <summary>
        /// Loads the bytes.
        /// </summary>
        /// <returns>The bytes.</returns>
        /// <param name="key">Key.</param>
        /// <param name="synchronizable">Synchronizable.</param>
        byte[] LoadBytes(String key, bool synchronizable);

        /// <summary>
        /// Loads the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key.</param>
        /// <param name="synchronizable">Synchronizable.</param>
        string LoadString(String key, bool synchronizable);

        /// <summary>
        /// Remove from the key.
        /// </summary>
        /// <returns><c>true</c>, if delete was removed, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        bool Remove(String key);

        /// <summary>
        /// Save the specified key, data and synchronizable.
        /// </summary>
        /// <returns><c>true</c>, if save was successfulled, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        /// <param name="synchronizable">Synchronizable.</param>
        bool Save(String key, byte[] data, bool synchronizable);

        /// <summary>
        /// Save the specified key, data and synchronizable.
        /// </summary>
        /// <returns><c>true</c>, if save was successfulled, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        /// <param name="data">Data.</param>
        /// <param name="synchronizable">Synchronizable.</param>
        bool Save(String key, string data, bool synchronizable);

        /// <summary>
        /// Inits the device state.
        /// </summary>
        bool InitDeviceState();

        /// <summary>
        /// Determines whether this instance is device locked.
        /// </summary>
        /// <returns><c>true</c> if this instance is device locked; otherwise, <c>false</c>.</returns>
        bool IsDeviceLocked();

        /// <summary>
        /// Remove from the key, generic.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="generic">Generic.</param>
        void RemoveWithGeneric(String key, String generic = "");

        /// <summary>
        /// Lists every stored entry, for diagnostics.
        /// </summary>
        void ListAllRecords();
    }
}
