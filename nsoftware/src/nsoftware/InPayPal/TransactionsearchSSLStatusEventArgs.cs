/*
 * Event data for OnSSLStatus, carrying the status message that Transactionsearch sets before
 * raising the event.
 */
using App.Certificates;
using System;
namespace nsoftware.InPayPal {
public class TransactionsearchSSLStatusEventArgs : EventArgs {
internal String Charset = null;
public string Message {
get { return _Message; }}
internal string _Message = null;
public TransactionsearchSSLStatusEventArgs() {}
} }
