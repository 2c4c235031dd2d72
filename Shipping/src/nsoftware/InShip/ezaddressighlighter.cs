/*
 * Defines the event-argument types for the address component: error, notification, SSL server
 * authentication and SSL status. Code in the same assembly fills each type's internal fields, and
 * handlers read them through get-only properties.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using nsoftware.InShip;
using Shipping.Tracking;

namespace nsoftware.InShip {
    public class EzaddressErrorEventArgs : EventArgs {
        internal string Charset = null;
        public int ErrorCode {
            get { return _ErrorCode; }
        }
        internal int _ErrorCode = 0;

        public string Description {
            get { return _Description; }
        }
        internal string _Description = null;

    }

    public class EzaddressNotificationEventArgs : EventArgs {
        internal string Charset = null;
        public string Message {
            get { return _Message; }
        }
        internal string _Message = null;

    }

    public class EzaddressSSLServerAuthenticationEventArgs : EventArgs {
        internal string Charset = null;
        /// <summary>
        /// Holds the raw encoded certificate bytes, and CertEncoded derives its text from this
        /// array instead of storing a separate string.
        /// </summary>
        public byte[] CertEncodedB {
            get { return _CertEncodedB; }
        }
        internal byte[] _CertEncodedB = null;

        /// <summary>
        /// Converted again on every read from CertEncodedB using the Charset field, so the result
        /// depends on the Charset the raising code assigned.
        /// </summary>
        public string CertEncoded {
            get { return Shipping.Tracking.CertificateTextConverter.BytesToString(CertEncodedB, Charset); }
        }
        public string CertSubject {
            get { return _CertSubject; }
        }
        internal string _CertSubject = null;

        public string CertIssuer {
            get { return _CertIssuer; }
        }
        internal string _CertIssuer = null;

        public string Status {
            get { return _Status; }
        }
        internal string _Status = null;

        /// <summary>
        /// This is the only property in these types with a setter, which lets a handler record its
        /// decision. It stays false unless the handler sets it.
        /// </summary>
        public bool Accept {
            get { return _Accept; }
            set { _Accept = value; }
        }
        internal bool _Accept = false;

    }

    public class EzaddressSSLStatusEventArgs : EventArgs {
        internal string Charset = null;
        public string Message {
            get { return _Message; }
        }
        internal string _Message = null;

    }
}
