namespace App.Dithering {
    internal class ConfigBase {
        private byte priority;
        private string label;
        public byte Priority {
            get {
                return priority;
            }
            set {
                priority = value;
            }
        }
        public string Label {
            get {
                return label;
            }
            set {
                label = value;
            }
        }
        public ConfigBase() {
        }
    }
    internal sealed class BufferConfig : ConfigBase {
        private string priorityText;
        private byte[] data;
        public string Priority {
            get {
                return priorityText;
            }
            set {
                priorityText = value;
            }
        }
        public byte[] Label {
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
    internal sealed class ImageConfig : ConfigBase {
        private string priorityText;
        private System.Drawing.Bitmap image;
        private System.Drawing.Imaging.ImageFormat format;
        public string Priority {
            get {
                return priorityText;
            }
            set {
                priorityText = value;
            }
        }
        public System.Drawing.Bitmap Label {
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
        private string identifier;
        public string Identifier {
            get {
                return identifier;
            }
            set {
                identifier = value;
            }
        }
        public TextConfig() {
        }
    }
}
