/*
 * Carries a file over WCF as a message contract. The name and length travel as headers that the
 * receiver must understand, the stream is the body, and Dispose closes that stream.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.IO;

#endregion

namespace RenreBex.BO
{ 
    [MessageContract]
    public class ImportExportFile : IDisposable
    {

        [MessageHeader(MustUnderstand = true)]
        public string FileName
        {
            get;
            set;
        }

        [MessageHeader(MustUnderstand = true)]
        public long Length
        {
            get;
            set;
        }

        /// <summary>
        /// The stream is the only body member, because WCF streamed transfer requires the body to
        /// be a single Stream.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public Stream FileStream
        {
            get;
            set;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (FileStream != null)
            {
                FileStream.Close();
                FileStream.Dispose();
            }
        }

        #endregion IDisposable Members
    }
}
