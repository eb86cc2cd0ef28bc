/*
 * Drives a WIA scanner through late-bound COM. SelectScanner lets the user pick a device in the
 * WIA dialog and stores its ID in LastDeviceID. ScanImage connects to that device, or else to the
 * first device of the matching type, sets colour, depth, resolution, origin, brightness and
 * contrast on its first item, then transfers one image and returns it as a Bitmap. Helpers find
 * properties by name or numeric ID and throw NotSupportedException when one is absent. Calling
 * SelectScanner first is optional.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace lornerex.Libs.Wia
{
    public class WiaScanner
    {
        private const string WIA_DEVICE_MANAGER = "WIA.DeviceManager";
        private const string WIA_COMMON_DIALOG = "WIA.CommonDialog";

        private const int WIA_IMAGE_INTENT_COLOR = 1;
        private const int wiaFormatJPEG = 1;
        private const string wiaFormatBMP = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";


        private const int WIA_HORIZONTAL_RESOLUTION = 6147;
        private const int WIA_VERTICAL_RESOLUTION = 6148;
        private const int WIA_HORIZONTAL_SCAN_POSITION = 6149;
        private const int WIA_VERTICAL_SCAN_POSITION = 6150;
        private const int WIA_SCAN_COLOR_MODE = 1;
        private const int WIA_BITS_PER_PIXEL = 24;
        private const int WIA_SCAN_RESOLUTION = 300;

        /// <summary>
        /// Brightness and Contrast are percentages from -100 to 100. ScanImage checks them and
        /// scales them to the device's own range when the device reports one, where 0 maps to that
        /// range's midpoint.
        /// </summary>
        private int brightness = 1;
        private int contrast = 1;
        /// <summary>
        /// Null or empty means no preferred device. SelectScanner fills it, and ScanImage prefers
        /// the device whose ID matches.
        /// </summary>
        private string lastDeviceID = null;


        public int Brightness { get => brightness; set => brightness = value; }
        public int Contrast { get => contrast; set => contrast = value; }
        public string LastDeviceID { get => lastDeviceID; set => lastDeviceID = value; }

        public Image ScanImage()
        {

            // Both percentages are checked before any COM object is created, so a bad value fails
            // without touching the scanner.
            if (Brightness < -100 || Brightness > 100)
            {
                throw new ArgumentOutOfRangeException("Brightness", "Brightness must be between -100 and 100.");
            }

            if (Contrast < -100 || Contrast > 100)
            {
                throw new ArgumentOutOfRangeException("Contrast", "Contrast must be between -100 and 100.");
            }

            // The ProgID is resolved outside the try block, so nothing needs releasing when WIA is
            // not registered.
            Type deviceManagerType = Type.GetTypeFromProgID(WIA_DEVICE_MANAGER) ?? throw new InvalidOperationException("Nie można załadować typu DeviceManager.");
            object deviceManager = null;
            dynamic scannerDevice = null;
            dynamic scannerItem = null;
            dynamic imageFile = null;

            try
            {
                deviceManager = Activator.CreateInstance(deviceManagerType);
                dynamic deviceManagerDynamic = deviceManager;
                dynamic deviceInfos = deviceManagerDynamic.DeviceInfos;
                int deviceCount = deviceInfos.Count;
                dynamic selectedDeviceDynamic = null;

                // COM collections here are 1-based, so the loop runs from 1 to Count. It stops
                // once a device is connected. A device whose ID equals LastDeviceID is connected
                // at once, while the first device of the matching type is only remembered as a
                // fallback.
                for (int i = 1; i <= deviceCount && scannerDevice == null; i++)
                {
                    dynamic deviceInfo = deviceInfos[i];
                    if ((int)(deviceInfo.Type) != WIA_IMAGE_INTENT_COLOR) continue;
                    if (!string.IsNullOrEmpty(LastDeviceID) && (string)deviceInfo.DeviceID == LastDeviceID)
                    {
                        scannerDevice = deviceInfo.Connect();
                        continue;
                    }
                    if (selectedDeviceDynamic == null)
                    {
                        selectedDeviceDynamic = deviceInfo;
                    }
                }

                // This branch runs when no device matched LastDeviceID, for example when the ID is
                // null or that scanner is absent.
                if (scannerDevice == null && selectedDeviceDynamic != null)
                {
                    scannerDevice = selectedDeviceDynamic.Connect();
                }

                if (scannerDevice == null)
                {
                    throw new Exception("Nie znaleziono urządzenia skanującego.");
                }

                // All properties are written before Transfer so the scan uses them. Any missing
                // property throws and aborts the scan before anything is transferred.
                scannerItem = scannerDevice.Items[1];
                object scanParameters = scannerItem.Properties;
                SetWIASelectedProperty(scanParameters, "Current Intent", WIA_SCAN_COLOR_MODE);
                SetWIASelectedProperty(scanParameters, "Bits Per Pixel", WIA_BITS_PER_PIXEL);
                SetScannerItemProperty(scanParameters, WIA_HORIZONTAL_RESOLUTION, WIA_SCAN_RESOLUTION);
                SetScannerItemProperty(scanParameters, WIA_VERTICAL_RESOLUTION, WIA_SCAN_RESOLUTION);
                SetWIASelectedRangeProperty(scanParameters, "Brightness", Brightness);
                SetWIASelectedRangeProperty(scanParameters, "Contrast", Contrast);
                SetScannerItemProperty(scanParameters, WIA_HORIZONTAL_SCAN_POSITION, 0);
                SetScannerItemProperty(scanParameters, WIA_VERTICAL_SCAN_POSITION, 0);

                // The image arrives as BMP-formatted bytes, read through FileData.BinaryData.
                imageFile = scannerItem.Transfer(wiaFormatBMP);
                if (imageFile == null) return null;

                byte[] imageBytes = (byte[])imageFile.FileData.BinaryData;
                using (MemoryStream ms = new MemoryStream(imageBytes))
                {
                    // Image.FromStream needs its stream to stay open for the image's lifetime. The
                    // decoded image is therefore copied into a new Bitmap that outlives both using
                    // blocks.
                    using (Image img = Image.FromStream(ms))
                    {
                        return new Bitmap(img);
                    }
                }
            }
            finally
            {
                // Objects are released in reverse order of creation. The helper skips nulls, so a
                // failure at any step still releases whatever was assigned.
                ReleaseCOMObject(imageFile);
                ReleaseCOMObject(scannerItem);
                ReleaseCOMObject(scannerDevice);
                ReleaseCOMObject(deviceManager);
            }
        }

        /// <summary>
        /// Returns false when the dialog yields no device, leaving LastDeviceID unchanged.
        /// Otherwise it stores the chosen ID for later ScanImage calls.
        /// </summary>
        public bool SelectScanner()
        {
            Type commonDialogType = Type.GetTypeFromProgID(WIA_COMMON_DIALOG) ?? throw new InvalidOperationException("Nie można załadować typu DeviceManager.");

            object commonDialog = null;
            dynamic scannerInfo = null;

            try
            {
                commonDialog = Activator.CreateInstance(commonDialogType);
                dynamic commonDialogDynamic = commonDialog;

                scannerInfo = commonDialogDynamic.ShowSelectDevice(WIA_IMAGE_INTENT_COLOR, true, false);
                if (scannerInfo == null) return false;

                LastDeviceID = (string)scannerInfo.DeviceID;
                return true;
            }
            finally
            {
                ReleaseCOMObject(scannerInfo);
                ReleaseCOMObject(commonDialog);
            }
        }


        /// <summary>
        /// Performs a linear search by Name. The first match wins, and no match throws, so callers
        /// never receive null.
        /// </summary>
        private static object GetWIASelectedProperty(object wiaProperties, string property)
        {
            dynamic properties = wiaProperties;
            int count = properties.Count;
            for (var i = 1; i <= count; i++)
            {
                var wiaProperty = properties[i];

                if ((string)wiaProperty.Name != property) continue;
                return wiaProperty;
            }

            throw new NotSupportedException($"Property with identifier '{property}' not found.");
        }

        /// <summary>
        /// Performs the same search, keyed on the numeric PropertyID instead of the name.
        /// </summary>
        private static object GetScannerItemProperty(object wiaProperties, int propertyID)
        {
            dynamic properties = wiaProperties;
            int count = properties.Count;
            for (var i = 1; i <= count; i++)
            {
                var wiaProperty = properties[i];
                if ((int)wiaProperty.PropertyID != propertyID) continue;
                return wiaProperty;
            }

            throw new NotSupportedException($"Scanner item does not support the required PropertyID: {propertyID}.");
        }

        private static void SetWIASelectedProperty(object wiaProperties, string property, int value)
        {
            dynamic wiaItemDynamic = GetWIASelectedProperty(wiaProperties, property);
            wiaItemDynamic.Value = value;
        }

        private static void SetScannerItemProperty(object wiaProperties, int propertyID, int value)
        {
            dynamic wiaPropertyDynamic = GetScannerItemProperty(wiaProperties, propertyID);
            wiaPropertyDynamic.Value = value;
        }

        /// <summary>
        /// When SubType is 1, the property reports a minimum and maximum, and the -100..100
        /// percentage is mapped linearly around their midpoint. For example, with min 0 and max
        /// 100, middle and halfRange are both 50, so 50 becomes 75 and -100 becomes 0. Other
        /// subtypes receive the raw value.
        /// </summary>
        private static void SetWIASelectedRangeProperty(object wiaProperties, string property, int value)
        {
            dynamic wiaPropertyDynamic = GetWIASelectedProperty(wiaProperties, property);
            if ((int)wiaPropertyDynamic.SubType == 1)
            {
                int minimum = wiaPropertyDynamic.SubTypeMin;
                int maximum = wiaPropertyDynamic.SubTypeMax;
                double middle = (maximum + minimum) / 2;
                double halfRange = maximum - middle;
                wiaPropertyDynamic.Value = Convert.ToInt32(Math.Round(value / 100d * halfRange + middle, 0));
                return;
            }

            wiaPropertyDynamic.Value = value;
        }



        /// <summary>
        /// Only real COM objects are released and nulls are ignored, so finally blocks can pass
        /// variables that were never assigned.
        /// </summary>
        private static void ReleaseCOMObject(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }
    }
}
