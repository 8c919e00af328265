/*
 * Provides the property key names for a device description, plus two file helpers. Save writes a
 * DeviceProperties object to a file as XML, and Load reads a file into a new JavaProperties
 * through that type's own Load method.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Emulator
{
    public class DeviceProperties
    {
        public const String Apis = "apis";
        public const String BootClasspath = "bootclasspath";
        public const String Configuration = "configuration";
        public const String DebugClasspath = "debugclasspath";
        public const String Description = "description";
        public const String ScreenIsColor = "screen.isColor";
        public const String ScreenIsTouch = "screen.IsTouch";
        public const String KdpClass = "kdpclass";
        public const String KdpClasspath = "kdpclasspath";
        public const String KdpSupportsClientmode = "kdp.supports.clientmode";
        public const String KdpSupportsProperties = "kdp.supports.properties";
        public const String KdpSyncmode = "kdp.supports.syncmode";
        public const String Odcl = "odcl";
        public const String PhoneName = "phonename";
        public const String Profile = "profile";
        public const String ScreenBitDepth = "screen.bitDepth";
        public const String ScreenHeight = "screen.height";
        public const String ScreenWidth = "screen.width";

        /// <summary>
        /// StreamWriter creates or overwrites the file at path, and the using block flushes and
        /// closes it even if serialization throws. The keys are const and therefore static, so
        /// XmlSerializer writes none of them.
        /// </summary>
        public static void Save(String path, DeviceProperties descriptor)
        {
            using (TextWriter writer = new StreamWriter(path))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DeviceProperties));
                serializer.Serialize(writer, descriptor);
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist, and the stream is closed even when
        /// loading fails.
        /// </summary>
        public static JavaProperties Load(String path)
        {
            JavaProperties properties = new JavaProperties();
            using (FileStream stream = File.Open(path, FileMode.Open))
            {
                properties.Load(stream);
            }
            return properties;
        }
    }
}
