/*
 * Calls the BLL Address directly, without the service host. Country 2 yields its states in name
 * order, and country -1 yields null rather than an empty array.
 */
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    public class BLLTests
    {
        [Fact]
        public void AddressReadsTheStatesOfACountryThroughCDataRow()
        {
            State[] states = new RenreBex.BLL.Address().GetStateByCountryID(2);
            Assert.Equal(new[] { "Ontario", "Quebec" }, System.Array.ConvertAll(states, s => s.Name));
            Assert.True(states[0].ID > 0);
            Assert.Null(new RenreBex.BLL.Address().GetStateByCountryID(-1));
        }
    }
}
