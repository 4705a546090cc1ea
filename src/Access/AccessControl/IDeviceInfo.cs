/*
 * Identity of a device, made of a settable Guid and a name.
 */
using System;

namespace AccessControl
{
    public interface IDeviceInfo
    {
        Guid Id { get; set; }
        string Name { get; set; }
    }
}
