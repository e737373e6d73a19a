using System;
using Activation;
using CommonTypes;
using Communication;
using Utility;
using Xunit;

namespace Tests
{
    public class ActivationTests
    {
        class Reciever : ICommandReciever
        {
            public string name { get; set; }
            public int count;
            public void commandRecieve(ref Command cmd)
            {
                if (cmd.command == CommandName.eventActivationStateChanged) count++;
            }
        }

        [Fact]
        public void StateChangeIsBroadcastAndTargetedCommandsReachOnlyTheirReciever()
        {
            var window = new Reciever { name = "MainWindow" };
            var other = new Reciever { name = "Other" };
            CommandPort.regist(window);
            CommandPort.regist(other);
            // A fresh GUID per run keeps these registry values apart from every other run and
            // test.
            var values = new ActivationValuesTest(new RegistryUtl(Guid.NewGuid().ToString()));
            int events = 0;
            values.activationStateChanged += (s, e) => events++;

            values.activateState = ActivationState.premium;
            var cmd = new Command(CommandName.eventActivationStateChanged) { target = "MainWindow" };
            // The state change already broadcast once, to both receivers. This targeted command
            // adds one more for MainWindow only, so the counts are 2 and 1.
            CommandPort.sendCommand(ref cmd);

            Assert.Equal(1, events);
            Assert.Equal(2, window.count);
            Assert.Equal(1, other.count);
        }

        [Fact]
        public void TrialAndMonthlyCountsAreKeptApartPerSite()
        {
            var values = new ActivationValuesTest(new RegistryUtl(Guid.NewGuid().ToString()));
            values.userName = "user@example.com";
            values.setGotNum(SourceWebSite.Rakuten, 30);
            values.isTrial = true;
            // Trial and monthly counts are stored apart. The 30 stays on the monthly side while
            // the trial side shows 40.
            values.setGotNum(SourceWebSite.Rakuten, 40);

            Assert.Equal(40, values.getGotNum(SourceWebSite.Rakuten));
            // The trial allows 100 per site: 100 - 40 = 60 for Rakuten. Gnavi is untouched, so it
            // still has 100.
            Assert.Equal(60, values.remainAllowedGetNumOnTrial(SourceWebSite.Rakuten));
            Assert.Equal(100, values.remainAllowedGetNumOnTrial(SourceWebSite.Gnavi));
            values.isTrial = false;
            Assert.Equal(30, values.getGotNum(SourceWebSite.Rakuten));
            // Off trial there is no per-site cap, which shows as int.MaxValue.
            Assert.Equal(int.MaxValue, values.allowedGetNumOnTrial(SourceWebSite.Rakuten));
        }

        [Fact]
        public void EditionIsFoundByTheDisplayNameTheServerSends()
        {
            // The lookup goes by display name, not member name; a name with no match throws
            // ArgumentException.
            Assert.Equal(TorvotiaEdition.urizoex, EnumUtl.getValueFromDisplayName(typeof(TorvotiaEdition), "torvotia-ex"));
            Assert.Equal("楽天トラベル", SourceWebSite.RakutenTravel.getDisplayName());
            Assert.Throws<ArgumentException>(() => EnumUtl.getValueFromDisplayName(typeof(TorvotiaEdition), "unknown"));
        }
    }
}
