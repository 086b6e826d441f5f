/*
 * Decodes one binary SBF block from the start of a receive buffer. It checks the 8-byte header and
 * copies the payload that follows. For a few known block ids, it then reads fields at fixed
 * offsets and hands them to the shared antenna, base station or global value objects. The return
 * value is the block length in bytes, or 0 when the buffer is too short or the header length is
 * invalid. Unknown ids and payloads shorter than a case needs produce no update.
 */
using System;
using System.Globalization;
using System.Windows.Forms;


namespace zendeNia.GNSS
{
    public class Cl_SBF_Block_Parser
    {
        /// <summary>
        /// Block ids, matched against the whole 16-bit id word read from header bytes 4 and 5.
        /// </summary>
        private const UInt16 AUXANTPOSITIONS = 5942;
        private const UInt16 PVTCARTESIAN    = 5903;
        private const UInt16 PVTGEODETIC     = 5904;
        private const UInt16 DIFFCORRIN      = 5919;
        private const UInt16 BASESTATION     = 5949;
        private const UInt16 DOP             = 5909;

        private CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// buf must begin at a block, and actLength is the number of valid bytes in it, which may
        /// be less than buf.Length. Bytes 0 and 1 are not read; bytes 2, 4 and 6 hold CRC, id and
        /// total length as 16-bit values in host byte order.
        /// </summary>
        static public UInt16 Parse(byte[] buf, int actLength)

