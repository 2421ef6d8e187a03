/*
 * Reads an application info XML document from a fixed address and returns the version it declares.
 * The reader checks that the root element is "bridevel", then walks every node, keeps the name of
 * the most recently opened element, and parses text under a "version" element into a Version.
 * Errors are logged, not thrown.
 */
using System;
using System.Xml;

namespace AWSGlacier
{
    static class AppUpdater
    {

        /// <summary>
        /// Returns null when the document cannot be read, its root is not "bridevel", or no version
        /// text is found; callers must handle null.
        /// </summary>
        public static Version CheckForUpdate()
        {
            Version ver = null;
            XmlTextReader reader = null;

            try
            {
                string appInfoUrl = "http://updates.example/app/appinfo.xml";
                reader = new XmlTextReader(appInfoUrl);
                // With no resolver, the reader does not fetch external resources such as DTDs.
                reader.XmlResolver = null;
                reader.MoveToContent();
                string elementName = "";
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "bridevel")
                {
                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Only the latest start tag's name is kept, and end tags do not clear
                            // it, so text is credited to whichever element opened last;
                            // <version>1.2.3</version> gives Version 1.2.3.
                            elementName = reader.Name;
                        }
                        else
                        {
                            if (reader.NodeType == XmlNodeType.Text && reader.HasValue)
                            {
                                switch (elementName)
                                {
                                    case "version":
                                        // If several version elements appear, the last one wins;
                                        // text Version cannot parse, such as "abc", throws, and
                                        // the method returns whatever version was held before.
                                        ver = new Version(reader.Value);
                                        break;
                                }

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only, so a network or parse failure reaches the caller as null or as an
                // earlier parsed version.
                ConstClass.WriteToDebugLog("Check for App Update", ex);
            }
            finally
            {
                // Closed also after a failure, with its network stream.
                if (reader != null)
                    reader.Close();
            }

            return ver;


        }


    }
}
