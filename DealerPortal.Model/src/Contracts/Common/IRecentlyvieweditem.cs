/*
 * Contract holding a list of ItemNo strings together with one Websiteid.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Common
{
    public interface IRecentlyvieweditem
    {
        List<string> ItemNo { get; set; }
        int Websiteid { get; set; }
    }
}
