/*
 * Declares twelve internal callback contracts for raising errors and warnings. Every one has the
 * same FireError(int, string) signature, and four of them add FireWarning with four strings.
 * Because the signatures match, one class can implement several of these interfaces with a single
 * public FireError method.
 */
using System.Windows.Forms;

namespace App.Certificates {
internal interface IErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

internal interface IRequestErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

internal interface IResponseErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

internal interface IPaymentEvents : IComponentSettings {
  void FireError(int p0, string p1);
  void FireWarning(string p0, string p1, string p2, string p3);
  /// <summary>
  /// Only this interface adds FirePayError, which takes five strings and a flag.
  /// </summary>
  void FirePayError(string p0, string p1, string p2, string p3, string p4, bool p5);
}

internal interface IQueryErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

internal interface IWarningErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
  void FireWarning(string p0, string p1, string p2, string p3);
}

internal interface ISettingsErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

internal interface IValidationEvents : IComponentSettings {
  void FireError(int p0, string p1);
  void FireWarning(string p0, string p1, string p2, string p3);
}

internal interface IConnectionErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}

/// <summary>
/// This is the only one of the twelve that does not extend IComponentSettings, so an implementer
/// needs nothing but FireError.
/// </summary>
internal interface IBaseErrorReporter {
  void FireError(int p0, string p1);
}

internal interface IOperationEvents : IComponentSettings {
  void FireError(int p0, string p1);
  void FireWarning(string p0, string p1, string p2, string p3);
}

internal interface IParseErrorReporter : IComponentSettings {
  void FireError(int p0, string p1);
}
}
