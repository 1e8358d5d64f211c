/*
 * Renders a string as a QR code, Data Matrix, Code 128 or Code 39 image with ZXing and turns it
 * into a WPF BitmapImage. Each method follows the same steps: draw a System.Drawing bitmap, save
 * it as PNG into a memory stream, then decode that stream into a BitmapImage. The two square
 * formats are drawn at 400 by 400 pixels. The two linear formats are drawn 1000 wide and 200 high,
 * without the human-readable text line.
 */
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace PelvaFen.MainWindowCode {
   class CodeManager {
      /// <summary>
      /// Margin 0 leaves no quiet zone around the QR symbol, so all 400 pixels go to the code
      /// itself.
      /// </summary>
      public static System.Windows.Media.Imaging.BitmapImage GenerateQRCode(string qrValue) {
         var barcodeWriter = new BarcodeWriter {
            Format = BarcodeFormat.QR_CODE,
            Options = new EncodingOptions() {
               Height = 400,
               Width = 400,
               Margin = 0,
            }
         };

         using (System.Drawing.Bitmap bmp = barcodeWriter.Write(qrValue)) {
            using (var ms = new System.IO.MemoryStream()) {
               // A PNG round trip is the bridge here, since a System.Drawing bitmap cannot be
               // shown directly by WPF.
               bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

               var image = new System.Windows.Media.Imaging.BitmapImage();
               image.BeginInit();
               // Save leaves the stream position at its end, so it is rewound before WPF reads it;
               // without this the image would find no data.
               ms.Seek(0, System.IO.SeekOrigin.Begin);
               image.StreamSource = ms;
               // OnLoad makes EndInit read every byte at once, so the image stays usable after the
               // using blocks dispose the stream and the bitmap.
               image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
               image.EndInit();

               return image;
            }
         }
      }

      /// <summary>
      /// Same pipeline as the QR method, but with a one-module margin.
      /// </summary>
      public static System.Windows.Media.Imaging.BitmapImage GenerateDataMatrix(string value) {
         var barcodeWriter = new BarcodeWriter {
            Format = BarcodeFormat.DATA_MATRIX,
            Options = new EncodingOptions() {
               Height = 400,
               Width = 400,
               Margin = 1,
            }
         };

         using (System.Drawing.Bitmap bmp = barcodeWriter.Write(value)) {
            using (var ms = new System.IO.MemoryStream()) {
               bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

               var image = new System.Windows.Media.Imaging.BitmapImage();
               image.BeginInit();
               ms.Seek(0, System.IO.SeekOrigin.Begin);
               image.StreamSource = ms;
               image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
               image.EndInit();

               return image;
            }
         }
      }

      /// <summary>
      /// PureBarcode asks ZXing to leave out the encoded text under the bars, so the image holds
      /// only the bars, stretched over the wide 1000 by 200 canvas.
      /// </summary>
      public static System.Windows.Media.Imaging.BitmapImage GenerateCode128(string value) {
         var barcodeWriter = new BarcodeWriter {
            Format = BarcodeFormat.CODE_128,
            Options = new EncodingOptions() {
               Height = 200,
               Width = 1000,
               Margin = 1,
               PureBarcode = true,
            }
         };

         using (var bmp = barcodeWriter.Write(value)) {
            using (var ms = new System.IO.MemoryStream()) {
               bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

               var image = new System.Windows.Media.Imaging.BitmapImage();
               image.BeginInit();
               ms.Seek(0, System.IO.SeekOrigin.Begin);
               image.StreamSource = ms;
               image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
               image.EndInit();

               return image;
            }
         }
      }

      /// <summary>
      /// Identical to the Code 128 method except for the symbology; Code 39 accepts a smaller
      /// character set than Code 128.
      /// </summary>
      public static System.Windows.Media.Imaging.BitmapImage GenerateCode39(string value) {
         var barcodeWriter = new BarcodeWriter {
            Format = BarcodeFormat.CODE_39,
            Options = new EncodingOptions() {
               Height = 200,
               Width = 1000,
               Margin = 1,
               PureBarcode = true,
            }
         };

         using (var bmp = barcodeWriter.Write(value)) {
            using (var ms = new System.IO.MemoryStream()) {
               bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

               var image = new System.Windows.Media.Imaging.BitmapImage();
               image.BeginInit();
               ms.Seek(0, System.IO.SeekOrigin.Begin);
               image.StreamSource = ms;
               image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
               image.EndInit();

               return image;
            }
         }
      }
   }
}
