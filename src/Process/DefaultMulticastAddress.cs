/*
 * Derives video and audio multicast addresses in 239.x.y.z from the hex byte pairs of a serial
 * number, spreading groups over the second octet and mirroring the last octet for audio.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace VirtualCamera.Process
{
    class DefaultMulticastAddress
    {
        /// <summary>
        /// Reads two-character hex pairs starting at index 6, so "000000102030" gives 16, 32 and
        /// 48.
        /// </summary>
        private static int[] GetSerialNumberDigits(string theSerialNumber)
        {
            int[] result = new int[3];
            int i = 0;
            for (int index = 6; index < theSerialNumber.Length; index += 2)
            {
                string number = theSerialNumber.Substring(index, 2);
                result[i++] = int.Parse(number, System.Globalization.NumberStyles.HexNumber);
            }
            return result;
        }

        public static void CalculateAddresses(string theSerialNumber, int theGroupIndex, int theGroupCount,
            out IPAddress theVideoAddress, out IPAddress theAudioAddress)
        {
            int[] serial = GetSerialNumberDigits(theSerialNumber);

            string ip = "239.";
            ip += ((serial[0] + (theGroupIndex * 60) / theGroupCount) % 60 + 192).ToString() + ".";
            ip += (serial[1] % 255).ToString() + ".";
            string audioIp = ip + (255 - serial[2]).ToString();
            ip += serial[2].ToString();

            theVideoAddress = IPAddress.Parse(ip);
            theAudioAddress = IPAddress.Parse(audioIp);
        }
    }
}
