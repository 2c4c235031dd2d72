using System;

namespace DealerPortal.Model.Avalara
{
    /// <summary>
    /// One line of a tax request for the external tax service. No caller reads or sets its
    /// fields yet.
    /// </summary>
    [Serializable]
    public class Line
    {
    }
}
