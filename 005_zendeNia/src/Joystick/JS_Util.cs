/*
 * Geometry helpers that move points around a pivot and measure distances, plus a WMI lookup of USB
 * hubs. Rotate2D and RotateVertical return new Point3D values built from a pivot B and a point P.
 * GetnextfreeUsbIds queries Win32_USBHub through GetUSBDevices, logs each device and returns the
 * DeviceID strings in query order.
 */
using aldenor.GEO;
using System;
using System.Collections.Generic;
using System.Management;
using static zendeNia.Global.Cl_Global;

namespace zendeNia.Joystick
{
    public static class JS_Util
    {
        public static double DeltaZ { get; set; }
        public static Point3D DirectionVector { get; set; }
        public static Point3D DeltaV { get; set; }

        //rotates Point P around point B
        public static Point3D Rotate2D(Point3D B, Point3D P, double angle)
        {
            Point3D rota = new Point3D();
            // Counterclockwise rotation in the XY plane by angle in radians; Z is copied from P.
            // For example, B=(0,0), P=(1,0) and angle π/2 give (0,1).
            rota.X = B.X + (P.X - B.X) * Math.Cos(angle) - (P.Y - B.Y) * Math.Sin(angle);
            rota.Y = B.Y + (P.Y - B.Y) * Math.Cos(angle) + (P.X - B.X) * Math.Sin(angle);
            rota.Z = P.Z;
            return rota;
        }
        //rotates P around point B in vertical direction
        public static Point3D RotateVertical(Point3D B, Point3D P, double angle)
        {
            Point3D rota = new Point3D();
            // The offset keeps its length for P level with B: it is turned up by angle about B.
            rota.X = B.X + (P.X - B.X) * Math.Cos(angle);
            rota.Y = B.Y + (P.Y - B.Y) * Math.Cos(angle);
            // Example: B at the origin, P=(2,0,0) and angle π/2 give (0,0,2), because X and Y
            // scale by cos and Z gains dist·sin.
            rota.Z = B.Z + (P.Z - B.Z) * Math.Cos(angle) + dist(P, B) * Math.Sin(angle);
            return rota;
        }
        //Distance between two points in 3D
        public static double dist(Point3D P, Point3D Q)
        {
            // Euclidean distance; for example, (0,0,0) to (1,2,2) gives 3.
            return Math.Sqrt(Math.Pow(Q.X - P.X, 2) + Math.Pow(Q.Y - P.Y, 2) + Math.Pow(Q.Z - P.Z, 2));
        }
        //distance in 2D projection
        public static double dist2d(Point3D P, Point3D Q)
        {
            // Ignores Z, so points differing only in height are at distance 0.
            return Math.Sqrt(Math.Pow(Q.X - P.X, 2) + Math.Pow(Q.Y - P.Y, 2));
        }

        /// <summary>
        /// Returns an empty list when WMI reports no hubs.
        /// </summary>
        public static List<string> GetnextfreeUsbIds()
        {
            List<USBDeviceInfo> usbDevices = GetUSBDevices();
            List<string> usbyeah= new List<string>();
           

            foreach (USBDeviceInfo usbDevice in usbDevices)
            {
                obmeno.Util.Logger.writeToLogFile(
                "Device ID: " + usbDevice.DeviceID + ", " +
                "PNP Device ID: " + usbDevice.PnpDeviceID + ", " +
                "Description: " + usbDevice.Description);
                usbyeah.Add(usbDevice.DeviceID);
            }
            return usbyeah;
        }

        static System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Gets a list of all USBDevices attached to the system.
        /// </summary>
        /// <returns>List containing one object for each device</returns>
        private static List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectCollection collection;
            // The searcher is disposed after Get; the returned collection is enumerated afterwards
            // and disposed separately.
            using (var searcher = new ManagementObjectSearcher(@"Select * From Win32_USBHub"))
                collection = searcher.Get();

            foreach (var device in collection)
            {
                // A property that WMI returns as null becomes a null string here.
                devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description")
                ));
            }

            collection.Dispose();
            return devices;
        }

        /// <summary>
        /// Read-only holder: values are set once in the constructor.
        /// </summary>
        private class USBDeviceInfo
        {
            public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
            {
                this.DeviceID = deviceID;
                this.PnpDeviceID = pnpDeviceID;
                this.Description = description;
            }
            public string DeviceID { get; private set; }
            public string PnpDeviceID { get; private set; }
            public string Description { get; private set; }
        }
    }
}
