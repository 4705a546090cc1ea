/*
 * Holds one Wi-Fi status snapshot decoded from a TLV byte buffer and renders it as text. Parse
 * splits the buffer into TLV items and overwrites one field for each known tag. The SSID is read
 * as UTF-8, the enums and band from the value's first byte, and the chip, connect and InfoV2 data
 * as protobuf messages. Setters are private, so fields change only through Parse; a repeated tag
 * keeps its last value and absent tags leave fields as they were. ToString appends a segment for
 * each field that differs from its initial unset value, so a report never parsed prints as an
 * empty string.
 */
using System;
using Resources;
using Cyrodor.ZalleRix;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;

namespace App.Ble
{
    public class WifiStatusReport
    {
        public const string EmptyText = "";
        public const int UnsetValue = -1;
        public const WIFI_STATE DefaultState = WIFI_STATE.UNKNOW;
        /// <summary>
        /// ToString compares the SSID against this same StringTable value to decide whether one was
        /// received, so both must stay in step.
        /// </summary>
        string ssid = StringTable.GetString0();
        /// <summary>
        /// -1 means no band was received; Parse stores a byte from 0 to 255, so any Band tag makes
        /// the band printable.
        /// </summary>
        int band = -1;
        WIFI_STATE state = WIFI_STATE.UNKNOW;
        WIFI_ANTENNA_TYPE antennaType = WIFI_ANTENNA_TYPE.UNKNOWN;
        /// <summary>
        /// With no initializer this starts at the enum's zero value, and it is printed only for
        /// disconnected or reconnecting states when it is not NONE.
        /// </summary>
        WIFI_ERROR_REASON errorReason;
        SERVER_CONN_STATE serverConnState = SERVER_CONN_STATE.UNKNOWN;
        SERVER_POLLING_TYPE pollingType = SERVER_POLLING_TYPE.UNKNOWN;
        /// <summary>
        /// These three stay null until their tag is parsed, and ToString null-checks each before
        /// use.
        /// </summary>
        WifiChipInfo chipInfo;
        WifiConnectInfo connectInfo;
        WifiInfoV2 infoV2;
        public string GetSsid()
        {
            return this.ssid;
        }

        void SetSsid(string value)
        {
            this.ssid = value;
        }

        public int GetBand()
        {
            return this.band;
        }

        void SetBand(int value)
        {
            this.band = value;
        }

        public WIFI_STATE GetState()
        {
            return this.state;
        }

        void SetState(WIFI_STATE value)
        {
            this.state = value;
        }

        public WIFI_ANTENNA_TYPE GetAntennaType()
        {
            return this.antennaType;
        }

        void SetAntennaType(WIFI_ANTENNA_TYPE value)
        {
            this.antennaType = value;
        }

        public WIFI_ERROR_REASON GetErrorReason()
        {
            return this.errorReason;
        }

        void SetErrorReason(WIFI_ERROR_REASON value)
        {
            this.errorReason = value;
        }

        public SERVER_CONN_STATE GetServerConnState()
        {
            return this.serverConnState;
        }

        void SetServerConnState(SERVER_CONN_STATE value)
        {
            this.serverConnState = value;
        }

        public SERVER_POLLING_TYPE GetPollingType()
        {
            return this.pollingType;
        }

        void SetPollingType(SERVER_POLLING_TYPE value)
        {
            this.pollingType = value;
        }

        public WifiChipInfo GetChipInfo()
        {
            return this.chipInfo;
        }

        void SetChipInfo(WifiChipInfo value)
        {
            this.chipInfo = value;
        }

        public WifiConnectInfo GetConnectInfo()
        {
            return this.connectInfo;
        }

        void SetConnectInfo(WifiConnectInfo value)
        {
            this.connectInfo = value;
        }

        public WifiInfoV2 GetInfoV2()
        {
            return this.infoV2;
        }

        void SetInfoV2(WifiInfoV2 value)
        {
            this.infoV2 = value;
        }

