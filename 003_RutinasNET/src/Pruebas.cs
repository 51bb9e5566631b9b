/*
 * Downloads the body of a URL and returns it as text decoded as UTF-8 whatever charset the
 * response declares. On any exception texto stays empty, ret becomes 1 and retMsg carries the
 * exception message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace RutinasNET
{
    public class Pruebas
    {
        public void GetHttpText(string url, out string texto, out int ret, out string retMsg)
        {
            ret = 0;
            retMsg = "";
            texto = "";
            try
            {
                // This setting is process-wide, so it also governs every later request made
                // through ServicePointManager in the same process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream resStream = response.GetResponseStream())
                {
                    int count = 0;

                    byte[] buf = new byte[8192];
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    // Sized with GetMaxCharCount so that the characters decoded from any full
                    // 8192-byte chunk always fit.
                    char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buf.Length)];
                    StringBuilder sb = new StringBuilder();
                    do
                    {
                        // Read returns 0 only at end of stream, which is what ends the loop;
                        // shorter reads simply continue.
                        count = resStream.Read(buf, 0, buf.Length);
                        if (count != 0)
                        {
                            // Chunks are decoded as UTF-8 with a stateful decoder, so characters
                            // split across chunks are kept intact.
                            int charCount = decoder.GetChars(buf, 0, count, chars, 0);
                            sb.Append(chars, 0, charCount);
                        }
                    }
                    while (count > 0);

                    texto = sb.ToString();
                }
            }
            catch(Exception excepcion)
            {
                // texto is assigned only after the whole body has been read, so a failure part way
                // through still leaves it empty.
                ret = 1;
                retMsg = "Error en xxx.GetHttpText: " + excepcion.Message;
            }
        }
    }
}
