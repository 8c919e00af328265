/*
 * Describes one model entry of an update RSS list for XmlSerializer: the link, image and
 * publication date map to child elements, and the name maps to an attribute of the entry element.
 */
using System.Xml.Serialization ;

namespace BELNEZO.DeviceManager.Forms.Tools.Update 
{
    /// <summary>
    /// Модель в RSS-списке
    /// </summary>
    public class Model 
    {
        private string link ;
        private string modelImage ;
        private string name ;
        private string pubDate ;

        /// <summary>
        /// Ссылка на XML
        /// </summary>
        [XmlElementAttribute(ElementName = "link")]
        public string Link
        {
            get { return this.link ; }
            set { this.link = value ; }
        }

        /// <summary>
        /// Ссылка на фотографию
        /// </summary>
        [XmlElementAttribute(ElementName = "modelImage")]
        public string ModelImage
        {
            get { return this.modelImage ; }
            set { this.modelImage = value ; }
        }

        /// <summary>
        /// Дата публикации XML-файла
        /// </summary>
        [XmlElementAttribute(ElementName = "pubDate")]
        public string PubDate
        {
            // The publication date is kept as raw text, so no date parsing or format check happens
            // during deserialization.
            get { return this.pubDate ; }
            set { this.pubDate = value ; }
        }

        /// <summary>
        /// Имя модели
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "name")]
        public string Name
        {
            get { return this.name ; }
            set { this.name = value ; }
        }
    }
}
