/*
 * Tag data for a device list node: typ names the node kind, and mfg and scanner carry the data
 * that kind needs.
 */
using System.Windows.Forms;

namespace ScannerConfigUI
{
    public class DeviceListNodeTag
    {
        public const int c_scannersRootNode = 0;
        public const int c_otherRootNode = 1;
        public const int c_mfgNode = 2;
        public const int c_scannerNode = 3;
        public const int c_fileImportNode = 4;
        public ScannerData.Manufacturer mfg;
        public ScannerData.ScannerInfo scanner;
        /// <summary>
        /// Holds one of the c_ constants above; the constructor does not check its range.
        /// </summary>
        public int typ;

        public DeviceListNodeTag(int typIn, ScannerData.Manufacturer mfgIn, ScannerData.ScannerInfo scannerIn)
        {
            typ = typIn;
            mfg = mfgIn;
            scanner = scannerIn;

        }
    }
}
