/*
 * Holds a list of item number strings for one website id. The list is null until assigned.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{
    public class Recentlyvieweditem : IRecentlyvieweditem
    {        
        public List<string> ItemNo { get; set; }
        public int Websiteid { get; set; }
    }
}
