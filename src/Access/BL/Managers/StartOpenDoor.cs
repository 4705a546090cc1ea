/*
 * Delegate signature taking a reader, the bleGui string and a building access.
 */
using System;

namespace com.cyrodor.Access.BL.Managers
{
    public delegate void StartOpenDoor(com.cyrodor.Access.Models.Reader reader, String bleGui, com.cyrodor.Access.Models.BuildingAccess ba);
}
