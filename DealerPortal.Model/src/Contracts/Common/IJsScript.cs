/*
 * Contract wrapping one script string in Value, using System.String rather than the string
 * keyword.
 */
using System;

namespace DealerPortal.Model.Contracts.Common
{
    public interface IJsScript
    {
        String Value { get; set; }
    }
}
