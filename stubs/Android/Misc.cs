// Stand-in for the smaller Android namespaces the app calls (Graphics, Media, Net, OS, Provider, Runtime, Text, Util),
// doing their work on .NET; images go through SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

namespace Android { internal static class NamespaceMarker { } }
namespace Android.Webkit { internal static class NamespaceMarker { } }
namespace Android.InputMethodServices { internal static class NamespaceMarker { } }
namespace Android.Views.InputMethods { internal static class NamespaceMarker { } }

namespace Android.Graphics
{
    public struct Color
    {
        internal readonly uint Argb;
        internal Color(uint argb) { Argb = argb; }
        public override string ToString() { return "#" + Argb.ToString("x8"); }
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Degrees;
        /// <summary>
        /// Only the rotation angle is kept, unlike Android, whose postRotate multiplies a full
        /// transform matrix; scaling and translation cannot be expressed.
        /// </summary>
        public bool PostRotate(float degrees) { Degrees = (Degrees + degrees) % 360; return true; }
    }

    public class Bitmap : Java.Lang.Object
    {
        internal readonly SKBitmap Image;
        internal Bitmap(SKBitmap image) { Image = image; }
        public int Width { get { return Image.Width; } }
        public int Height { get { return Image.Height; } }

        public sealed class CompressFormat : Java.Lang.Object
        {
            internal readonly SKEncodedImageFormat Format;
            CompressFormat(SKEncodedImageFormat format) { Format = format; }
            public static CompressFormat Jpeg { get; } = new CompressFormat(SKEncodedImageFormat.Jpeg);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var data = Image.Encode(format.Format, quality))
            {
                if (data == null) return false;
                data.SaveTo(stream);
                return true;
            }
        }

        /// <summary>
        /// The filter argument is ignored in this stub, whereas Android uses it to choose bilinear
        /// filtering when transforming.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var part = new SKBitmap();
            source.Image.ExtractSubset(part, new SKRectI(x, y, x + width, y + height));
            var degrees = m == null ? 0 : (int)m.Degrees;
            if (degrees == 0) return new Bitmap(part.Copy());
            var turned = degrees % 180 == 0;
            var result = new SKBitmap(turned ? width : height, turned ? height : width);
            using (var canvas = new SKCanvas(result))
            {
                canvas.Translate(result.Width / 2f, result.Height / 2f);
                canvas.RotateDegrees(degrees);
                canvas.Translate(-width / 2f, -height / 2f);
                canvas.DrawBitmap(part, 0, 0);
            }
            return new Bitmap(result);
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var image = SKBitmap.Decode(new ReadOnlySpan<byte>(data, offset, length));
            return image == null ? null : new Bitmap(image);
        }

        public static Bitmap DecodeFile(string path, Options options)
        {
            using (var codec = SKCodec.Create(path))
            {
                if (codec == null) return null;
                if (options != null)
                {
                    options.OutWidth = codec.Info.Width;
                    options.OutHeight = codec.Info.Height;
                    if (options.InJustDecodeBounds) return null;
                }
                var image = SKBitmap.Decode(codec);
                // As on Android, the sample size is rounded down to a power of 2.
                var sample = options == null ? 1 : 1 << System.Numerics.BitOperations.Log2((uint)Math.Max(1, options.InSampleSize));
                if (sample > 1 && image != null)
                {
                    var scaled = image.Resize(new SKImageInfo(Math.Max(1, image.Width / sample), Math.Max(1, image.Height / sample)), SKSamplingOptions.Default);
                    image.Dispose();
                    image = scaled;
                }
                return image == null ? null : new Bitmap(image);
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        internal readonly Color Color;
        public ColorDrawable(Color color) { Color = color; }
    }
}

namespace Android.Media
{
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        readonly string _path;
        public ExifInterface(string path) { _path = path; }

        /// <summary>
        /// Only the orientation tag is read in this stub; any other tag gives the default, unlike
        /// Android, which reads every stored tag.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue)
        {
            if (tag != TagOrientation) return defaultValue;
            using (var codec = SKCodec.Create(_path))
                return codec == null ? defaultValue : (int)codec.EncodedOrigin;
        }
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// A NetworkInfo with IsConnected false is returned when the device network is off, unlike
        /// Android, which gives null when there is no active network.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo { get { return new NetworkInfo(App.Host.NetworkOn); } }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(bool connected) { IsConnected = connected; }
        public bool IsConnected { get; private set; }
    }

    public class Uri : Java.Lang.Object, OS.IParcelable
    {
        readonly string _text;
        Uri(string text) { _text = text; }
        internal string FilePath { get; private set; }

        public static Uri Parse(string uriString) { return new Uri(uriString); }
        public static Uri FromFile(Java.IO.File file) { return new Uri("file://" + file.Path) { FilePath = file.Path }; }

        public string Scheme { get { var i = _text.IndexOf(':'); return i < 0 ? null : _text.Substring(0, i); } }

        // Android's opaque-authority parsing: the host is the authority after "//" up to '/', '?' or '#'.
        string Authority
        {
            get
            {
                var i = _text.IndexOf("://", StringComparison.Ordinal);
                if (i < 0) return null;
                var rest = _text.Substring(i + 3);
                var end = rest.IndexOfAny(new[] { '/', '?', '#' });
                return end < 0 ? rest : rest.Substring(0, end);
            }
        }

        public string Host { get { var a = Authority; if (a == null) return null; var at = a.LastIndexOf('@'); if (at >= 0) a = a.Substring(at + 1); var colon = a.LastIndexOf(':'); return colon >= 0 && !a.EndsWith("]") ? a.Substring(0, colon) : a; } }

        internal string Path
        {
            get
            {
                var a = Authority;
                if (a == null) return null;
                var rest = _text.Substring(_text.IndexOf("://", StringComparison.Ordinal) + 3 + a.Length);
                var end = rest.IndexOfAny(new[] { '?', '#' });
                return end < 0 ? rest : rest.Substring(0, end);
            }
        }

        public string EncodedQuery
        {
            get
            {
                var q = _text.IndexOf('?');
                if (q < 0) return null;
                var rest = _text.Substring(q + 1);
                var hash = rest.IndexOf('#');
                return hash < 0 ? rest : rest.Substring(0, hash);
            }
        }

        public override string ToString() { return _text; }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public interface IParcelable { }

    public class Environment : Java.Lang.Object
    {
        public static string DirectoryPictures { get { return "Pictures"; } }
        /// <summary>
        /// The folder lies under the device's data folder in an sdcard subfolder rather than on
        /// shared external storage as on Android.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(new Java.IO.File(App.Host.DataFolder), System.IO.Path.Combine("sdcard", type));
        }
    }
}

namespace Android.Provider
{
    public class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public static class ResourceIdManager
    {
        static bool _done;

        // Xamarin calls the app's Resource.UpdateIdValues once, which hands the ids on to the libraries.
        public static void UpdateIdValues()
        {
            if (_done || App.Host.AppAssembly == null) return;
            _done = true;
            App.Host.ResourceClass?.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}

namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs { }

    public interface IInputFilter { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        internal readonly int Max;
        public InputFilterLengthFilter(int max) { Max = max; }
    }

    [Flags]
    public enum InputTypes { ClassText = 1, TextVariationPassword = 128 }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public static class Log
    {
        /// <summary>
        /// Zero is returned in this stub, whereas Android returns the number of bytes written to
        /// the log.
        /// </summary>
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine(tag + ": " + msg);
            return 0;
        }
    }
}
