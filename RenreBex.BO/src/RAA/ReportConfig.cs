/*
 * Gathers report settings into one serializable object: AWS keys, region, URL, bucket, delimiter
 * and folder names, then FOP locations and PDF page and image sizes. Every value is a string, so
 * sizes such as PDFPageWidth are neither parsed nor checked here.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class ReportConfig
    {
        /// <summary>
        /// The access and secret keys are plain string data members, so they are written out
        /// whenever an instance is serialized.
        /// </summary>
        [DataMember]
        public string AWSAccessKey { get; set; }

        [DataMember]
        public string AWSSecretKey { get; set; }

        [DataMember]
        public string AWSRegionName { get; set; }

        [DataMember]
        public string AWSURL { get; set; }

        [DataMember]
        public string AWSBucket { get; set; }

        [DataMember]
        public string AWSDelimiter { get; set; }

        [DataMember]
        public string AWSReportsFolder { get; set; }

        [DataMember]
        public string AWSInputFolder { get; set; }

        [DataMember]
        public string AWSOutputFolder { get; set; }

        [DataMember]
        public string AWSFileSourceFolder { get; set; }

        [DataMember]
        public string AWSProductGroupingFolder { get; set; }

        /// <summary>
        /// Where Apache FOP is found and the folder its command runs in (PDF output).
        /// </summary>
        [DataMember]
        public string FOPPath { get; set; }

        [DataMember]
        public string FOPCmdWorkingDirectory { get; set; }

        [DataMember]
        public string PDFPageWidth { get; set; }

        [DataMember]
        public string PDFPageHeight { get; set; }

        [DataMember]
        public string PDFImageWidth { get; set; }

        [DataMember]
        public string PDFImageHeight { get; set; }
    }
}
