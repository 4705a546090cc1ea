/*
 * Turns the reader type text used by the server into a ReaderType and back. The match is exact.
 */
using System;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public static class ReaderTypeConverter
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "glass door" throws. An empty value or "Door"
        /// also gives GlassDoor, so From("Door") then To yields "Glass door" and not the original
        /// text.
        /// </summary>
        public static ReaderType From(string value)
        {
            if (string.Equals(value, "Glass door"))
            {
                return ReaderType.GlassDoor;
            }
            else if (string.Equals(value, "Overhead door"))
            {
                return ReaderType.OverheadDoor;
            }
            else if (string.Equals(value, "Parking gate"))
            {
                return ReaderType.ParkingGate;
            }
            else if (string.Equals(value, "Warehouse door"))
            {
                return ReaderType.WarehouseDoor;
            }
            else if (value.IsNullOrEmpty() || string.Equals(value, "Door")) {
                return ReaderType.GlassDoor;
            }
            else {
                // Any other text throws NotSupportedException rather than falling back to a
                // default.
                throw new NotSupportedException("Not support convert value: " + value);
            }
        }

        public static string To(ReaderType method)
        {
            switch (method)
            {
                case ReaderType.GlassDoor:
                    return "Glass door";
                case ReaderType.OverheadDoor:
                    return "Overhead door";
                case ReaderType.ParkingGate:
                    return "Parking gate";
                case ReaderType.WarehouseDoor:
                    return "Warehouse door";
                // An enum value without a case here throws NotImplementedException.
                default:
                    throw new NotImplementedException("Not support convert value " + method.ToString());
            }
        }
    }
}
