/*
 * Loads three timing integers from config/timevalues.btml under the application base directory and
 * returns them as FlashTimeValues. They are read from root child elements named timeout, commsync
 * and commlatency. Every failure is reported as a ReadFileException.
 */
using System;
using System.Xml;
using System.IO;

namespace FlashLoader.Util.ConfigFile 
{
    public static class TimeConfigReader
    {
        private static readonly string currentPath = AppDomain.CurrentDomain.BaseDirectory;

        private static readonly string configFileName = Path.Combine("config", "timevalues.btml");

        public static string GetIntendedPath => Path.Combine(currentPath, configFileName);

        public static FlashTimeValues ReadTimeValues() 
		{
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GetIntendedPath);

                XmlElement node = doc.DocumentElement;
                // A missing element makes the indexer return null, so InnerText throws
                // NullReferenceException, reported as "Invalid XML format". A missing file,
                // malformed XML or non-integer text falls to the general catch, whose exception
                // has no message or inner exception.
                int timeout = int.Parse(node["timeout"].InnerText);
                int commSync = int.Parse(node["commsync"].InnerText);
                int commLatency = int.Parse(node["commlatency"].InnerText);
                
                return new FlashTimeValues(timeout, commSync, commLatency);
            }
            catch(NullReferenceException)
            {
                throw new ReadFileException("Invalid XML format");
            }
            catch(Exception) 
            {
                throw new ReadFileException();
            }
        }
    }

    public class ReadFileException : Exception
    {
        public ReadFileException()
        {
        }

        public ReadFileException(string message)
            : base(message)
        {
        }

        public ReadFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
