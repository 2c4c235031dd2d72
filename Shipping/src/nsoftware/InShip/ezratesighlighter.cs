/*
 * Defines the event-argument types for the rates component: error, notification and SSL status.
 * Each keeps its data in internal fields that code in the assembly assigns, exposes them only
 * through get-only properties, and also carries an internal Charset field.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using nsoftware.InShip;
using Shipping.Tracking;

namespace nsoftware.InShip {
    public class EzratesErrorEventArgs : EventArgs {
        internal string Charset = null;
        /// <summary>
        /// Reads 0 until the internal field is assigned.
        /// </summary>
        public int ErrorCode {
            get { return _ErrorCode; }
        }
        internal int _ErrorCode = 0;

        public string Description {
            get { return _Description; }
        }
        internal string _Description = null;

    }

    public class EzratesNotificationEventArgs : EventArgs {
        internal string Charset = null;
        public string Message {
            get { return _Message; }
        }
        internal string _Message = null;

    }

    public class EzratesSSLStatusEventArgs : EventArgs {
        internal string Charset = null;
        public string Message {
            get { return _Message; }
        }
        internal string _Message = null;

    }
}
