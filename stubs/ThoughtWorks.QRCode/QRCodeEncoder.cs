// Stand-in for ThoughtWorks.QRCode, which NuGet does not serve: only the members EvreTix calls; the encoding is handed on to QRCoder.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }
        public enum ERROR_CORRECTION { L }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public int QRCodeScale { get; set; }
        public int QRCodeVersion { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        public Image Encode(string content, Encoding encoding)
        {
            // the text's bytes, each carried as one ISO-8859-1 character so QRCoder writes them unchanged in byte mode
            string bytes = Encoding.GetEncoding(28591).GetString(encoding.GetBytes(content));
            QRCodeData data = new QRCodeGenerator().CreateQrCode(bytes, (QRCodeGenerator.ECCLevel)QRCodeErrorCorrect, false, false,
                QRCodeGenerator.EciMode.Default, QRCodeVersion == 0 ? -1 : QRCodeVersion);
            return new QRCoder.QRCode(data).GetGraphic(QRCodeScale);
        }
    }
}
