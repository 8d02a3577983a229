/*
 * Holds one user preference, whose starting value is read from the application Settings store.
 * SyncUserSettings writes it back to that store and saves it. Serialize and Desirialize write the
 * object to an XML file and read it back with XmlSerializer. Reading is strict: any element,
 * attribute or node the class does not define makes the load fail with a list of every such item.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SolarDisplayConfigurator.Properties;

namespace SolarDisplayConfigurator
{
    public class SolarUserSettings
    {
        /// <summary>
        /// Public so that XmlSerializer includes it. The initializer reads Settings on every
        /// construction, including the instance XmlSerializer creates, and a value found in the
        /// file then overwrites it.
        /// </summary>
        public bool multipleS0Channels = Settings.Default.MultipleS0Channels;

        public SolarUserSettings()
        {
            
        }

        public void SyncUserSettings()
        {
            // Save is what persists the copied value. Without it the change lasts only for this
            // run.
            Settings.Default.MultipleS0Channels = this.multipleS0Channels;
            Settings.Default.Save();
        }

        public static void Serialize(SolarUserSettings settings, string path)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }


            // FileMode.Create replaces an existing file, so a write that fails partway leaves a
            // truncated file.
            using (FileStream writer = new FileStream(path, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SolarUserSettings));
                serializer.Serialize(writer, settings);
            }

        }

        public static SolarUserSettings Desirialize(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            // FileMode.Open throws if the file does not exist.
            using (FileStream reader = new FileStream(path, FileMode.Open))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SolarUserSettings));
                List<string> errors = new List<string>();

                // The handlers only collect problems rather than stop at the first one, so all of
                // them are reported together after deserialization.
                serializer.UnknownElement += (sender, e) =>
                {
                    string errDesc = $"Unknown Element {e.Element.Name} LineNb {e.LineNumber}, LinePos {e.LinePosition}";
                    errors.Add(errDesc);
                };

                serializer.UnknownAttribute += (sender, e) =>
                {
                    string errDesc = $"Unknown Attribute {e.Attr.Name} LineNb {e.LineNumber}, LinePos {e.LinePosition}";
                    errors.Add(errDesc);
                };

                serializer.UnknownNode += (sender, e) =>
                {
                    string errDesc = $"Unknown Node {e.Name} LineNb {e.LineNumber}, LinePos {e.LinePosition}";
                    errors.Add(errDesc);
                };

                SolarUserSettings result = (SolarUserSettings) serializer.Deserialize(reader);
                // A complete result is still thrown away if anything was unknown. The message has
                // one line per item, for example "Unknown Element Foo LineNb 3, LinePos 5".
                if(errors.Count != 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string error in errors)
                    {
                        sb.AppendLine(error);
                    }
                    throw new InvalidOperationException(sb.ToString());
                }
                return result;
            }
        }
    }
}
