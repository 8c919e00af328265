/*
 * Deserialization target for an oddpackage XML root listing repeated model elements.
 */
namespace BELNEZO.DeviceManager.Forms.Tools.Update
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "oddpackage")]
    public class ModelPackage
    {
        [XmlElement("model")]
        public Model[] Models { get; set; }
    }
}
