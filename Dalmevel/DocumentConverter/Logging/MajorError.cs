/*
 * Holds the details of one serious conversion failure as a plain serializable record: the error
 * category, where it came from, its message, the file involved and the document's queue location.
 * XmlSerializer writes each value as its own XML element and needs the public parameterless
 * constructor below.
 */
using System;
using System.Xml.Serialization;


using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter.Capture;


namespace Dalmevel.DocumentConverter.Logging
{
    [Serializable]
    public class MajorError
    {
        private ZdCaptureErrorType failType;
        [XmlElement]
        public ZdCaptureErrorType FailType
        {
            get { return failType; }
            set { failType = value; }
        }

        private string failSource;
        [XmlElement]
        public string FailSource
        {
            get { return failSource; }
            set { failSource = value; }
        }

        private string failMessage;
        [XmlElement]
        public string FailMessage
        {
            get { return failMessage; }
            set { failMessage = value; }
        }

        private string failFile;
        [XmlElement]
        public string FailFile
        {
            get { return failFile; }
            set { failFile = value; }
        }

        private string docQueueLocation;
        [XmlElement]
        public string DocQueueLocation
        {
            get { return docQueueLocation; }
            set { docQueueLocation = value; }
        }

        /// <summary>
        /// Required by XmlSerializer. Every field stays null, or at its default for the enum, until
        /// it is set.
        /// </summary>
        public MajorError()
        {
        }
    }
}
