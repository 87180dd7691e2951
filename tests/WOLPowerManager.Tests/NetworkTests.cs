using System.Net.Sockets;
using NUnit.Framework;

namespace WOLPowerManager.Tests
{
    /// <summary>Runs inside wol-mc, the media centre of stubs/lan.sh.</summary>
    public class NetworkTests : InNewFolder
    {
        [Test]
        public void PingHostOfLocalhostAnswersAndWritesItsNewIP()
        {
            Settings.Servers = new[,] { { "localhost", "10.0.0.9", "", "False", null } };

            Assert.GreaterOrEqual(NetworkOperations.PingHost("localhost"), 0);
            Assert.AreEqual("127.0.0.1", Settings.Servers[0, 1]);
        }

        [Test]
        public void PingHostIsMinusOneWithoutAnAnswerAndMinusTwoForAnUnknownName()
        {
            // An empty five-column table leaves PingHost no row to update.
            Settings.Servers = new string[0, 5];

            Assert.AreEqual(-1, NetworkOperations.PingHost("nobody"));
            Assert.AreEqual(-2, NetworkOperations.PingHost("ghost"));
        }

        [Test]
        public void WakeOnLanWakesTheSleeper()
        {
            Settings.Servers = new string[0, 5];
            SleeperAsleep();
            Assert.AreEqual(-1, NetworkOperations.PingHost("sleeper"));

            NetworkOperations.WakeOnLan("02:00:00:77:00:02");

            Assert.IsTrue(Within(5, SleeperAwake));
        }

        [Test]
        public void GetRemoteMacGivesTheMacOfTheAddressOrZeros()
        {
            // getRemoteMAC returns a number that formatMac renders; an address with no neighbour
            // entry gives zero.
            Assert.AreEqual("02:00:00:77:00:02", NetworkOperations.formatMac(NetworkOperations.getRemoteMAC("10.77.0.2"), ':'));
            Assert.AreEqual("00:00:00:00:00:00", NetworkOperations.formatMac(NetworkOperations.getRemoteMAC("10.77.0.3"), ':'));
        }
    }
}
