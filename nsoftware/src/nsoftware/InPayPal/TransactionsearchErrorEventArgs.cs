/*
 * Event data for OnError: a read-only error code and description, filled in through internal
 * fields by Transactionsearch.
 */
using App.Certificates;
using System;
namespace nsoftware.InPayPal {
public class TransactionsearchErrorEventArgs : EventArgs {
internal String Charset = null;
public int ErrorCode {
get { return _ErrorCode; }}
internal int _ErrorCode = 0;
public string Description {
get { return _Description; }}
internal string _Description = null;
public TransactionsearchErrorEventArgs() {}
} }