        public override string ToString()
        {
            string text = string.Empty;
            if (string.Equals(this.GetSsid(), StringTable.GetString0()) == false)
            {
                text = StringTable.GetString19() + this.GetSsid() + StringTable.GetString11();
            }

            // Band 0, 1 and 2 get their own labels; any other received value, such as 5, keeps the
            // fallback label from GetString20.
            if (this.GetBand() != -1)
            {
                string bandText = StringTable.GetString20();
                switch (this.GetBand())
                {
                    case 0:
                        bandText = StringTable.GetString21();
                        break;
                    case 1:
                        bandText = StringTable.GetString22();
                        break;
                    case 2:
                        bandText = StringTable.GetString23();
                        break;
                    default:
                        break;
                }

                text += StringTable.GetString24() + bandText + StringTable.GetString11();
            }

            if (this.GetState() != WIFI_STATE.UNKNOW)
            {
                text += string.Format(StringTable.GetString25(), this.GetState());
            }

            if (this.GetAntennaType() != WIFI_ANTENNA_TYPE.UNKNOWN)
            {
                text += string.Format(StringTable.GetString26(), this.GetAntennaType());
            }

            // A reason is reported only while the state is DISCONNECTED or RECONNECTING.
            if (this.GetState() == WIFI_STATE.DISCONNECTED || this.GetState() == WIFI_STATE.RECONNECTING)
            {
                // A non-zero disconnect reason inside InfoV2 takes precedence over the ErrorReason
                // tag. The same number is read through the reason enum of the reporting chip:
                // Cypress chips use CYPRESS_WIFI_ERROR_REASON and Esp chips use WIFI_ERROR_REASON.
                // For any other chip type nothing is appended, and the ErrorReason tag is not
                // consulted either.
                if (this.GetInfoV2() != null && this.GetInfoV2().disconnectInfo != null && this.GetInfoV2().disconnectInfo.disconnectReason != 0)
                {
                    if (this.GetInfoV2().disconnectInfo.wifiChipType == WifiInfoV2.WifiChipType.Cypress)
                    {
                        text += string.Format(StringTable.GetString27(), (CYPRESS_WIFI_ERROR_REASON)this.GetInfoV2().disconnectInfo.disconnectReason);

                    }
                    else if (this.GetInfoV2().disconnectInfo.wifiChipType == WifiInfoV2.WifiChipType.Esp)
                    {
                        text += string.Format(StringTable.GetString27(), (WIFI_ERROR_REASON)this.GetInfoV2().disconnectInfo.disconnectReason);
                    }
                }
                else
                {
                    // When InfoV2 gives no usable disconnect reason, the value from the
                    // ErrorReason tag is used instead.
                    if (this.GetErrorReason() != WIFI_ERROR_REASON.NONE)
                    {
                        text += string.Format(StringTable.GetString27(), this.GetErrorReason());
                    }
                }
            }

            if (this.GetServerConnState() != SERVER_CONN_STATE.UNKNOWN)
            {
                text += string.Format(StringTable.GetString28(), this.GetServerConnState());
            }

            if (this.GetPollingType() != SERVER_POLLING_TYPE.UNKNOWN)
            {
                text += string.Format(StringTable.GetString29(), this.GetPollingType());
            }

            if (this.GetChipInfo() != null)
            {
                text += string.Format(StringTable.GetString30(), this.GetChipInfo().Revision);
            }

            if (this.GetConnectInfo() != null)
            {
                // The address block is printed only when IP address, netmask and gateway are all
                // present. Each one is joined with the GetString33 separator and wrapped by the
                // GetString32 format.
                if (this.GetConnectInfo().ipAddress != null && this.GetConnectInfo().Netmask != null && this.GetConnectInfo().Gateway != null)
                {
                    text += StringTable.GetString31() + string.Format(StringTable.GetString32(), string.Join(StringTable.GetString33(), this.GetConnectInfo().ipAddress)) + StringTable.GetString11();
                    text += StringTable.GetString34() + string.Format(StringTable.GetString32(), string.Join(StringTable.GetString33(), this.GetConnectInfo().Netmask)) + StringTable.GetString11();
                    text += StringTable.GetString35() + string.Format(StringTable.GetString32(), string.Join(StringTable.GetString33(), this.GetConnectInfo().Gateway)) + StringTable.GetString11();
                    text += StringTable.GetString36();
                    // The lambda appends to the captured text variable, and DNS entries with a
                    // null server are skipped.
                    this.GetConnectInfo().dnsServers.ForEach(entry =>
                    {
                        if (entry.server != null)
                        {
                            text += string.Format(StringTable.GetString32(), string.Join(StringTable.GetString33(), entry.server)) + StringTable.GetString11();
                        }
                    });
                }
            }

            if (this.GetInfoV2() != null)
            {
                // This note is appended only when secure boot and flash encryption are both off;
                // either one being on suppresses it.
                if (this.GetInfoV2().secureBoot == false && this.GetInfoV2().flashEncrypt == false)
                {
                    text += StringTable.GetString37();
                }
            }

            return text;
        }

        public void Parse(byte[] tlvData)
        {
            // TlvItem.ParseTlv splits the buffer into items, and each one is handled on its own,
            // in buffer order.
            var tlvs = TlvItem.ParseTlv(tlvData);

            foreach (TlvItem tlv in tlvs)
            {
                switch ((Firmware.WifiStatusTag)tlv.Tag())
                {
                    case Firmware.WifiStatusTag.Ssid:
                        this.SetSsid(System.Text.Encoding.UTF8.GetString(tlv.ValueCopy()));
                        break;
                    case Firmware.WifiStatusTag.Band:
                        // Only the first value byte is used and any further bytes are ignored. The
                        // enum casts below keep numbers the enum does not define as plain values.
                        this.SetBand(tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.State:
                        this.SetState((WIFI_STATE)(int)tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.AntennaType:
                        this.SetAntennaType((WIFI_ANTENNA_TYPE)(int)tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.ErrorReason:
                        this.SetErrorReason((WIFI_ERROR_REASON)(int)tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.ServerConnState:
                        this.SetServerConnState((SERVER_CONN_STATE)(int)tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.PollingType:
                        this.SetPollingType((SERVER_POLLING_TYPE)(int)tlv.ValueCopy()[0]);
                        break;
                    case Firmware.WifiStatusTag.ChipInfo:
                        // The whole value is deserialized as a protobuf message from an in-memory
                        // stream over a copy of the bytes.
                        this.SetChipInfo(ProtoBuf.Serializer.Deserialize<WifiChipInfo>(new System.IO.MemoryStream(tlv.ValueCopy())));
                        break;
                    case Firmware.WifiStatusTag.ConnectInfo:
                        this.SetConnectInfo(ProtoBuf.Serializer.Deserialize<WifiConnectInfo>(new System.IO.MemoryStream(tlv.ValueCopy())));
                        break;
                    case Firmware.WifiStatusTag.InfoV2:
                        this.SetInfoV2(ProtoBuf.Serializer.Deserialize<WifiInfoV2>(new System.IO.MemoryStream(tlv.ValueCopy())));
                        break;
                    // Tags o and Q are recognized but ignored, the same as any tag not listed.
                    case Firmware.WifiStatusTag.o:
                        break;
                    case Firmware.WifiStatusTag.Q:
                        break;
                    default:
                        break;
                }
            }
        }

    }
}
