/*
 * Checks how an import rule matches a Termin's name under each compare operator and case setting,
 * and how a ZplOnlineAccountListe passes an account's sync timer tick on as its SyncTimerElapsed
 * event. The timer tests use reflection to reach the account's private timer and shorten it. They
 * then wait on a ManualResetEventSlim that the event handler sets, because a System.Timers.Timer
 * may raise its event on another thread.
 */
using System;
using System.Reflection;
using System.Threading;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.Sync;

namespace Zeitplaner.Tests
{
    public class AccountsTests
    {
        /// <summary>
        /// The two Equals rows show that Equals is case-sensitive unless CaseInvariant is set. The
        /// two Regex rows show that CaseInvariant alone decides whether "^t" matches the capital T
        /// of "Termin".
        /// </summary>
        [Theory]
        [InlineData(CompareRuleOperator.Equals, "arzt", false, "Arzt", false)]
        [InlineData(CompareRuleOperator.Equals, "arzt", true, "Arzt", true)]
        [InlineData(CompareRuleOperator.Contains, "Zahn", false, "Termin Zahnarzt", true)]
        [InlineData(CompareRuleOperator.StartsWith, "Termin", false, "Termin Zahnarzt", true)]
        [InlineData(CompareRuleOperator.EndsWith, "arzt", false, "Termin Zahnarzt", true)]
        [InlineData(CompareRuleOperator.Regex, "^t", false, "Termin Zahnarzt", false)]
        [InlineData(CompareRuleOperator.Regex, "^t", true, "Termin Zahnarzt", true)]
        public void ImportRuleMatchesTheTerminNameByOperator(CompareRuleOperator op, string text, bool caseInvariant, string name, bool expected)
        {
            var rule = new ImportRule { Operator = op, Text = text, CaseInvariant = caseInvariant };
            var termin = new Termin { Name = name };

            Assert.Equal(expected, rule.Matches(termin));
        }

        /// <summary>
        /// SyncRepeatHours is a whole number of hours, so the account's own timer is shortened.
        /// </summary>
        private static void ShortenSyncTimer(BaseSyncAccount account)
        {
            // The private field is looked up by its name. If it is renamed in BaseSyncAccount,
            // GetField returns null and this line throws.
            var timer = (System.Timers.Timer)typeof(BaseSyncAccount)
                .GetField("_syncTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(account);
            // The interval is 20 ms instead of whole hours, so the Elapsed event comes well within
            // the tests' waits.
            timer.Interval = 20;
        }

        [Fact]
        public void ZplOnlineAccountListeRaisesSyncTimerElapsedWithTheAutoSyncAccountAsSender()
        {
            var liste = new ZplOnlineAccountListe();
            var account = new ZplOnlineAccount { UserName = "auto", AutoSync = true };
            object sender = null;
            using (var fired = new ManualResetEventSlim())
            {
                liste.SyncTimerElapsed += (s, e) => { sender = s; fired.Set(); };
                liste.Add(account);
                // The timer is shortened only after the handler is attached and the account is in
                // the list, so no early tick can be lost.
                ShortenSyncTimer(account);

                // Five seconds is a wide margin for a 20 ms timer. Wait returns false on timeout,
                // so the test fails instead of hanging.
                Assert.True(fired.Wait(TimeSpan.FromSeconds(5)));
                // The sender is the account itself, not the list.
                Assert.Same(account, sender);
                liste.Clear();
            }
        }

        [Fact]
        public void ZplOnlineAccountListeDoesNotRaiseSyncTimerElapsedWithoutAutoSync()
        {
            var liste = new ZplOnlineAccountListe();
            var account = new ZplOnlineAccount { UserName = "manuell", AutoSync = false };
            using (var fired = new ManualResetEventSlim())
            {
                liste.SyncTimerElapsed += (s, e) => fired.Set();
                liste.Add(account);
                ShortenSyncTimer(account);

                // With AutoSync off, 300 ms covers many 20 ms intervals, so a false result means
                // no tick reached the handler.
                Assert.False(fired.Wait(300));
            }
        }
    }
}
