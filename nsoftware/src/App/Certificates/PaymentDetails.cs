/*
 * Holds one set of payment detail strings plus an enabled flag and a numeric payment type. Every
 * constructor runs ResetFields first, so any field a constructor does not set starts from its
 * defaults: payment type 1 and enabled false. The type can be set directly as a number from -1 to
 * 3. It can also be set from a name, which SetPaymentTypeFromName maps onto the same numbers.
 */
using System;

namespace App.Certificates {
internal sealed class PaymentDetails : ICloneable
  {
    private int paymentType;
    private bool enabled;
    /// <summary>
    /// MemberwiseClone makes a shallow copy: value-type fields are duplicated, but any
    /// reference-type field is shared between the clone and the original.
    /// </summary>
    public Object Clone()
    {
      return MemberwiseClone();
    }

    private FieldStore detail = new FieldStore();
    private FieldStore label = new FieldStore();
    private FieldStore code = new FieldStore();
    private FieldStore message = new FieldStore();
    private FieldStore reference = new FieldStore();
    private FieldStore note = new FieldStore();
    public PaymentDetails()
    {
      ResetFields();
    }

    public PaymentDetails(string labelText, string detailText)
    {
      ResetFields();
      label.R(labelText);
      detail.R(detailText);
    }

    public PaymentDetails(string labelText, string detailText, string noteText)
    {
      ResetFields();
      label.R(labelText);
      detail.R(detailText);
      note.R(noteText);
    }

    public int ResetFields()
    {
      detail.v();
      label.v();
      code.v();
      // 1 is the number SetPaymentTypeFromName gives to "SERVICE".
      paymentType = 1;
      message.v();
      reference.v();
      note.v();
      enabled = false;
      return 0;
    }
    public int SetDetail(string value)
    {
      return detail.R(value);
    }

    public int SetLabel(string value)
    {
      return label.R(value);
    }

    public int SetCode(string value)
    {
      return code.R(value);
    }

    public int SetMessage(string value)
    {
      return message.R(value);
    }

    public int SetReference(string value)
    {
      return reference.R(value);
    }

    public int SetNote(string value)
    {
      return note.R(value);
    }

    public int SetEnabled(bool value)
    {
      enabled = value;
      return 0;
    }

    public int SetPaymentType(int value)
    {
      // Accepts -1 through 3; for example, 4 or -2 throws ApiException 2202 and leaves the type
      // unchanged.
      if ((value < -1) || (value >= 4))
        throw new ApiException(2202, "Invalid payment type.");
      paymentType = value;
      return 0;
    }

    public string GetDetail()
    {
      return detail.R();
    }

    public string GetLabel()
    {
      return label.R();
    }

    public string GetCode()
    {
      return code.R();
    }

    public string GetMessage()
    {
      return message.R();
    }

    public string GetReference()
    {
      return reference.R();
    }

    public string GetNote()
    {
      return note.R();
    }

    public bool IsEnabled()
    {
      return enabled;
    }

    public int GetPaymentType()
    {
      return paymentType;
    }

    private int StringLength(string value)
    {
      return value.Length;
    }

    private int CompareStrings(string first, string second)
    {
      return first.CompareTo(second);
    }

    /// <summary>
    /// Matches through CompareTo, so case counts. GOODS maps to 0, SERVICE to 1, PERSONAL to 2 and
    /// CASHADVANCE to 3. An empty or unrecognised name gives -1, and a null name throws from
    /// StringLength. Always returns 0.
    /// </summary>
    public int SetPaymentTypeFromName(string name)
    {
      if (StringLength(name) == 0)
        paymentType = -1;
      else if (CompareStrings(name, "GOODS") == 0)
        paymentType = 0;
      else if (CompareStrings(name, "SERVICE") == 0)
        paymentType = 1;
      else if (CompareStrings(name, "PERSONAL") == 0)
        paymentType = 2;
      else if (CompareStrings(name, "CASHADVANCE") == 0)
        paymentType = 3;
      else
        paymentType = -1;
      return 0;
    }
    
  }
}