        {
            const ushort minimumLengthTest = 9;
            SBF_Block tmp;
            String S;
            float ztemp = 0;
            Aux_Ant_Positions tmpAAP;
            PVT_Cartesian tmpPVTC;
            DiffCorrIn tmpDCin;
            PVT_Geodetic tmpPVTG;
            PVT_DOP tmpPDOP;

            // Nine bytes is the least accepted before the header words at offsets 2 to 7 are read;
            // shorter input returns 0 without reading anything.
            if (actLength < minimumLengthTest || buf.Length < minimumLengthTest)
            {
                return 0;
            }
            tmp.CRC = BitConverter.ToUInt16(buf, 2);
            tmp.ID = BitConverter.ToUInt16(buf, 4);
            tmp.Length = BitConverter.ToUInt16(buf, 6);
            // The length includes the header, must be a multiple of 4 and must fit in both the
            // valid data and the array. Length 56 with actLength 60 passes and leaves 48 payload
            // bytes, while 54, or any length beyond actLength, returns 0.
            if ((tmp.Length % 4 != 0) || (tmp.Length < 8) || (tmp.Length > actLength) || (tmp.Length > buf.Length))
            {
                return 0;
            }
            // The payload excludes the 8 header bytes, so every offset read below is relative to
            // block byte 8.
            tmp.data = new byte[tmp.Length - 8];
            Array.Copy(buf, 8, tmp.data, 0, tmp.Length - 8);
            S = "$@ CRC: " + tmp.CRC.ToString() + " ID: " + tmp.ID.ToString() + " Len: " + tmp.Length.ToString() + "\r\n" + "Buf: " + BitConverter.ToString(tmp.data);

            switch (tmp.ID)
            {
                case AUXANTPOSITIONS:
                    // 60 bytes cover the 8-byte time and count header plus one 52-byte sub-block
                    // of four bytes and six doubles. Only that first sub-block is read, even
                    // though the array has room for two.
                    if (tmp.data.Length < 60) break;
                    tmpAAP.time_stamp.TOW = BitConverter.ToUInt32(tmp.data, 0);
                    tmpAAP.time_stamp.WNc = BitConverter.ToUInt16(tmp.data, 4);
                    tmpAAP.N = tmp.data[6];
                    tmpAAP.SBLength = tmp.data[7];
                    tmpAAP.auxAntPositions = new Aux_Ant_Position[2];
                    tmpAAP.auxAntPositions[0].NrSV = tmp.data[8];
                    tmpAAP.auxAntPositions[0].Error = tmp.data[9];
                    tmpAAP.auxAntPositions[0].AmbiguityType = tmp.data[10];
                    tmpAAP.auxAntPositions[0].AuxAntID = tmp.data[11];
                    tmpAAP.auxAntPositions[0].DeltaEast = BitConverter.ToDouble(tmp.data, 12);
                    tmpAAP.auxAntPositions[0].DeltaNorth = BitConverter.ToDouble(tmp.data, 20);
                    tmpAAP.auxAntPositions[0].DeltaUp = BitConverter.ToDouble(tmp.data, 28);
                    tmpAAP.auxAntPositions[0].EastVel = BitConverter.ToDouble(tmp.data, 36);
                    tmpAAP.auxAntPositions[0].NorthVel = BitConverter.ToDouble(tmp.data, 44);
                    tmpAAP.auxAntPositions[0].UpVel = BitConverter.ToDouble(tmp.data, 52);

                    ztemp = tmpAAP.time_stamp.TOW;
                    ztemp /= 24 * 60 * 60 * 1000;

                    zendeNia.Global.Cl_Global.m_Antenna.UpdateAuxValues(tmpAAP.auxAntPositions[0].DeltaEast, tmpAAP.auxAntPositions[0].DeltaNorth, tmpAAP.auxAntPositions[0].DeltaUp, tmpAAP.auxAntPositions[0].NrSV, tmpAAP.auxAntPositions[0].AmbiguityType);
                    break;
                case PVTCARTESIAN:
                    // 48 bytes hold 12 bytes of time and status, three doubles at 12 to 35 and
                    // three floats at 36 to 47.
                    if (tmp.data.Length < 48) break;
                    tmpPVTC.time_stamp.TOW = BitConverter.ToUInt32(tmp.data, 0);
                    tmpPVTC.time_stamp.WNc = BitConverter.ToUInt16(tmp.data, 4);
                    tmpPVTC.NrSV = tmp.data[6];
                    tmpPVTC.Error = tmp.data[7];
                    tmpPVTC.Mode = tmp.data[8];
                    tmpPVTC.System = tmp.data[9];
                    tmpPVTC.Info = tmp.data[10];
                    tmpPVTC.SBASprn = tmp.data[11];
                    tmpPVTC.X = BitConverter.ToDouble(tmp.data, 12);
                    tmpPVTC.Y = BitConverter.ToDouble(tmp.data, 20);
                    tmpPVTC.Z = BitConverter.ToDouble(tmp.data, 28);
                    tmpPVTC.Vx = BitConverter.ToSingle(tmp.data, 36);
                    tmpPVTC.Vy = BitConverter.ToSingle(tmp.data, 40);
                    tmpPVTC.Vz = BitConverter.ToSingle(tmp.data, 44);

                    ztemp = tmpPVTC.time_stamp.TOW;
                    ztemp /= 24 * 60 * 60 * 1000;

                    zendeNia.Global.Cl_Global.m_Antenna.UpdateCarValues(tmpPVTC.X, tmpPVTC.Y, tmpPVTC.Z, tmpPVTC.NrSV, tmpPVTC.Mode);

                    break;
                case DIFFCORRIN:
                    // Only payload bytes 0 to 8 are read, and the message copy keeps byte 8
                    // followed by three '.' bytes. Any block of this id with enough payload sets
                    // the base station's CorrectionData flag.
                    if (tmp.data.Length < 9) break;
                    tmpDCin.time_stamp.TOW = BitConverter.ToUInt32(tmp.data, 0);
                    tmpDCin.time_stamp.WNc = BitConverter.ToUInt16(tmp.data, 4);
                    tmpDCin.Mode = tmp.data[6];
                    tmpDCin.Source = tmp.data[7];
                    tmpDCin.CMRMessage = new Byte[4];
                    tmpDCin.CMRMessage[0] = tmp.data[8];
                    tmpDCin.CMRMessage[1] = (byte)'.';
                    tmpDCin.CMRMessage[2] = (byte)'.';
                    tmpDCin.CMRMessage[3] = (byte)'.';

                    ztemp = tmpDCin.time_stamp.TOW;
                    ztemp /= 24 * 60 * 60 * 1000;

                    zendeNia.Global.Cl_Global.m_baseStation.CorrectionData = true;
                    break;
                // Recognized, but consumed without reading any field.
                case BASESTATION:
                    break;
                case PVTGEODETIC:
                    if (tmp.data.Length < 48) break;
                    tmpPVTG.time_stamp.TOW = BitConverter.ToUInt32(tmp.data, 0);
                    tmpPVTG.time_stamp.WNc = BitConverter.ToUInt16(tmp.data, 4);
                    tmpPVTG.NrSV = tmp.data[6];
                    tmpPVTG.Error = tmp.data[7];
                    tmpPVTG.Mode = tmp.data[8];
                    tmpPVTG.System = tmp.data[9];
                    tmpPVTG.Info = tmp.data[10];
                    tmpPVTG.SBASprn = tmp.data[11];
                    tmpPVTG.Phi = BitConverter.ToDouble(tmp.data, 12);
                    tmpPVTG.Lambda = BitConverter.ToDouble(tmp.data, 20);
                    tmpPVTG.Height = BitConverter.ToDouble(tmp.data, 28);
                    tmpPVTG.Vx = BitConverter.ToSingle(tmp.data, 36);
                    tmpPVTG.Vy = BitConverter.ToSingle(tmp.data, 40);
                    tmpPVTG.Vz = BitConverter.ToSingle(tmp.data, 44);

                    ztemp = tmpPVTG.time_stamp.TOW;
                    ztemp /= 24 * 60 * 60 * 1000;

                    zendeNia.Global.Cl_Global.m_Antenna.UpdateGeoValues(tmpPVTG.Phi, tmpPVTG.Lambda, tmpPVTG.Height, tmpPVTG.NrSV, tmpPVTG.Mode);

                    break;
                case DOP:
                    // 24 bytes hold the DOP values as 16-bit integers at 8 to 15 and two floats at
                    // 16 to 23.
                    if (tmp.data.Length < 24) break;
                    tmpPDOP.time_stamp.TOW = BitConverter.ToUInt32(tmp.data, 0);
                    tmpPDOP.time_stamp.WNc = BitConverter.ToUInt16(tmp.data, 4);
                    tmpPDOP.NrSV = tmp.data[6];
                    tmpPDOP.Error = tmp.data[7];
                    tmpPDOP.PDOP = BitConverter.ToUInt16(tmp.data, 8);
                    tmpPDOP.TDOP = BitConverter.ToUInt16(tmp.data, 10);
                    tmpPDOP.HDOP = BitConverter.ToUInt16(tmp.data, 12);
                    tmpPDOP.VDOP = BitConverter.ToUInt16(tmp.data, 14);
                    tmpPDOP.HPL = BitConverter.ToSingle(tmp.data, 16);
                    tmpPDOP.VPL = BitConverter.ToSingle(tmp.data, 20);
                    ztemp = tmpPDOP.time_stamp.TOW;
                    ztemp /= 24 * 60 * 60 * 1000;
                    zendeNia.Global.Cl_Global.Satellites.Val = tmpPDOP.NrSV;
                    // PDOP arrives scaled by 100, e.g. 215 becomes 2.15.
                    zendeNia.Global.Cl_Global.PDOP.Val = (tmpPDOP.PDOP /100d);

                    break;

            }


            // Returns the header length even for ids that are not handled or payloads too short
            // for their case, so those blocks count as consumed.
            return tmp.Length;
        }

        /// <summary>
        /// Multiplies by 180/π, e.g. π/2 gives 90.
        /// </summary>
        static public double RadToDeg(double rad)
        {
            double tmp = 0.0;
            tmp = 180 / Math.PI * rad;
            return tmp;
        }



    }
}
