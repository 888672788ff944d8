/*
 * Holds plain data records: a base with a byte Level and a string Time, and three sealed
 * subclasses that each add one payload. The payloads are a file path with a raw byte buffer, a
 * file path with a Bitmap and its ImageFormat, or a block of text. Every property reads and writes
 * its backing field directly with no checks, so null paths, null payloads and any byte level are
 * stored as given. Constructors set nothing, so each record starts with null references and a
 * Level of zero until the caller fills it.
 */
namespace App.Dithering {
    internal class ConfigBase {
        private byte level;
        private string time;
        public byte Level {
            get {
                return level;
            }
            set {
                level = value;
            }
        }
        public string Time {
            get {
                return time;
            }
            set {
                time = value;
            }
        }
        public ConfigBase() {
        }
    }
    /// <summary>
    /// Data holds the array reference it is given, so later changes the caller makes to that array
    /// show through Data.
    /// </summary>
    internal sealed class BufferConfig : ConfigBase {
        private string filePath;
        private byte[] data;
        public string FilePath {
            get {
                return filePath;
            }
            set {
                filePath = value;
            }
        }
        public byte[] Data {
            get {
                return data;
            }
            set {
                data = value;
            }
        }
        public BufferConfig() {
        }
    }
    /// <summary>
    /// Image and Format are set separately, and nothing here checks that Format matches Image.
    /// </summary>
    internal sealed class ImageConfig : ConfigBase {
        private string filePath;
        private System.Drawing.Bitmap image;
        private System.Drawing.Imaging.ImageFormat format;
        public string FilePath {
            get {
                return filePath;
            }
            set {
                filePath = value;
            }
        }
        public System.Drawing.Bitmap Image {
            get {
                return image;
            }
            set {
                image = value;
            }
        }
        public System.Drawing.Imaging.ImageFormat Format {
            get {
                return format;
            }
            set {
                format = value;
            }
        }
        public ImageConfig() {
        }
    }
    internal sealed class TextConfig : ConfigBase {
        private string text;
        public string Text {
            get {
                return text;
            }
            set {
                text = value;
            }
        }
        public TextConfig() {
        }
    }
}
