/*
 * Gives each message type an XML form and an encrypted Base64 form. ToString writes the object as
 * XML, ToEcryptedBase64String encrypts that text, and the static readers reverse both steps into a
 * T. Round trips work when T is the deriving class itself, because writing uses the runtime type
 * and reading uses T.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace Alnenix.Licensing
{
    public abstract class Encryptable<T>
    {
        /// <summary>
        /// This function returns the current 
        /// contents of the object
        /// in XML string format.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            // Serializes by runtime type, so the properties a subclass adds are included.
            XmlSerializer s = new XmlSerializer(this.GetType());
            StringBuilder json = new StringBuilder();
            StringWriter stringwriter = new StringWriter(json);
            s.Serialize(stringwriter, this);
            return json.ToString();
        }

        public string ToEcryptedBase64String()
        {
            string asXml = ToString();
            return Encryption.EncryptBase64(asXml);
        }

        public static T FromString(string regString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            StringReader sr = new StringReader(regString);
            T reg = (T)xs.Deserialize(sr);
            return reg;
        }


        /// <summary>
        /// Expects Base64 from ToEcryptedBase64String; invalid Base64 throws FormatException from
        /// Convert.
        /// </summary>
        public static T FromEncryptedBase64String(string serilizedBase64String)
        {
            string decrypted = Encryption.DecryptBase64(serilizedBase64String);
            return FromString(decrypted);
        }
    }

}
