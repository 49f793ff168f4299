using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QRCoder;

namespace Client
{
    public class Generator
    {
        /// <summary>
        /// The QR code of the text as an image.
        /// </summary>
        public ImageSource GeneratorQR(string text)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(new PngByteQRCode(data).GetGraphic(10));
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
