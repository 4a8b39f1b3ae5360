// Stand-in for ZXing.Net.Mobile: the scanner's camera is the picture the phone points it at, decoded with ZXing.Net.
using System;
using System.IO;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Views;
using StbImageSharp;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool AutoRotate { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public static void Initialize(Application app)
        {
        }

        public bool UseCustomOverlay { get; set; }

        public View CustomOverlay { get; set; }

        /// <summary>
        /// Reads the phone's picture once, ignoring the options and any overlay; a missing or
        /// undecodable picture gives null.
        /// </summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            try
            {
                using var picture = File.OpenRead(Device.CameraPicture);
                var image = ImageResult.FromStream(picture, ColorComponents.RedGreenBlue);
                return Task.FromResult(new BarcodeReaderGeneric().Decode(new RGBLuminanceSource(image.Data, image.Width, image.Height)));
            }
            catch (Exception)
            {
                return Task.FromResult<Result>(null);
            }
        }
    }

    public partial class Resource
    {
        public partial class Id
        {
            public static int contentFrame;
        }

        public partial class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }
}
